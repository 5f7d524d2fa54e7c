using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using Lorvolin.DORTALOR.NWBG.CNG;
using movieep;

namespace YTUploader
{
    /// <summary>
    /// Makes the file each clip is uploaded from: the clip encoded to MPEG-2 (a program stream) at
    /// its upload path, or, for a clip that needs no encoding, a copy of it there. The encoder is
    /// Debian's ffmpeg. Progress goes to the main form through OnSetCurrentEncodeFileInfo and
    /// OnEncodeStatusChanged.
    /// </summary>
    public class CMPEG2EncodeCtrlUtil : IDisposable
    {
        /// <summary>
        /// 標準画質のビットレート（375000 バイト/秒）と高画質のビットレート（ビット/秒、音声込み）
        /// </summary>
        public const int NORMAL_BIT_RATE = 375000 * 8;
        public const int HIGH_BIT_RATE = 1000000 * 8;
        public const int AUDIO_BIT_RATE = 192000;

        /// <summary>
        /// 自動エンコード時に残す長さ（10分）
        /// </summary>
        public const long AUTO_ENCODE_DURATION = 10 * 60 * TimeSpan.TicksPerSecond;

        protected EventToMainSource m_EventSource;

        public CMPEG2EncodeCtrlUtil(EventToMainSource EventSource)
        {
            m_EventSource = EventSource;
        }

        /// <summary>
        /// Encodes (or copies) one clip from its encode path to its upload path. Returns
        /// ERR_RESULT_SUCCESS, ERR_RESULT_ERROR_USER_CANCEL when the worker was cancelled (the
        /// unfinished output is removed), or ERR_RESULT_ERROR; the same code is raised with
        /// OnEncodeStatusChanged.
        /// </summary>
        public unsafe enumERR_RESULT_CODE EncodeContents(BackgroundWorker backgroundWorker, CContentsComponent ContentsComponent, CTargetContents TargetContents)
        {
            enumERR_RESULT_CODE eRet;
            string strSrcPath = ContentsComponent.GetEncodeFilePath();
            string strDstPath = ContentsComponent.GetUploadFilePath();

            m_EventSource.DoSetCurrentEncodeFileInfo(ContentsComponent);
            m_EventSource.DoEncodeStatusChanged(0, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);

            CFileOperationUtil.PrepareDirectory(strDstPath, false);
            if (ContentsComponent.IsNeededEncode() == false)
            {
                eRet = CopyContents(backgroundWorker, strSrcPath, strDstPath);
            }
            else
            {
                eRet = RunEncoder(backgroundWorker, GetEncodeArguments(ContentsComponent, TargetContents, strSrcPath, strDstPath), GetEncodeDuration(ContentsComponent));
            }

            if (eRet != enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
            {
                CFileOperationUtil.DeleteFile(strDstPath);
                m_EventSource.DoEncodeStatusChanged(0, eRet);
            }
            else
            {
                m_EventSource.DoEncodeStatusChanged(100, eRet);
            }
            return eRet;
        }

        /// <summary>
        /// The scenes to encode as (start, end) in DateTime ticks: those of the play list of an
        /// edited clip, else the whole clip (only its first 10 minutes when bENCODE_AUTO is set).
        /// An end of -1 means the end of the clip.
        /// </summary>
        protected unsafe List<KeyValuePair<long, long>> GetSceneList(CContentsComponent ContentsComponent)
        {
            List<KeyValuePair<long, long>> sceneList = new List<KeyValuePair<long, long>>();
            CContContents ContContents = ContentsComponent as CContContents;

            if (ContContents != null && ContContents.GetPlayListContents() != null)
            {
                uint dwMChapterNum = 0;
                _SCStrmInfo* pScStrmInfoList = null;

                ContContents.GetMChapterNum(&dwMChapterNum);
                ContContents.GetPlayListContents().GetSCStreamInfo(&pScStrmInfoList, dwMChapterNum);
                if (pScStrmInfoList != null)
                {
                    for (uint i = 0; i < dwMChapterNum; i++)
                    {
                        sceneList.Add(new KeyValuePair<long, long>(pScStrmInfoList[i].llStartTime, pScStrmInfoList[i].llEndTime));
                    }
                    Module1.delete(pScStrmInfoList);
                }
            }
            if (sceneList.Count == 0)
            {
                sceneList.Add(new KeyValuePair<long, long>(0, (ContentsComponent.bENCODE_AUTO != 0) ? AUTO_ENCODE_DURATION : -1));
            }
            return sceneList;
        }

        /// <summary>
        /// Length of the encoded result in DateTime ticks, for the progress.
        /// </summary>
        protected unsafe long GetEncodeDuration(CContentsComponent ContentsComponent)
        {
            long llDuration = 0;
            long llTotal = 0;

            ContentsComponent.GetStreamFileDuration(&llDuration);
            foreach (KeyValuePair<long, long> scene in GetSceneList(ContentsComponent))
            {
                long llEnd = (scene.Value < 0 || scene.Value > llDuration) ? llDuration : scene.Value;
                llTotal += Math.Max(0, llEnd - scene.Key);
            }
            return llTotal;
        }

        /// <summary>
        /// ffmpeg's arguments: the scenes cut and joined, scaled to the standard-definition size of
        /// the clip's TV system (720x480 NTSC, 720x576 PAL) at normal quality or to 1440x1080 at
        /// high quality (bENCODE_HD), MPEG-2 video with MPEG audio in an MPEG program stream.
        /// </summary>
        protected unsafe string GetEncodeArguments(CContentsComponent ContentsComponent, CTargetContents TargetContents, string strSrcPath, string strDstPath)
        {
            uint dwFileType = 0;
            uint dwStrmType = 0;
            _CI_VIDEO_INFO* pVideoInfo = null;
            _CI_AUDIO_INFO* pAudioInfo = null;
            bool bNTSC = TargetContents.IsNTSCType(ContentsComponent);
            bool bHigh = (ContentsComponent.bENCODE_HD != 0);
            StringBuilder filter = new StringBuilder();
            StringBuilder joined = new StringBuilder();
            List<KeyValuePair<long, long>> sceneList = GetSceneList(ContentsComponent);

            ContentsComponent.GetStreamFileExInfo(&dwFileType, &dwStrmType, &pVideoInfo, &pAudioInfo);
            bool bAudio = (pAudioInfo != null && pAudioInfo->dwChannels > 0);
            string strAspect = (pVideoInfo != null && pVideoInfo->dwHeight > 0) ?
                string.Format(CultureInfo.InvariantCulture, "{0}/{1}", pVideoInfo->dwWidth, pVideoInfo->dwHeight) : "4/3";

            for (int i = 0; i < sceneList.Count; i++)
            {
                string strRange = string.Format(CultureInfo.InvariantCulture, "start={0:0.000}", (double)sceneList[i].Key / TimeSpan.TicksPerSecond);
                if (sceneList[i].Value >= 0)
                {
                    strRange += string.Format(CultureInfo.InvariantCulture, ":end={0:0.000}", (double)sceneList[i].Value / TimeSpan.TicksPerSecond);
                }
                filter.AppendFormat("[0:v]trim={0},setpts=PTS-STARTPTS[v{1}];", strRange, i);
                joined.AppendFormat("[v{0}]", i);
                if (bAudio)
                {
                    filter.AppendFormat("[0:a]atrim={0},asetpts=PTS-STARTPTS[a{1}];", strRange, i);
                    joined.AppendFormat("[a{0}]", i);
                }
            }
            filter.AppendFormat("{0}concat=n={1}:v=1:a={2}[vj]{3};", joined, sceneList.Count, bAudio ? 1 : 0, bAudio ? "[aout]" : "");
            filter.AppendFormat("[vj]scale={0}:{1},setdar={2},fps={3}[vout]",
                bHigh ? 1440 : 720, bHigh ? 1080 : (bNTSC ? 480 : 576), strAspect, bNTSC ? "30000/1001" : "25");

            int nVideoBitRate = (bHigh ? HIGH_BIT_RATE : NORMAL_BIT_RATE) - (bAudio ? AUDIO_BIT_RATE : 0);
            return string.Format(CultureInfo.InvariantCulture,
                "-y -v error -nostats -progress pipe:1 -i {0} -filter_complex \"{1}\" -map \"[vout]\" {2}" +
                "-c:v mpeg2video -b:v {3} -maxrate {3} -minrate {3} -bufsize 1835008 -c:a mp2 -b:a {4} -ar 48000 -f mpeg {5}",
                CStreamInfoReaderWrapper.Quote(strSrcPath), filter, bAudio ? "-map \"[aout]\" " : "",
                nVideoBitRate, AUDIO_BIT_RATE, CStreamInfoReaderWrapper.Quote(strDstPath));
        }

        /// <summary>
        /// Runs ffmpeg, raising its progress (0 to 99; 100 is raised by the caller) from the
        /// out_time lines of -progress; kills it when the worker is cancelled.
        /// </summary>
        protected enumERR_RESULT_CODE RunEncoder(BackgroundWorker backgroundWorker, string strArguments, long llDuration)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("ffmpeg", strArguments);
            int nLastStatus = 0;

            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;
            using (Process process = Process.Start(startInfo))
            {
                process.ErrorDataReceived += delegate { };
                process.BeginErrorReadLine();
                string strLine;
                while ((strLine = process.StandardOutput.ReadLine()) != null)
                {
                    if (backgroundWorker.CancellationPending == true)
                    {
                        process.Kill();
                        process.WaitForExit();
                        return enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL;
                    }
                    long llOutTime;
                    if (strLine.StartsWith("out_time_us=") && llDuration > 0 &&
                        long.TryParse(strLine.Substring("out_time_us=".Length), out llOutTime))
                    {
                        int nStatus = (int)Math.Min(99, llOutTime * 10 * 100 / llDuration);
                        if (nStatus > nLastStatus)
                        {
                            nLastStatus = nStatus;
                            m_EventSource.DoEncodeStatusChanged(nStatus, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);
                        }
                    }
                }
                process.WaitForExit();
                if (backgroundWorker.CancellationPending == true)
                {
                    return enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL;
                }
                return (process.ExitCode == 0) ? enumERR_RESULT_CODE.ERR_RESULT_SUCCESS : enumERR_RESULT_CODE.ERR_RESULT_ERROR;
            }
        }

        /// <summary>
        /// Copies a clip that is uploaded as it is, raising its progress.
        /// </summary>
        protected enumERR_RESULT_CODE CopyContents(BackgroundWorker backgroundWorker, string strSrcPath, string strDstPath)
        {
            byte[] buffer = new byte[1024 * 1024];
            int nLastStatus = 0;

            try
            {
                using (FileStream src = new FileStream(strSrcPath, FileMode.Open, FileAccess.Read))
                using (FileStream dst = new FileStream(strDstPath, FileMode.Create, FileAccess.Write))
                {
                    int nRead;
                    while ((nRead = src.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (backgroundWorker.CancellationPending == true)
                        {
                            return enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL;
                        }
                        dst.Write(buffer, 0, nRead);
                        int nStatus = (int)Math.Min(99, dst.Length * 100 / Math.Max(1, src.Length));
                        if (nStatus > nLastStatus)
                        {
                            nLastStatus = nStatus;
                            m_EventSource.DoEncodeStatusChanged(nStatus, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);
                        }
                    }
                }
            }
            catch (IOException)
            {
                return enumERR_RESULT_CODE.ERR_RESULT_ERROR;
            }
            return enumERR_RESULT_CODE.ERR_RESULT_SUCCESS;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
