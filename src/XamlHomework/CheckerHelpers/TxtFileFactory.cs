/*
 * Builds the OCR word-list file: it collects six-character subfolder names and writes them one per
 * line to a text file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace XamlHomework.CheckerHelpers;
public static class TxtFileFactory
{
    /// <summary>
    /// Static lock so that concurrent calls never write the list file at the same time.
    /// </summary>
    static object fileLock = new object();
    /// <summary>
    /// Creates the target folder if needed, then overwrites name inside it.
    /// </summary>
    public static void CreateTxtFileFromFilesNames(List<string> fileNames, string name, string path)
    {
        lock (fileLock)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string filePath = Path.Combine(path, name);
            using (var writer = new StreamWriter(filePath))
            {
                foreach (var file in fileNames)
                    writer.WriteLine(file);
            }
        }
    }

    /// <summary>
    /// Returns direct subfolder names that are exactly six characters long. For example, "ABC123"
    /// is kept and "bin" is dropped. A missing folder gives an empty list.
    /// </summary>
    public static List<string> ExtractDirectoryNamesInDirectory(string dirPath)
    {
        if (!Directory.Exists(dirPath))
            return new List<string>();

        return Directory
            .GetDirectories(dirPath)
            .Where(dir => Path.GetFileName(dir).Length == 6)
            .Select(dir => Path.GetFileName(dir))
            .ToList();
    }



}
