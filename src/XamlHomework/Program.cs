using System.Reflection;
using System.Text.Json;
using AutoReview;
using AutoReview.Checkers;
using AutoReview.OutputPrinter;
using XamlHomework.Checkers.ImageChecking;

namespace XamlHomework;

/// <summary>
/// Reviews one submission folder, named by the student's neptun code, as the settings file given
/// as the first argument says, and writes the result lines to Error.txt or Success.txt there.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Throws if no argument is given or the file is unreadable.
        Settings settings = JsonSerializer.Deserialize<Settings>(File.ReadAllText(args[0]))!;
        HomeworkChecker.CheckerOptions.TessDataDir = settings.TessDataDir;
        string dir = settings.SolutionDir;
        FileResetter.DeleteAllFilesInDirectory(dir, CheckerGetters.FindAllFilesFittingGivenPattern(dir, "^(Error|Success)$"));
        FileOutput output = new FileOutput();

        // obj/ also holds reference assemblies, which cannot be loaded.
        string dll = Directory.GetFiles(dir, "TodoXaml.dll", SearchOption.AllDirectories)
            .First(f => f.Split(Path.DirectorySeparatorChar).Contains("bin"));
        CSChecker csChecker = new CSChecker(output, Assembly.LoadFrom(dll));
        csChecker.Test_ModelsNamespace();
        csChecker.Test_Priority();
        csChecker.Test_TodoItem();
        csChecker.Test_ObservableCollection();
        csChecker.Test_INotifyPropertyChanged();
        csChecker.Test_EditedTodo();
        csChecker.Test_PrioritiesProperty();
        csChecker.Test_ColoringTodos();

        string xaml = Directory.GetFiles(dir, "MainPage.xaml", SearchOption.AllDirectories).First();
        // Needs the types that csChecker found in the loaded assembly.
        new XamlChecker(output, xaml, csChecker.GetAllTypes()).Test_Bindings();

        // The patterns are regular expressions, so "F3\\.1" matches a literal "F3.1". First()
        // throws when a screenshot is missing.
        string[] images = new[] { "F2", "F3\\.1", "F3\\.2" }
            .Select(pattern => CheckerGetters.FindAllFilesFittingGivenPattern(dir, pattern).First()).ToArray();
        DirectoryInfo solution = new DirectoryInfo(dir);
        // The folder's name identifies the student, and its parent is passed alongside.
        AllImagesChecker imagesChecker = new AllImagesChecker(images, solution.Name, output, solution.Parent!.FullName,
            new MyTesseract(settings.TessDataDir, true));
        imagesChecker.Test_F2();
        imagesChecker.Test_F3A();
        imagesChecker.Test_F3B();

        // Nothing is written to disk before this call.
        output.PrintOutAll(dir, settings.ShowSuccessful);
    }
}
