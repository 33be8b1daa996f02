/*
 * End-to-end runs of the review program on copies of the example submission check the Success.txt
 * and Error.txt files it leaves in the submission folder. Review serializes a Settings object to a
 * temporary settings.json and passes its path as the only argument to Program.Main.
 */
namespace XamlHomework.Tests;

public class ReviewTests
{
    /// <summary>
    /// Tessdata folder of a system Tesseract install, used by the screenshot checks.
    /// </summary>
    private const string TessData = "/usr/share/tesseract-ocr/5/tessdata";

    private static void Review(string dir, bool showSuccessful)
    {
        string settings = Path.Combine(Directory.CreateTempSubdirectory().FullName, "settings.json");
        File.WriteAllText(settings, System.Text.Json.JsonSerializer.Serialize(
            new AutoReview.Settings { SolutionDir = dir, ShowSuccessful = showSuccessful, TessDataDir = TessData }));
        Program.Main([settings]);
    }

    [Fact]
    public void ExampleSubmissionPassesTypesBindingsAndScreenshots()
    {
        string dir = Submissions.CopyExample("ABC123");
        // A stale Error.txt is planted so the test can show that a run with no failures removes
        // it.
        File.WriteAllText(Path.Combine(dir, "Error.txt"), "a previous run");

        Review(dir, true);

        Assert.False(File.Exists(Path.Combine(dir, "Error.txt")));
        string[] lines = File.ReadAllLines(Path.Combine(dir, "Success.txt"));
        Assert.Contains("TodoItem seems to be working just fine.", lines);
        Assert.Contains("Coloring is working fine.", lines);
        Assert.Contains("Binding to ObservableCollection is seemingly correct.", lines);
        Assert.Contains("EditedTodo.Deadline binding is seemingly working when binding in EditedTodo.", lines);
        Assert.Contains("F2 image contains ABC123 code on it correctly.", lines);
        Assert.Contains("F3.1 image contains ABC123 code on it correctly.", lines);
        Assert.Contains("F3.2 image contains ABC123 code on it correctly.", lines);
    }

    [Fact]
    public void MissingBindingAndAnotherStudentsScreenshotsWriteOnlyTheFailures()
    {
        // The copy's folder name, XYZ789, is the code the review looks for, so screenshots made
        // for ABC123 fail. Removing ItemsSource adds one binding failure.
        string dir = Submissions.CopyExample("XYZ789");
        string xaml = Path.Combine(dir, "Views", "MainPage.xaml");
        File.WriteAllText(xaml, File.ReadAllText(xaml).Replace("ItemsSource=\"{x:Bind Todos}\"", ""));

        // With ShowSuccessful off, no Success.txt is written, and Error.txt holds exactly the four
        // failures in this order.
        Review(dir, false);

        Assert.Equal(
            [
                "No ItemsSource binding with Todos ObservableCollection.",
                "XYZ789 neptun code can't be found in image F2.",
                "XYZ789 neptun code can't be found in image F3.1.",
                "XYZ789 neptun code can't be found in image F3.2."
            ],
            File.ReadAllLines(Path.Combine(dir, "Error.txt")));
        Assert.False(File.Exists(Path.Combine(dir, "Success.txt")));
    }
}
