/*
 * Checks that three submitted images each show a given code. Each test runs OCR on the image at a
 * fixed array index, then CheckContains reports through the output printer whether the text holds
 * the code, ignoring case. Tests share only the constructor's fields, so they can run in any
 * order.
 */
using AutoReview.CheckerHelpers;
using AutoReview.OutputPrinter;
using System;
using System.Linq;

namespace AutoReview.Checkers
{
    public class ImageChecker
    {
        private string[] imgsPath;
        private string neptun;
        private IOutputPrinter outputPrinter;

        /// <summary>
        /// imgsPath must hold at least three paths, read at indexes 0, 1 and 2; with fewer, the
        /// matching test throws.
        /// </summary>
        public ImageChecker(string[] imgsPath, string neptun, IOutputPrinter iop)
        {
            this.imgsPath = imgsPath;
            this.neptun = neptun;
            this.outputPrinter = iop;
        }


        public void Test_F2()
        {
            var content = TextExtractorFromImage.ExtractTextFromPath(CheckerDefines.TessDataDir, imgsPath[0]);

            CheckContains(content, "F2");
        }

        public void Test_F3A()
        {
            var content = TextExtractorFromImage.ExtractTextFromPath(CheckerDefines.TessDataDir, imgsPath[1]);

            CheckContains(content, "F3A");
        }

        public void Test_F3B()
        {
            var content = TextExtractorFromImage.ExtractTextFromPath(CheckerDefines.TessDataDir, imgsPath[2]);

            CheckContains(content, "F3B");
        }

        /// <summary>
        /// Prints exactly one line per call, passing false for either failure and true for success.
        /// </summary>
        private void CheckContains(string content, string imageName)
        {
            if (content == null)
            {
                outputPrinter.PrintOutput($"Can't find {imageName} image file or it has no content.", false);
                return;
            }
            // Substring match, so code "abc123" passes when OCR reads "Name: ABC123".
            if (!content.Contains(neptun, StringComparison.CurrentCultureIgnoreCase))
            {
                outputPrinter.PrintOutput($"{neptun} neptun code can't be found in image {imageName}.", false);
                return;
            }
            outputPrinter.PrintOutput($"{imageName} image contains {neptun} code on it correctly.", true);
        }
    }
}
