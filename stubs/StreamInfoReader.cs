// Stand-in for the native stream-info library behind CStreamInfoReaderWrapper: the stream facts
// come from Debian's ffprobe and a picture of the clip from ffmpeg. Paths written with
// backslashes are handed to them with slashes, as MONO_IOMAP does for the program's own calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

public unsafe struct CStreamInfoReaderWrapper
{
    public int nReserved;

    public static CStreamInfoReaderWrapper* Create()
    {
        CStreamInfoReaderWrapper* p = (CStreamInfoReaderWrapper*)Marshal.AllocHGlobal(sizeof(CStreamInfoReaderWrapper)).ToPointer();
        p->nReserved = 0;
        return p;
    }

    public static void Destroy(CStreamInfoReaderWrapper* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal(new IntPtr(p));
        }
    }

    /// <summary>
    /// Reads the duration (DateTime ticks) and the first video and audio stream of a clip.
    /// Returns 0 on success, 1 when ffprobe cannot read the file.
    /// </summary>
    public int GetStreamInfo(string strFilePath, long* pllDuration, _CI_VIDEO_INFO* pVideoInfo, _CI_AUDIO_INFO* pAudioInfo)
    {
        string strOutput;
        int nExitCode = RunTool("ffprobe", "-v error -show_entries format=duration:stream=codec_type,width,height,r_frame_rate,bit_rate,sample_rate,channels -of flat " + Quote(strFilePath), out strOutput);
        if (nExitCode != 0)
        {
            return 1;
        }

        Dictionary<string, Dictionary<string, string>> dicStreams = new Dictionary<string, Dictionary<string, string>>();
        *pllDuration = 0;
        *pVideoInfo = new _CI_VIDEO_INFO();
        *pAudioInfo = new _CI_AUDIO_INFO();
        foreach (string strLine in strOutput.Split('\n'))
        {
            int nEqual = strLine.IndexOf('=');
            if (nEqual < 0)
            {
                continue;
            }
            string strKey = strLine.Substring(0, nEqual);
            string strValue = strLine.Substring(nEqual + 1).Trim().Trim('"');
            if (strKey == "format.duration")
            {
                double dSeconds;
                if (double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dSeconds))
                {
                    *pllDuration = (long)(dSeconds * TimeSpan.TicksPerSecond);
                }
            }
            else if (strKey.StartsWith("streams.stream."))
            {
                string[] arKey = strKey.Split('.');
                if (dicStreams.ContainsKey(arKey[2]) == false)
                {
                    dicStreams.Add(arKey[2], new Dictionary<string, string>());
                }
                dicStreams[arKey[2]][arKey[3]] = strValue;
            }
        }

        bool bVideo = false;
        bool bAudio = false;
        foreach (Dictionary<string, string> dicStream in dicStreams.Values)
        {
            string strType;
            dicStream.TryGetValue("codec_type", out strType);
            if (strType == "video" && bVideo == false)
            {
                bVideo = true;
                pVideoInfo->dwWidth = ToUInt(dicStream, "width");
                pVideoInfo->dwHeight = ToUInt(dicStream, "height");
                pVideoInfo->dwBitRate = ToUInt(dicStream, "bit_rate");
                string strRate;
                if (dicStream.TryGetValue("r_frame_rate", out strRate))
                {
                    string[] arRate = strRate.Split('/');
                    pVideoInfo->dwRateNum = ToUInt(arRate[0]);
                    pVideoInfo->dwRateDen = (arRate.Length > 1) ? ToUInt(arRate[1]) : 1;
                }
            }
            else if (strType == "audio" && bAudio == false)
            {
                bAudio = true;
                pAudioInfo->dwSampleRate = ToUInt(dicStream, "sample_rate");
                pAudioInfo->dwChannels = ToUInt(dicStream, "channels");
                pAudioInfo->dwBitRate = ToUInt(dicStream, "bit_rate");
            }
        }
        return 0;
    }

    /// <summary>
    /// A picture of the clip at llPosition (DateTime ticks from its start), scaled to the size
    /// asked; null when no frame can be read.
    /// </summary>
    public Image GetFrameImage(string strFilePath, long llPosition, int nWidth, int nHeight)
    {
        string strPngPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
        string strSeconds = ((double)llPosition / TimeSpan.TicksPerSecond).ToString("0.000", CultureInfo.InvariantCulture);
        string strOutput;
        try
        {
            // Seeking after -i decodes up to the position, which works for every kind of clip.
            int nExitCode = RunTool("ffmpeg", "-v error -y -i " + Quote(strFilePath) + " -ss " + strSeconds +
                string.Format(" -frames:v 1 -vf scale={0}:{1} ", nWidth, nHeight) + Quote(strPngPath), out strOutput);
            if (nExitCode != 0 || File.Exists(strPngPath) == false)
            {
                return null;
            }
            using (Image imgFile = Image.FromFile(strPngPath))
            {
                return new Bitmap(imgFile);
            }
        }
        finally
        {
            if (File.Exists(strPngPath))
            {
                File.Delete(strPngPath);
            }
        }
    }

    private static uint ToUInt(Dictionary<string, string> dicStream, string strField)
    {
        string strValue;
        return dicStream.TryGetValue(strField, out strValue) ? ToUInt(strValue) : 0;
    }

    private static uint ToUInt(string strValue)
    {
        uint nValue;
        if (uint.TryParse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue))
        {
            return nValue;
        }
        return 0;
    }

    internal static string Quote(string strPath)
    {
        if (Path.DirectorySeparatorChar == '/')
        {
            strPath = strPath.Replace('\\', '/');
        }
        return "\"" + strPath.Replace("\"", "\\\"") + "\"";
    }

    internal static int RunTool(string strTool, string strArguments, out string strOutput)
    {
        ProcessStartInfo startInfo = new ProcessStartInfo(strTool, strArguments);
        startInfo.UseShellExecute = false;
        startInfo.RedirectStandardOutput = true;
        startInfo.RedirectStandardError = true;
        startInfo.CreateNoWindow = true;
        using (Process process = Process.Start(startInfo))
        {
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            strOutput = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return process.ExitCode;
        }
    }
}
