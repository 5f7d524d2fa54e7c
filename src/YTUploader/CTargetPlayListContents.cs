using System;

using System.IO;
using movieep;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
    /// <summary>
    /// Play list (.hpl) files that hold the scenes chosen in the scene editor. A play list is not
    /// uploaded or edited on its own: it belongs to the content-info file that names it.
    /// </summary>
    public class CTargetPlayListContents : CTargetContents
    {
        public unsafe CTargetPlayListContents(string AppFileName, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader, CContentInfoWriterWrapper* pContentInfoWriter, CContentsMediaBase ContentsMediaBase)
            : base(AppFileName, pStreamInfoReader, pContentInfoReader, pContentInfoWriter, ContentsMediaBase)
        {
        }

        public override bool IsPossibleToSceneEdit(CContentsComponent ContentsComponent)
        {
            bool retVal = false;

            return retVal;
        }

        public override bool IsNTSCType(CContentsComponent ContentsComponent)
        {
            bool retVal = true;

            return retVal;
        }

        public override bool IsNeededEncode(FileInfo fileInfo)
        {
            bool retVal = false;

            return retVal;
        }

        public override unsafe bool IsPossibleToUpload(FileInfo fileInfo, CStreamInfoReaderWrapper* pStreamInfoReader)
        {
            bool retVal = false;

            return retVal;
        }

        /// <summary>
        /// The play list file's last write time, with a length of 0 and a size of -1: the play list
        /// stands for its scenes, whose facts the content-info file that names it fills in.
        /// </summary>
        public override bool GetFileBaseInfo(CContentsComponent ContentsComponent)
        {
            ValueType recordDateTime = null;
            bool retVal = false;

            recordDateTime = CFileOperationUtil.GetFileLastWriteTime(ContentsComponent.GetOrgFilePath());
            ContentsComponent.SetStreamFileInfo(recordDateTime, 0L, -1L);
            retVal = true;

            return retVal;
        }

        public override bool GetContentsComponent(FileInfo fileInfo, ref CContentsComponent ContentsComponent)
        {
            ContentsComponent = new CPlayListContents(fileInfo.FullName);
            bool retVal = true;

            return retVal;
        }

        public override unsafe CContentInfoBaseWrapper* CreateContInfoInstance(CContentsComponent ContentsComponent, bool bCreateForPreviewFlag, bool bSaveFlag)
        {
            CContentInfoBaseWrapper* retVal = CreateContInfoInstanceCommon(ContentsComponent, bCreateForPreviewFlag, bSaveFlag);

            return retVal;
        }

        public override string CreateContInfoInstanceForPreview(CContentsComponent ContentsComponent, string strBaseFilePath)
        {
            string retVal = CreateContInfoInstanceForPreviewCommon(ContentsComponent, strBaseFilePath, 822083584u);

            return retVal;
        }

        /// <summary>
        /// The .cont file goes into the media's temporary folder below the play list's folder.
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
