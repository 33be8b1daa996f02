/*
 * Checks one image: it runs OCR on the stored path and hands the text, with the image label, to
 * the word check.
 */
using AutoReview.OutputPrinter;
using Tesseract;

namespace XamlHomework.Checkers.ImageChecking;
public class ImageChecker
{
    private IOCR ocr;
    private IOutputPrinter outputPrinter;
    private string imgPath;

    public ImageChecker(IOCR ocr, IOutputPrinter outputPrinter, string imagePath)
    {
        this.ocr = ocr;
        this.outputPrinter = outputPrinter;
        imgPath = imagePath;
    }

    public void CheckImage(string neptun, string imgName)
    {
        // The word-list name here must match the name AllImagesChecker passed to InitiateOCR.
        ImageCheckerHelpers.CheckIfImageContainsWord
            (ocr.ExtractTextFromPath(imgPath, "all-neptun-codes.txt"), imgName, outputPrinter, neptun);
    }

    
}
