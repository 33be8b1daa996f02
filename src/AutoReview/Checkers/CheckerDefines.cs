/*
 * Holds OCR data directory paths; TessDataDir, which the image checks read, starts as the second
 * path.
 */
namespace AutoReview.Checkers
{
    public static class CheckerDefines
    {
        public static string TessDataDirLaptop = @"..\..\..\Data\tessdata";
        public static string TessDataDirGHAction = @"D:\tessdata";
        public static string TessDataDir = TessDataDirGHAction;
    }
}
