/*
 * Runs English OCR on one image file and returns the recognized text, disposing the engine, image
 * and page once the text is read.
 */
namespace AutoReview.CheckerHelpers
{
    public static class TextExtractorFromImage
    {
        public static string ExtractTextFromPath(string enginePath, string imagePath)
        {
            // A new engine is built on each call, so enginePath must name a directory holding
            // English trained data.
            using (var engine = new Tesseract.TesseractEngine(enginePath, "eng", Tesseract.EngineMode.Default))
            {
                using (var img = Tesseract.Pix.LoadFromFile(imagePath))
                {
                    using (var page = engine.Process(img))
                    {
                        return page.GetText();
                    }
                }
            }
        }
    }
}
