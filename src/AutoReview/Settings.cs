/*
 * Run settings: the solution folder, whether passing lines are shown, and the Tesseract data
 * folder.
 */
using System.Text.Json;

namespace AutoReview
{
    public class Settings
    {
        public string SolutionDir {get;set; } = string.Empty;
        public bool ShowSuccessful { get; set; }
        public string TessDataDir { get; set; } = string.Empty;
        public Settings() { }
    }
}
