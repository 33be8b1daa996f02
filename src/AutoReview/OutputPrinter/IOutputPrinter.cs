/*
 * Receives result messages flagged as pass or fail. PrintOutAll takes a path and a flag for
 * including passes.
 */
namespace AutoReview.OutputPrinter;

public interface IOutputPrinter
{
    public  void PrintOutput(String text, bool isCorrect);
    public void PrintOutAll(String path, bool showSuccessful);
}
