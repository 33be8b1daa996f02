/*
 * Printer that buffers results in memory and writes them out in one file when PrintOutAll is
 * called.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AutoReview.OutputPrinter;
public class FileOutput : IOutputPrinter
{
    
    private List<LineRecord> lines = new List<LineRecord>();
    /// <summary>
    /// Becomes true at the first failing line and never resets. A single failure decides the output
    /// file name.
    /// </summary>
    private bool hasError = false;

    public void PrintOutput(string text, bool isCorrect)
    {
        lines.Add(new LineRecord(text, isCorrect));
        if (!isCorrect)
        {
            hasError = true;
        }


    }

    /// <summary>
    /// Creates or overwrites Error.txt or Success.txt in the given folder. With showSuccessful
    /// false, only failing lines are written. The buffer is not cleared afterwards.
    /// </summary>
    public void PrintOutAll(string path, bool showSuccessful)
    {
        if (hasError)
            path = Path.Combine(path, "Error.txt");
        else path = Path.Combine(path, "Success.txt");

        using StreamWriter writer = new StreamWriter(path);

        foreach (var line in lines)
        {
            if (showSuccessful || line.noError == false)
                writer.WriteLine(line.line);
        }

        Console.WriteLine("Sikeres filebaírás a " + path + " fileba!");


    }
}
