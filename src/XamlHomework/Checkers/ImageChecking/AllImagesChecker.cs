/*
 * Runs the OCR name check on three screenshots. The constructor prepares the OCR word list from
 * the folder of all submissions before any test runs. Each test then checks one image path by
 * index for the given neptun string. Tests F2, F3A and F3B read imgsPath[0], [1] and [2], so the
 * array needs at least three entries.
 */
using AutoReview.OutputPrinter;
using Tesseract;
using XamlHomework.CheckerHelpers;

namespace XamlHomework.Checkers.ImageChecking;
public class AllImagesChecker
{
    private string[] imgsPath;
    private string neptun;
    private IOutputPrinter outputPrinter;
    private IOCR ocr;
    public AllImagesChecker(string[] imgsPath, string neptun, IOutputPrinter iop, string allWorkDirectory, IOCR ocr)
    {
        this.imgsPath = imgsPath;
        this.neptun = neptun;
        outputPrinter = iop;
        this.ocr = ocr;
        // The list file name must match the one ImageChecker passes to ExtractTextFromPath.
        ocr.InitiateOCR(allWorkDirectory, "all-neptun-codes.txt");
    }

    public void Test_F2()
    {
        ImageChecker imgChecker = new ImageChecker(ocr, outputPrinter, imgsPath[0]);
        imgChecker.CheckImage(neptun,"F2");
    }

    public void Test_F3A()
    {
        ImageChecker imgChecker = new ImageChecker(ocr, outputPrinter, imgsPath[1]);
        imgChecker.CheckImage(neptun,"F3.1");
    }

    public void Test_F3B()
    {
        ImageChecker imgChecker = new ImageChecker(ocr, outputPrinter, imgsPath[2]);
        imgChecker.CheckImage(neptun,"F3.2");
    }
}
