/*
 * Declares text extraction from an image path plus an initiation call taking a path and a file
 * name.
 */
namespace XamlHomework.Checkers.ImageChecking;

public interface IOCR
{
    String ExtractTextFromPath(String imagePath, String initiatedFile);
    void InitiateOCR(String path, String fileName);
}
