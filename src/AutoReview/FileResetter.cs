/*
 * Deletes files in dir whose full paths, as Directory.GetFiles returns them, appear in fileNames.
 * Bare file names never match.
 */
using System.IO;
using System.Linq;

namespace AutoReview;

public static class FileResetter {
    public static void DeleteAllFilesInDirectory(string dir, string[] fileNames) {
        string[] allFiles = Directory.GetFiles(dir);
        foreach(var file in allFiles) {
            if( file != null && fileNames.Contains(file))
                File.Delete(file);
        }        
    }

}
