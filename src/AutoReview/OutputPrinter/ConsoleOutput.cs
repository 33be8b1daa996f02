/*
 * Printer that writes each result straight to the console, green when passing and red when
 * failing.
 */
using System;

namespace AutoReview.OutputPrinter
{
    public class ConsoleOutput : IOutputPrinter
    {
        
        /// <summary>
        /// Nothing is stored, so there is nothing to flush.
        /// </summary>
        public void PrintOutAll(string path, bool showSuccessful)
        {
        }

        public void PrintOutput(string text, bool isCorrect)
        {
            if (isCorrect == true)
                Console.ForegroundColor = ConsoleColor.Green;

            else Console.ForegroundColor = ConsoleColor.Red;

            Console.WriteLine(text);
            // Resets to white rather than to the previous console color.
            Console.ForegroundColor = ConsoleColor.White;
        }
    }
}
