/*
 * Helpers shared by the tests find the example submission, copy it under another folder name, load
 * its built types and capture what a check writes.
 */
using System.Reflection;
using AutoReview.OutputPrinter;

namespace XamlHomework.Tests;

/// <summary>
/// Copies of the example submission in a temporary folder, and the lines a check writes.
/// </summary>
public static class Submissions
{
    public static readonly string Example = FindExample();

    private static string FindExample()
    {
        DirectoryInfo? dir = new DirectoryInfo(AppContext.BaseDirectory);
        // Walks up from the test binaries until an ancestor holds example/ABC123. If none does,
        // dir becomes null and the dereference throws.
        while (!Directory.Exists(Path.Combine(dir!.FullName, "example", "ABC123")))
            dir = dir.Parent;
        return Path.Combine(dir.FullName, "example", "ABC123");
    }

    public static string CopyExample(string neptun)
    {
        // Each copy gets a new temporary parent, so the same folder name can be copied twice
        // without clashing, and the relative layout inside it is kept.
        string copy = Path.Combine(Directory.CreateTempSubdirectory().FullName, neptun);
        foreach (string file in Directory.GetFiles(Example, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(copy, Path.GetRelativePath(Example, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(file, target);
        }
        return copy;
    }

    public static IEnumerable<Type> ExampleTypes() => Assembly.LoadFrom(Directory
        .GetFiles(Example, "TodoXaml.dll", SearchOption.AllDirectories)
        .First(f => f.Split(Path.DirectorySeparatorChar).Contains("bin"))).GetTypes();

    /// <summary>
    /// Runs the check into a FileOutput and returns every line written.
    /// </summary>
    public static string[] Lines(Action<IOutputPrinter> check)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        FileOutput output = new FileOutput();
        check(output);
        output.PrintOutAll(dir, true);
        // PrintOutAll must leave exactly one file in the fresh folder, or Single throws.
        return File.ReadAllLines(Directory.GetFiles(dir).Single());
    }
}
