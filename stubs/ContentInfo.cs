// Stand-in for the native content-info library: CContentInfoReaderWrapper and
// CContentInfoWriterWrapper read and write content-info (.cont) files, CContentInfoBaseWrapper is
// one content's information in memory, CFileAccess saves it, CCreateVCSPlayList reads the play
// lists (.hpl) of the scenes chosen in the scene editor and CErrorUtil maps the library's return
// values to the program's result codes.
// Both kinds of file are plain text of this stand-in's own: a first line naming the kind, then
// one NAME=VALUE a line (times in DateTime ticks, the scenes' from the clip's start):
//   CONTENT-INFO                           PLAYLIST
//   Clip=CLIP PATH                         Clip=CLIP PATH
//   PlayList=PLAY LIST PATH (edited clip)  Scene=START END   (a line a scene, in play order)
//   Type=N, FileType=N, Recorded=N, Duration=N, Size=N (a line each)
//   Video=WIDTH HEIGHT RATENUM RATEDEN BITRATE
//   Audio=SAMPLERATE CHANNELS BITRATE
// The lines after PlayList are written only when all data is saved.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

public unsafe struct CContentInfoReaderWrapper
{
    public int nReserved;

    public static CContentInfoReaderWrapper* Create()
    {
        CContentInfoReaderWrapper* p = (CContentInfoReaderWrapper*)Marshal.AllocHGlobal(sizeof(CContentInfoReaderWrapper)).ToPointer();
        p->nReserved = 0;
        return p;
    }

    public static void Destroy(CContentInfoReaderWrapper* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }

    /// <summary>
    /// Reads a content-info file: its facts, its clip and its play list (null when it names none).
    /// Returns 0 on success, 1 when the file cannot be read or is not a content-info file.
    /// </summary>
    public int ReadContentInfo(string strFilePath, _CI_BASE_INFO* pBaseInfo, ref string strStreamFilePath, ref string strPlayListFilePath)
    {
        List<KeyValuePair<string, string>> listLine = CContentInfoText.Read(strFilePath, CContentInfoText.CONT_KIND);
        if (listLine == null)
        {
            return 1;
        }
        *pBaseInfo = new _CI_BASE_INFO();
        strStreamFilePath = null;
        strPlayListFilePath = null;
        foreach (KeyValuePair<string, string> line in listLine)
        {
            long[] arValue = CContentInfoText.ToNumbers(line.Value);
            switch (line.Key)
            {
                case "Clip": strStreamFilePath = line.Value; break;
                case "PlayList": strPlayListFilePath = line.Value; break;
                case "Type": pBaseInfo->dwContentType = (uint)arValue[0]; break;
                case "FileType": pBaseInfo->dwFileType = (uint)arValue[0]; break;
                case "Recorded": pBaseInfo->llRecordedTicks = arValue[0]; break;
                case "Duration": pBaseInfo->llDuration = arValue[0]; break;
                case "Size": pBaseInfo->llFileSize = arValue[0]; break;
                case "Video":
                    pBaseInfo->VideoInfo.dwWidth = (uint)arValue[0];
                    pBaseInfo->VideoInfo.dwHeight = (uint)arValue[1];
                    pBaseInfo->VideoInfo.dwRateNum = (uint)arValue[2];
                    pBaseInfo->VideoInfo.dwRateDen = (uint)arValue[3];
                    pBaseInfo->VideoInfo.dwBitRate = (uint)arValue[4];
                    break;
                case "Audio":
                    pBaseInfo->AudioInfo.dwSampleRate = (uint)arValue[0];
                    pBaseInfo->AudioInfo.dwChannels = (uint)arValue[1];
                    pBaseInfo->AudioInfo.dwBitRate = (uint)arValue[2];
                    break;
            }
        }
        return (strStreamFilePath == null) ? 1 : 0;
    }
}

public unsafe struct CContentInfoWriterWrapper
{
    public int nReserved;

    public static CContentInfoWriterWrapper* Create()
    {
        CContentInfoWriterWrapper* p = (CContentInfoWriterWrapper*)Marshal.AllocHGlobal(sizeof(CContentInfoWriterWrapper)).ToPointer();
        p->nReserved = 0;
        return p;
    }

    public static void Destroy(CContentInfoWriterWrapper* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }

    /// <summary>
    /// The information of one clip (and of the play list of its chosen scenes, when it has one)
    /// for CFileAccess.SaveFile, which releases it. Without bSaveAllData only the clip and the
    /// play list are saved.
    /// </summary>
    public CContentInfoBaseWrapper* CreateContentInfo(string strStreamFilePath, string strPlayListFilePath, _CI_BASE_INFO* pBaseInfo, bool bSaveAllData)
    {
        CContentInfoBaseWrapper* p = (CContentInfoBaseWrapper*)Marshal.AllocHGlobal(sizeof(CContentInfoBaseWrapper)).ToPointer();
        p->nReserved = 0;
        p->bSaveAllData = bSaveAllData ? 1 : 0;
        p->pStreamFilePath = (strStreamFilePath != null) ? (char*)Marshal.StringToHGlobalUni(strStreamFilePath).ToPointer() : null;
        p->pPlayListFilePath = (strPlayListFilePath != null) ? (char*)Marshal.StringToHGlobalUni(strPlayListFilePath).ToPointer() : null;
        p->BaseInfo = *pBaseInfo;
        return p;
    }
}

public unsafe struct CContentInfoBaseWrapper
{
    public int nReserved;
    public int bSaveAllData;
    public char* pStreamFilePath;
    public char* pPlayListFilePath;
    public _CI_BASE_INFO BaseInfo;

    public static void Destroy(CContentInfoBaseWrapper* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p->pStreamFilePath));
            Marshal.FreeHGlobal(new IntPtr(p->pPlayListFilePath));
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }
}

public static class CFileAccess
{
    /// <summary>
    /// Writes the information to strFilePath and releases it. Without a path, a new file of its
    /// own is made in the temporary folder (CLIPNAME_XXXXXXXX.cont) and its path handed back.
    /// Returns 0 on success, 1 when there is no information or the file cannot be written.
    /// </summary>
    public static unsafe int SaveFile(CContentInfoBaseWrapper* pContentInfoBase, ref string strFilePath)
    {
        if (pContentInfoBase == null)
        {
            return 1;
        }
        string strStreamFilePath = new string(pContentInfoBase->pStreamFilePath);
        string strPath = strFilePath;
        _CI_BASE_INFO* pInfo = &pContentInfoBase->BaseInfo;
        List<string> listLine = new List<string>();

        if (strPath == null)
        {
            strPath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(strStreamFilePath) + "_" +
                Guid.NewGuid().ToString("N").Substring(0, 8) + ".cont");
        }
        listLine.Add(CContentInfoText.CONT_KIND);
        listLine.Add("Clip=" + strStreamFilePath);
        if (pContentInfoBase->pPlayListFilePath != null)
        {
            listLine.Add("PlayList=" + new string(pContentInfoBase->pPlayListFilePath));
        }
        if (pContentInfoBase->bSaveAllData != 0)
        {
            listLine.Add(string.Format(CultureInfo.InvariantCulture, "Type={0}\nFileType={1}\nRecorded={2}\nDuration={3}\nSize={4}",
                pInfo->dwContentType, pInfo->dwFileType, pInfo->llRecordedTicks, pInfo->llDuration, pInfo->llFileSize));
            listLine.Add(string.Format(CultureInfo.InvariantCulture, "Video={0} {1} {2} {3} {4}", pInfo->VideoInfo.dwWidth,
                pInfo->VideoInfo.dwHeight, pInfo->VideoInfo.dwRateNum, pInfo->VideoInfo.dwRateDen, pInfo->VideoInfo.dwBitRate));
            listLine.Add(string.Format(CultureInfo.InvariantCulture, "Audio={0} {1} {2}",
                pInfo->AudioInfo.dwSampleRate, pInfo->AudioInfo.dwChannels, pInfo->AudioInfo.dwBitRate));
        }
        CContentInfoBaseWrapper.Destroy(pContentInfoBase);
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strPath)));
            File.WriteAllText(strPath, string.Join("\n", listLine) + "\n");
        }
        catch (IOException)
        {
            return 1;
        }
        strFilePath = strPath;
        return 0;
    }
}

/// <summary>
/// Reads the play list (.hpl) of the scenes chosen for a clip.
/// </summary>
public static class CCreateVCSPlayList
{
    /// <summary>
    /// The number of scenes; 0 when the file cannot be read. Returns 0 on success, else 1.
    /// </summary>
    public static unsafe int GetSceneNum(string strPlayListFilePath, uint* pdwSceneNum)
    {
        *pdwSceneNum = 0;
        List<KeyValuePair<string, string>> listLine = CContentInfoText.Read(strPlayListFilePath, CContentInfoText.PLAYLIST_KIND);
        if (listLine == null)
        {
            return 1;
        }
        foreach (KeyValuePair<string, string> line in listLine)
        {
            if (line.Key == "Scene")
            {
                (*pdwSceneNum)++;
            }
        }
        return 0;
    }

    /// <summary>
    /// Fills pScStrmInfoList with the first dwSceneNum scenes, in play order. Returns 0 on
    /// success, 1 when the file cannot be read.
    /// </summary>
    public static unsafe int Load(string strPlayListFilePath, _SCStrmInfo* pScStrmInfoList, uint dwSceneNum)
    {
        List<KeyValuePair<string, string>> listLine = CContentInfoText.Read(strPlayListFilePath, CContentInfoText.PLAYLIST_KIND);
        uint nScene = 0;
        if (listLine == null)
        {
            return 1;
        }
        foreach (KeyValuePair<string, string> line in listLine)
        {
            if (line.Key == "Scene" && nScene < dwSceneNum)
            {
                long[] arValue = CContentInfoText.ToNumbers(line.Value);
                pScStrmInfoList[nScene].llStartTime = arValue[0];
                pScStrmInfoList[nScene].llEndTime = arValue[1];
                nScene++;
            }
        }
        return 0;
    }
}

public static class CErrorUtil
{
    /// <summary>
    /// The library returns 0 on success; every other value is an error of the program's kind.
    /// </summary>
    public static enumERR_RESULT_CODE GetTransCode(int nRetCode)
    {
        if (nRetCode == 0)
        {
            return enumERR_RESULT_CODE.ERR_RESULT_OK;
        }
        return enumERR_RESULT_CODE.ERR_RESULT_ERROR;
    }
}

/// <summary>
/// The text form of both kinds of file.
/// </summary>
internal static class CContentInfoText
{
    public const string CONT_KIND = "CONTENT-INFO";
    public const string PLAYLIST_KIND = "PLAYLIST";

    /// <summary>
    /// The NAME=VALUE lines of a file of the kind given; null when it cannot be read or is of
    /// another kind.
    /// </summary>
    public static List<KeyValuePair<string, string>> Read(string strFilePath, string strKind)
    {
        string[] arLine;
        try
        {
            arLine = File.ReadAllLines(strFilePath);
        }
        catch (IOException)
        {
            return null;
        }
        if (arLine.Length == 0 || arLine[0].Trim() != strKind)
        {
            return null;
        }
        List<KeyValuePair<string, string>> listLine = new List<KeyValuePair<string, string>>();
        foreach (string strLine in arLine)
        {
            int nEqual = strLine.IndexOf('=');
            if (nEqual > 0)
            {
                listLine.Add(new KeyValuePair<string, string>(strLine.Substring(0, nEqual), strLine.Substring(nEqual + 1)));
            }
        }
        return listLine;
    }

    /// <summary>
    /// The numbers of a value, separated by spaces; at least five, those missing or unreadable 0.
    /// </summary>
    public static long[] ToNumbers(string strValue)
    {
        string[] arText = strValue.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        long[] arValue = new long[Math.Max(5, arText.Length)];
        for (int i = 0; i < arText.Length; i++)
        {
            long.TryParse(arText[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out arValue[i]);
        }
        return arValue;
    }
}
