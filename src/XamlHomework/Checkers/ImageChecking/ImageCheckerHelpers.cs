/*
 * Decides whether OCR text shows the expected word and reports the result. An OCR result rarely
 * matches exactly, so a six-character token counts as a hit when at least the required number of
 * its letters appear anywhere in the word.
 */
using System;
using System.Linq;
using AutoReview.OutputPrinter;

namespace XamlHomework.Checkers.ImageChecking;
public static class ImageCheckerHelpers
{
    public static void CheckIfImageContainsWord(string content, string imageName, IOutputPrinter outputPrinter, string word)
    {
        // Null text means nothing was read for this image, and it is reported as a failure.
        if(content == null){
            outputPrinter.PrintOutput("Can't find " + imageName + " image file or it has no content.", false);
            return;
        }

        if(!HasEnoughCorrectLetters(word, content, 3)){
            outputPrinter.PrintOutput(word + " neptun code can't be found in image " + imageName + ".", false);
            return;
        }

        outputPrinter.PrintOutput(imageName + " image contains " + word + " code on it correctly.", true);
    }

    /// <summary>
    /// Lowercases both strings, splits the content on spaces, line breaks, tabs and periods, and
    /// scores only six-character tokens. It counts each token character found anywhere in neptun,
    /// ignoring position, and repeats count again. For example, with neptun "ABC123" and token
    /// "xb1c9z", the characters b, 1 and c reach 3, so it returns true.
    /// </summary>
    public static bool HasEnoughCorrectLetters(string neptun, string content, int minCorrectLetters) {

        string neptunLower = neptun.ToLower();
        string inputLower = content.ToLower();

        string[] words = inputLower.Split(new[] { ' ', '\n', '\t', '\r', '.' }, StringSplitOptions.RemoveEmptyEntries);

        foreach (string w in words) {
            if (w.Length != 6) continue;

            int correctCount = 0;
            foreach (char c in w) {
                if (neptunLower.Contains(c)) correctCount++;
                if (correctCount >= minCorrectLetters) return true;
            }
        }

        return false;
    }
}
