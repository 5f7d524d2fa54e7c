using System;

using System.IO;
using movieep;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
    /// <summary>
    /// Motion JPEG (.mov) clips: uploaded as they are, without encoding, and never scene edited.
    /// </summary>
    public class CTargetMotionJPEGContents : CTargetContents
    {
        public unsafe CTargetMotionJPEGContents(string AppFileName, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader, CContentInfoWriterWrapper* pContentInfoWriter, CContentsMediaBase ContentsMediaBase)
            : base(AppFileName, pStreamInfoReader, pContentInfoReader, pContentInfoWriter, ContentsMediaBase)
        {
        }

        /// <summary>
        /// A .mov file keeps no recording time of its own, so its last write time is used; this
        /// always returns true.
        /// </summary>
        protected bool GetRecordedDate(FileInfo fileInfo, ref ValueType recordDateTime)
        {
            bool retVal = false;

            recordDateTime = CFileOperationUtil.GetFileLastWriteTime(fileInfo.FullName);
            retVal = true;

            return retVal;
        }

        /// <summary>
        /// Scene editing is never allowed for this format.
        /// </summary>
        public override bool IsPossibleToSceneEdit(CContentsComponent ContentsComponent)
        {
            bool retVal = false;

            return retVal;
        }

        /// <summary>
        /// Always reported as NTSC.
        /// </summary>
        public override bool IsNTSCType(CContentsComponent ContentsComponent)
        {
            bool retVal = true;

            return retVal;
        }

        /// <summary>
        /// Always false: the clip is uploaded as it is.
        /// </summary>
        public override bool IsNeededEncode(FileInfo fileInfo)
        {
            bool retVal = false;

            return retVal;
        }

        public override unsafe bool IsPossibleToUpload(FileInfo fileInfo, CStreamInfoReaderWrapper* pStreamInfoReader)
        {
            bool retVal = true;

            return retVal;
        }

        public override bool GetFileBaseInfo(CContentsComponent ContentsComponent)
        {
            FileInfo fileInfo = new FileInfo(ContentsComponent.GetOrgFilePath());
            ValueType recordDateTime = null;

            GetRecordedDate(fileInfo, ref recordDateTime);

            return GetFileBaseInfoCommon(ContentsComponent, fileInfo, recordDateTime);
        }

        public override bool GetContentsComponent(FileInfo fileInfo, ref CContentsComponent ContentsComponent)
        {
            ContentsComponent = new CStreamContents(fileInfo.FullName);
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
            string retVal = CreateContInfoInstanceForPreviewCommon(ContentsComponent, strBaseFilePath, 0xE1000001u);

            return retVal;
        }

        /// <summary>
        /// The .cont file is placed beside the clip; the media's temporary folder is not used.
        /// </summary>
        public override string GetContFileName(string strBaseFilePath)
        {
            string retVal = null;

            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".cont", "");

            return retVal;
        }

        public override string GetUploadFileName(string strBaseFilePath)
        {
            string retVal = null;

            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".mov", "");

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
