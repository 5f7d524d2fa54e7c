using System;

using System.IO;
using movieep;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
    /// <summary>
    /// Content-info (.cont) files: a clip together with the play list of the scenes chosen for it,
    /// as the scene editor leaves it. The clip is read by its own target; an edited clip is as
    /// long as its scenes together.
    /// </summary>
    public class CTargetContFileContents : CTargetContents
    {
        public unsafe CTargetContFileContents(string AppFileName, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader, CContentInfoWriterWrapper* pContentInfoWriter, CContentsMediaBase ContentsMediaBase)
            : base(AppFileName, pStreamInfoReader, pContentInfoReader, pContentInfoWriter, ContentsMediaBase)
        {
        }

        /// <summary>
        /// An edited clip may be edited again; the editor starts over from the whole clip.
        /// </summary>
        public override bool IsPossibleToSceneEdit(CContentsComponent ContentsComponent)
        {
            bool retVal = true;

            return retVal;
        }

        /// <summary>
        /// The clip's own target decides.
        /// </summary>
        public override bool IsNTSCType(CContentsComponent ContentsComponent)
        {
            CContContents ContContents = ContentsComponent as CContContents;
            bool retVal = base.IsNTSCType(ContContents.GetStreamContents());

            return retVal;
        }

        /// <summary>
        /// The chosen scenes are cut out of the clip by encoding it.
        /// </summary>
        public override bool IsNeededEncode(FileInfo fileInfo)
        {
            bool retVal = true;

            return retVal;
        }

        /// <summary>
        /// Only clips that can be uploaded are handed to the scene editor.
        /// </summary>
        public override unsafe bool IsPossibleToUpload(FileInfo fileInfo, CStreamInfoReaderWrapper* pStreamInfoReader)
        {
            bool retVal = true;

            return retVal;
        }

        /// <summary>
        /// The clip's own target fills in the clip. With a play list, the play list gets the
        /// clip's recorded date and stream facts, the length of its scenes together and the part
        /// of the clip's size they make, which is what the edited clip then shows.
        /// </summary>
        public override unsafe bool GetFileBaseInfo(CContentsComponent ContentsComponent)
        {
            CContContents ContContents = ContentsComponent as CContContents;
            CStreamContents StreamContents = ContContents.GetStreamContents();
            CPlayListContents PlayListContents = ContContents.GetPlayListContents();
            FileInfo fileInfo = new FileInfo(ContentsComponent.GetOrgFilePath());
            ValueType recordDateTime = null;
            ValueType duration = null;
            ValueType fileSize = null;
            long llDuration = 0;
            long llSceneDuration = 0;
            uint dwFileType = 0;
            uint dwStrmType = 0;
            uint dwMChapterNum = 0;
            _CI_VIDEO_INFO* pVideoInfo = null;
            _CI_AUDIO_INFO* pAudioInfo = null;
            _SCStrmInfo* pScStrmInfoList = null;

            if (base.GetFileBaseInfo(StreamContents) == false)
            {
                return false;
            }
            ContContents.SetNeededEncode(IsNeededEncode(fileInfo));
            ContContents.SetUploadProhibit(IsPossibleToUpload(fileInfo, m_pStreamInfoReader) == false);
            if (PlayListContents == null)
            {
                return true;
            }

            PlayListContents.GetMChapterNum(&dwMChapterNum);
            PlayListContents.GetSCStreamInfo(&pScStrmInfoList, dwMChapterNum);
            for (uint i = 0; i < dwMChapterNum; i++)
            {
                llSceneDuration += pScStrmInfoList[i].llEndTime - pScStrmInfoList[i].llStartTime;
            }
            Module1.delete(pScStrmInfoList);

            StreamContents.GetStreamFileInfo(ref recordDateTime, ref duration, ref fileSize);
            StreamContents.GetStreamFileDuration(&llDuration);
            if (llDuration > 0)
            {
                fileSize = (long)((double)(long)fileSize * llSceneDuration / llDuration);
            }
            PlayListContents.SetStreamFileInfo(recordDateTime, llSceneDuration, fileSize);
            StreamContents.GetStreamFileExInfo(&dwFileType, &dwStrmType, &pVideoInfo, &pAudioInfo);
            PlayListContents.SetStreamFileExInfo(dwFileType, dwStrmType, pVideoInfo, pAudioInfo);
            PlayListContents.SetThumbnailFilePath(StreamContents.GetThumbnailFilePath());

            return true;
        }

        /// <summary>
        /// A CContContents of the file holding its clip and, when the file names one, the play
        /// list of the chosen scenes, each made by its own target. False when the file is not a
        /// content-info file.
        /// </summary>
        public override unsafe bool GetContentsComponent(FileInfo fileInfo, ref CContentsComponent ContentsComponent)
        {
            _CI_BASE_INFO baseInfo;
            string strStreamFilePath = null;
            string strPlayListFilePath = null;
            CContentsComponent StreamContents = null;
            CContentsComponent PlayListContents = null;
            CContContents ContContents = null;

            if (m_pContentInfoReader->ReadContentInfo(fileInfo.FullName, &baseInfo, ref strStreamFilePath, ref strPlayListFilePath) != 0)
            {
                return false;
            }
            if (base.GetContentsComponent(new FileInfo(strStreamFilePath), ref StreamContents) == false)
            {
                return false;
            }
            ContContents = new CContContents(fileInfo.FullName, &baseInfo);
            ContContents.SetContentType(baseInfo.dwContentType);
            ContContents.AddContentsItem(StreamContents);
            if (strPlayListFilePath != null && base.GetContentsComponent(new FileInfo(strPlayListFilePath), ref PlayListContents) == true)
            {
                ContContents.AddContentsItem(PlayListContents);
            }
            ContentsComponent = ContContents;

            return true;
        }

        public override unsafe CContentInfoBaseWrapper* CreateContInfoInstance(CContentsComponent ContentsComponent, bool bCreateForPreviewFlag, bool bSaveFlag)
        {
            CContentInfoBaseWrapper* retVal = CreateContInfoInstanceCommon(ContentsComponent, bCreateForPreviewFlag, bSaveFlag);

            return retVal;
        }

        public override string CreateContInfoInstanceForPreview(CContentsComponent ContentsComponent, string strBaseFilePath)
        {
            string retVal = CreateContInfoInstanceForPreviewCommon(ContentsComponent, strBaseFilePath, 0xE1000001u);

            return retVal;
        }

        /// <summary>
        /// The .cont file goes into the media's temporary folder below the base file's folder.
        /// </summary>
        public override string GetContFileName(string strBaseFilePath)
        {
            string strTmpDirectoryName = null;
            string retVal = null;

            m_ContentsMediaBase.GetTmpDirectoryName(ref strTmpDirectoryName);
            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".cont", strTmpDirectoryName);

            return retVal;
        }

        public override string GetUploadFileName(string strBaseFilePath)
        {
            string retVal = null;

            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".mpg", "");

            return retVal;
        }

        public override string GetEncodeFileName(string strBaseFilePath)
        {
            string retVal = null;

            retVal = m_ContentsMediaBase.GetTmpEncodePathName(strBaseFilePath);

            return retVal;
        }
    }
}
