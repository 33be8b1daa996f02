/*
 * Global folder path where MyTesseract.InitiateOCR writes its word list.
 */
namespace HomeworkChecker;
public static class CheckerOptions
{
    public static string TessDataDir = string.Empty;
}
