/*
 * Unit tests drive the checkers directly and compare the text lines they report. Each test hands
 * its calls to Submissions.Lines, which runs them against a fresh FileOutput and reads back what
 * was written. The type checks get an assembly chosen for what it lacks or holds wrong. The XAML
 * checks get a page file changed by string replacement. Two more tests cover the screenshot token
 * rule and the list of folder names written into a tessdata folder.
 */
using System.Reflection;
using System.Reflection.Emit;
using AutoReview.Checkers;
using AutoReview.OutputPrinter;
using XamlHomework.CheckerHelpers;
using XamlHomework.Checkers.ImageChecking;

namespace XamlHomework.Tests;

public class CheckerRuleTests
{
    [Fact]
    public void SubmissionWithoutTheTypesFailsEveryTypeCheck()
    {
        // The assembly holding FileOutput contains none of the submission's types, so each of the
        // four checks reports its own missing type, in call order.
        string[] lines = Submissions.Lines(output =>
        {
            CSChecker checker = new CSChecker(output, typeof(FileOutput).Assembly);
            checker.Test_ModelsNamespace();
            checker.Test_Priority();
            checker.Test_TodoItem();
            checker.Test_EditedTodo();
        });

        Assert.Equal(
            [
                "No Models folder exists.",
                "There isn't exactly ONE enum type (only Property should be enum).",
                "No TodoItem type exists.",
                "No MainPage type exists."
            ], lines);
    }

    [Fact]
    public void TodoItemIdOfAnotherTypeFails()
    {
        string[] lines = Submissions.Lines(output =>
            new CSChecker(output, typeof(CheckerRuleTests).Assembly).Test_TodoItem());

        Assert.Equal(["Id property type is incorrect. Expected: Nullable`1 or System.Int32, Found: Int64"], lines);
    }

    [Fact]
    public void TypesWhoseDependencyIsMissingAreSkipped()
    {
        // MissingDependency is built only in memory and never saved, so the saved MainPage's base
        // type Page cannot be resolved when the dll is loaded from disk.
        PersistedAssemblyBuilder missing = new(new AssemblyName("MissingDependency"), typeof(object).Assembly);
        TypeBuilder page = missing.DefineDynamicModule("MissingDependency").DefineType("Page", TypeAttributes.Public);
        page.CreateType();
        PersistedAssemblyBuilder submission = new(new AssemblyName("UnloadableTodoXaml"), typeof(object).Assembly);
        ModuleBuilder module = submission.DefineDynamicModule("UnloadableTodoXaml");
        module.DefineType("TodoXaml.Views.MainPage", TypeAttributes.Public, page).CreateType();
        module.DefineType("TodoXaml.Models.TodoItem", TypeAttributes.Public).CreateType();
        string dll = Path.Combine(Directory.CreateTempSubdirectory().FullName, "UnloadableTodoXaml.dll");
        submission.Save(dll);

        string[] lines = Submissions.Lines(output =>
        {
            CSChecker checker = new CSChecker(output, Assembly.LoadFrom(dll));
            checker.Test_ModelsNamespace();
            checker.Test_EditedTodo();
        });

        Assert.Equal(["Models folder seems okay.", "No MainPage type exists."], lines);
    }

    [Fact]
    public void XamlChecksThatLookUpMainPageReportItMissing()
    {
        // With no types supplied, each of the four binding lookups that need MainPage writes the
        // same line, so the count must be exactly four.
        string[] lines = Submissions.Lines(output =>
            new XamlChecker(output, Path.Combine(Submissions.Example, "Views", "MainPage.xaml"), Type.EmptyTypes)
                .Test_Bindings());

        Assert.Equal(4, lines.Count(l => l == "No MainPage type exists."));
    }

    [Theory]
    [InlineData("Date=\"{x:Bind EditedTodo.Deadline, Mode=TwoWay}\"", "",
        "No Date binding found to Todo EditedTodo.Deadline Property when trying to bind in EditedTodo.")]
    [InlineData("EditedTodo.Title", "EditedTodoXTitle",
        "No Text binding found to Todo EditedTodo.Title Property when trying to bind in EditedTodo.")]
    public void EditPanelBindingFailsWithItsOwnLine(string binding, string replacement, string expected)
    {
        // The edited page goes into its own temporary folder, so the example file stays unchanged
        // for the other tests.
        string xaml = Path.Combine(Directory.CreateTempSubdirectory().FullName, "MainPage.xaml");
        File.WriteAllText(xaml, File.ReadAllText(Path.Combine(Submissions.Example, "Views", "MainPage.xaml"))
            .Replace(binding, replacement));

        string[] lines = Submissions.Lines(output =>
            new XamlChecker(output, xaml, Submissions.ExampleTypes()).Test_StackPanelTodoItemBindings());

        // The first case removes the whole Date attribute, and the second renames the Title path
        // so it names no property. Filtering on the "No " prefix drops the success lines, leaving
        // exactly one failure each.
        Assert.Equal([expected], lines.Where(l => l.StartsWith("No ")));
    }

    [Theory]
    [InlineData("xbc1yz", true)]
    [InlineData("xbc9yz", false)]
    [InlineData("abc1234", false)]
    public void TokenNeedsSixCharactersAndThreeOfTheCode(string content, bool expected)
    {
        // Ignoring case, xbc1yz shares b, c and 1 with ABC123, so it passes. xbc9yz shares only b
        // and c. abc1234 has seven characters.
        Assert.Equal(expected, ImageCheckerHelpers.HasEnoughCorrectLetters("ABC123", content, 3));
    }

    [Fact]
    public void WordListHoldsTheSixCharacterFolderNames()
    {
        string work = Directory.CreateTempSubdirectory().FullName;
        foreach (string name in new[] { "ABC123", "XYZ789", "bin", "TodoXaml" })
            Directory.CreateDirectory(Path.Combine(work, name));
        string tessData = Path.Combine(work, "tessdata");

        // The tessdata folder does not exist yet when the folder names are read, so it cannot
        // appear in the list.
        TxtFileFactory.CreateTxtFileFromFilesNames(TxtFileFactory.ExtractDirectoryNamesInDirectory(work),
            "all-neptun-codes.txt", tessData);

        // Order sorts the lines because the order in which directories are enumerated is not
        // fixed.
        Assert.Equal(["ABC123", "XYZ789"], File.ReadAllLines(Path.Combine(tessData, "all-neptun-codes.txt")).Order());
    }
}
