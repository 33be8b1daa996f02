/*
 * Tesseract-based OCR. InitiateOCR can write a word list of six-character folder names to disk.
 * ExtractTextFromPath prints the working directory's contents, then builds a fresh English engine
 * that loads that list as user_words_file, reads the image and returns its text. A static lock
 * makes every extraction, across all instances, run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tesseract;
using XamlHomework.CheckerHelpers;


namespace XamlHomework.Checkers.ImageChecking;
public class MyTesseract: IOCR
{
    private string enginePath;
    /// <summary>
    /// When false, InitiateOCR writes nothing, and the engine uses whatever list file already
    /// exists at its path.
    /// </summary>
    private bool needsOCRInitiation;

    public MyTesseract(string enginePath, bool needsOCRInitiation)
    {
        this.enginePath = enginePath;
        this.needsOCRInitiation = needsOCRInitiation;
    }


    /// <summary>
    /// Static, so extractions from separate instances also run one at a time.
    /// </summary>
    static readonly object tessLock = new object();

    public string ExtractTextFromPath(string imagePath, string initiatedTxtFile)
    {
        // Diagnostic listing of the working directory's files and folders. It runs before the lock
        // on every call.
        Console.WriteLine("##############################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################################");
        string curDir = Directory.GetCurrentDirectory();
        Console.WriteLine(curDir);
        foreach (var file in Directory.GetFiles(curDir))
        {
            Console.WriteLine(file);
        }

        foreach (var dir in Directory.GetDirectories(curDir))
        {
            Console.WriteLine(dir);

        }
        // The list path is enginePath plus the given file name.
        string usrWordsTxtPath = Path.Combine(enginePath, initiatedTxtFile);
        lock(tessLock){
           // The engine reads the word list from enginePath, but InitiateOCR writes it under
           // CheckerOptions.TessDataDir. The list reaches the engine only when both name the same
           // folder. Tesseract reads user_words_file only while the engine starts.
           using var engine = new TesseractEngine(enginePath, "eng", EngineMode.Default, new string[0],
               new Dictionary<string, object> { { "user_words_file", usrWordsTxtPath } }, false);

            // The image, engine and page are disposed when the lock block exits, and the text is
            // returned as a string before that happens.
            using var img = Pix.LoadFromFile(imagePath);
            using var page = engine.Process(img);
            return page.GetText();
               
        }
       
    }

    public void InitiateOCR(string allWorkDirPath, string fileName)
    {
       if(needsOCRInitiation){
            // Only six-character subfolder names of allWorkDirPath go into the list.
            List<string> myNeptunCodeFolders = TxtFileFactory.ExtractDirectoryNamesInDirectory(allWorkDirPath);
            TxtFileFactory.CreateTxtFileFromFilesNames(myNeptunCodeFolders, fileName,HomeworkChecker.CheckerOptions.TessDataDir);

       }
    }
}
