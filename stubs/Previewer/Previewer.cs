// Stand-in for the previewer application. Started with a content-info (.cont) file, the camera's
// drive number (99 without a camera) and the uploader's window handle, it reads the file and
// records what it was handed, a line in Previewer.log beside the program:
// CONTFILE<TAB>CLIP<TAB>PLAYLIST<TAB>DRIVE<TAB>HWND (PLAYLIST empty for a clip not edited).
// It plays nothing. Usage: Previewer.exe CONTFILE DRIVE HWND; the exit code is 1 when the file
// is not a content-info file (stubs/ContentInfo.cs), else 0.
using System;
using System.IO;

static class Previewer
{
    static int Main(string[] args)
    {
        if (args.Length != 3 || File.Exists(args[0]) == false)
        {
            Console.Error.WriteLine("usage: Previewer.exe CONTFILE DRIVE HWND");
            return 1;
        }
        string[] arLine = File.ReadAllLines(args[0]);
        string strClip = null;
        string strPlayList = "";

        foreach (string strLine in arLine)
        {
            if (strLine.StartsWith("Clip="))
            {
                strClip = strLine.Substring("Clip=".Length);
            }
            else if (strLine.StartsWith("PlayList="))
            {
                strPlayList = strLine.Substring("PlayList=".Length);
            }
        }
        if (arLine.Length == 0 || arLine[0] != "CONTENT-INFO" || strClip == null)
        {
            Console.Error.WriteLine("{0}: not a content-info file", args[0]);
            return 1;
        }
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Previewer.log"),
            string.Join("\t", args[0], strClip, strPlayList, args[1], args[2]) + "\n");
        return 0;
    }
}
