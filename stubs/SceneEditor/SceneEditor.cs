// Stand-in for the scene editor application. Started with a content-info (.cont) file, it keeps a
// part of the clip the file names - two scenes, its first and its third quarter, so half its
// length - writes the play list of those scenes beside the file (the same name with .hpl) and
// names the play list in the file, which the uploader reads back when the editor has ended.
// Usage: SceneEditor.exe CONTFILE; the exit code is 0 when the play list was written, else 1.
// The files are the plain text form of stubs/ContentInfo.cs.
using System;
using System.Collections.Generic;
using System.IO;

static class SceneEditor
{
    static int Main(string[] args)
    {
        if (args.Length != 1 || File.Exists(args[0]) == false)
        {
            Console.Error.WriteLine("usage: SceneEditor.exe CONTFILE");
            return 1;
        }
        string strContFilePath = args[0];
        List<string> listLine = new List<string>(File.ReadAllLines(strContFilePath));
        string strClip = null;
        long llDuration = 0;

        foreach (string strLine in listLine)
        {
            if (strLine.StartsWith("Clip="))
            {
                strClip = strLine.Substring("Clip=".Length);
            }
            else if (strLine.StartsWith("Duration="))
            {
                long.TryParse(strLine.Substring("Duration=".Length), out llDuration);
            }
        }
        if (listLine.Count == 0 || listLine[0] != "CONTENT-INFO" || strClip == null || llDuration <= 0)
        {
            Console.Error.WriteLine("{0}: no clip of a known length", strContFilePath);
            return 1;
        }

        long llQuarter = llDuration / 4;
        string strPlayListPath = Path.ChangeExtension(strContFilePath, ".hpl");
        File.WriteAllText(strPlayListPath, string.Format("PLAYLIST\nClip={0}\nScene=0 {1}\nScene={2} {3}\n",
            strClip, llQuarter, 2 * llQuarter, 3 * llQuarter));

        listLine.RemoveAll(strLine => strLine.StartsWith("PlayList="));
        listLine.Insert(2, "PlayList=" + strPlayListPath);
        File.WriteAllText(strContFilePath, string.Join("\n", listLine) + "\n");
        return 0;
    }
}
