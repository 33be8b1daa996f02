/*
 * Lookup helpers shared by the checkers: finding the first enum or a type by full name in an
 * already loaded type list, reading a file's text, and listing the files in a folder whose names
 * match a regular expression.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
namespace AutoReview
{
    public static class CheckerGetters
    {
        public static Type? FindFirstEnumFromTypes(IEnumerable<Type> allTypes)
        {
            return allTypes.Where(t=>t.IsEnum).FirstOrDefault();
        }

        public static Type? FindTypeFromFullName(IEnumerable<Type> allTypes, string fullname)
        {
            return allTypes.Where(t => t.FullName == fullname).FirstOrDefault();
        }


        /// <summary>
        /// A missing file prints a message and yields null instead of throwing, so callers must
        /// handle null.
        /// </summary>
        public static string? ContentFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                Console.WriteLine("FILE NOT FOUND EXCEPTION! " + Path.GetFileName(filePath), ConsoleColor.Red);
                return null;
            }

            return File.ReadAllText(filePath);
        }

        /// <summary>
        /// Looks only at the folder's top level and matches the name without its extension. The
        /// pattern is unanchored, so "F2" matches both "F2_main" and "xF2". Each match is also
        /// written to Trace.
        /// </summary>
        public static string[] FindAllFilesFittingGivenPattern(string dir, string pattern)
        {
            string[] allFiles = Directory.GetFiles(dir);

            List<string> fittingPaths = new List<string>();

            foreach (var file in allFiles)
            {
                string fileName = Path.GetFileNameWithoutExtension(file);

                if (Regex.IsMatch(fileName, pattern))
                {
                    Trace.WriteLine(file);
                    fittingPaths.Add(file);
                }
            }

            return fittingPaths.ToArray();
        }
    }
}
