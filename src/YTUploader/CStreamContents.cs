/*
 * Holds one stream item, a leaf of the content tree that keeps its own encode, container, upload
 * and thumbnail paths plus its status flags. Every file-info and upload-data call is forwarded to
 * its CContentsFileInfo object, and that object's result code is returned. Its stream path is the
 * original file path held by the base class, it never has children and it always reports one
 * chapter. A copy can be made from another stream, taking its paths and building new file-info and
 * status objects from the original's.
 */
using System;
using System.Collections.Generic;


namespace YTUploader {
    /// <summary>
    /// CContContents finds this as the stream child through GetStreamContents and falls back to it
    /// when no play list is present.
    /// </summary>
    public class CStreamContents : CContentsComponent {

        private string encodeFilePath;
        private string contFilePath;
        private string uploadFilePath;
        private string thumbnailFilePath;

        /// <summary>
        /// Holds the recorded time, duration, size, extended format info and upload data; all of
        /// those calls are forwarded here.
        /// </summary>
        private CContentsFileInfo ContentsFileInfo;
        private CContentsStatus ContentsStatus;


        /// <summary>
        /// StreamContentsORG must not be null, since the base constructor argument is read from it
        /// before the body runs. The original's private fields are reachable here because both
        /// objects share this class.
        /// </summary>
        public CStreamContents(CStreamContents StreamContentsORG)
            : base(StreamContentsORG.GetOrgFilePath()) {

                bool bSuccess = false;
                try { 
                    encodeFilePath = StreamContentsORG.GetEncodeFilePath();
                    contFilePath = StreamContentsORG.GetContFilePath();
                    uploadFilePath = StreamContentsORG.GetUploadFilePath();
                    thumbnailFilePath = StreamContentsORG.GetThumbnailFilePath();
                    // Fresh CContentsFileInfo and CContentsStatus objects are created from the
                    // original's rather than reusing its references; how deeply they copy is
                    // decided by those constructors.
                    ContentsFileInfo = new CContentsFileInfo(StreamContentsORG.ContentsFileInfo);
                    ContentsStatus = new CContentsStatus(StreamContentsORG.ContentsStatus);
                    // If any getter or copy constructor throws, bSuccess stays false and the
                    // finally block calls base.Dispose(true) before the exception propagates.
                    bSuccess = true;
                } finally {
                    if (bSuccess == false) {
                        base.Dispose(true);
                    }
                }
        }

        /// <summary>
        /// All four paths start null, and their getters return null until the matching setter runs.
        /// </summary>
        public CStreamContents(string orgFilePath)
            : base(orgFilePath) {
                encodeFilePath = null;
                contFilePath = null;
                uploadFilePath = null;
                thumbnailFilePath = null;
                bool bSuccess = false;
                try { 
                    ContentsFileInfo = new CContentsFileInfo();
                    ContentsStatus = new CContentsStatus();
                    bSuccess = true;
                } finally {
                    if (bSuccess == false) {
                        base.Dispose(true);
                    }
                }
        }



        // デストラクタ
        private void CStreamContents_Destructor() {
          // none
        }
        /// <summary>
        /// Only the file-info object holds native data here; a stream has no children to recurse
        /// into.
        /// </summary>
        public override void FreeUnmanagedMemory() {
            ContentsFileInfo.FreeUnmanagedMemory();
        }


        /// <summary>
        /// Stored entirely in ContentsFileInfo; strUploadFilePth is not copied into uploadFilePath,
        /// so GetUploadFilePath does not reflect it.
        /// </summary>
        public override enumERR_RESULT_CODE SetUploadUserData(string strUploadFilePth,
                                                            string userNameString,
                                                            string passwordString,
                                                            string titleString,
                                                            string tagsString,
                                                            string descriptionString,
                                                            bool bPrivate,
                                                            int nCategoryIndex) {
                enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
                ret = ContentsFileInfo.SetUploadUserData(strUploadFilePth,
                                                            userNameString,
                                                            passwordString,
                                                            titleString,
                                                            tagsString,
                                                            descriptionString,
                                                            bPrivate,
                                                            nCategoryIndex);

            return ret;
        }

        /// <summary>
        /// Both the result code and the pointer written through ppUploadUserData come from
        /// ContentsFileInfo.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE GetUploadUserData(tagYOUTUBE_UPLOAD_INFO** ppUploadUserData) {

            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.GetUploadUserData(ppUploadUserData);

            return ret;
        }


        /// <summary>
        /// Always false: a stream is a leaf, so tree walks stop here.
        /// </summary>
        public override bool HasChildContentsItem() {
            bool ret = false;
            return ret;
        }

        /// <summary>
        /// Flags live in this stream's own ContentsStatus; a parent container keeps its own
        /// separate set.
        /// </summary>
        public override bool IsSelected() {
            bool bData = this.ContentsStatus.GetContentsStatus(enumSTATUS_KEY_NAME.SELECTED);
            return bData;
        }
        public override bool IsNeededEncode() {
            bool bData = this.ContentsStatus.GetContentsStatus(enumSTATUS_KEY_NAME.NEEDED_ENCODE);
            return bData;
        }
        public override bool IsEncoded() {
            bool bData = this.ContentsStatus.GetContentsStatus(enumSTATUS_KEY_NAME.ENCODED);
            return bData;
        }
        public override bool IsUploaded() {
            bool bData = this.ContentsStatus.GetContentsStatus(enumSTATUS_KEY_NAME.UPLOADED);
            return bData;
        }
        public override bool IsEncodedError() {
            bool bData = this.ContentsStatus.GetContentsStatus(enumSTATUS_KEY_NAME.ENCODED_ERROR);
            return bData;
        }
        public override bool IsUploadedError() {
            bool bData = this.ContentsStatus.GetContentsStatus(enumSTATUS_KEY_NAME.UPLOADED_ERROR);
            return bData;
        }
        public override bool IsUploadProhibit() {
            bool bData = this.ContentsStatus.GetContentsStatus(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT);
            return bData;
        }
        public override void SetSelected(bool bData) {
            this.ContentsStatus.SetContentsStatus(enumSTATUS_KEY_NAME.SELECTED, bData);
        }
        public override void SetNeededEncode(bool bData) {
            this.ContentsStatus.SetContentsStatus(enumSTATUS_KEY_NAME.NEEDED_ENCODE, bData);
        }
        public override void SetEncoded(bool bData) {
            this.ContentsStatus.SetContentsStatus(enumSTATUS_KEY_NAME.ENCODED, bData);
        }
        public override void SetUploaded(bool bData) {
            this.ContentsStatus.SetContentsStatus(enumSTATUS_KEY_NAME.UPLOADED, bData);
        }
        public override void SetEncodedError(bool bData) {
            this.ContentsStatus.SetContentsStatus(enumSTATUS_KEY_NAME.ENCODED_ERROR, bData);
        }
        public override void SetUploadedError(bool bData) {
            this.ContentsStatus.SetContentsStatus(enumSTATUS_KEY_NAME.UPLOADED_ERROR, bData);
        }
        public override void SetUploadProhibit(bool bData) {
            this.ContentsStatus.SetContentsStatus(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT, bData);
        }
        public override void GetContentsStatus(ref Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags) {
            this.ContentsStatus.GetContentsStatus(ref statusFlags);
        }
        public override void SetContentsStatus(Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags) {
            this.ContentsStatus.SetContentsStatus(statusFlags);
        }

        public override string GetEncodeFilePath() {
            string ret;
            ret = encodeFilePath;
            return ret;
        }
        public override string GetContFilePath() {
            string ret;
            ret = contFilePath;
            return ret;
        }
        public override string GetUploadFilePath() {
            string ret;
            ret = uploadFilePath;
            return ret;
        }
        /// <summary>
        /// CContContents.GetThumbnailFilePath returns this value only when the container has no
        /// direct play-list child.
        /// </summary>
        public override string GetThumbnailFilePath() {
            string ret;
            ret = thumbnailFilePath;
            return ret;
        }
        public override enumERR_RESULT_CODE SetEncodeFilePath(string strEncodeFilePath) {
            encodeFilePath = strEncodeFilePath;
            enumERR_RESULT_CODE ret;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            return ret;
        }
        public override enumERR_RESULT_CODE SetContFilePath(string strContFilePath) {
            contFilePath = strContFilePath;
            enumERR_RESULT_CODE ret;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            return ret;
        }
        public override enumERR_RESULT_CODE SetUploadFilePath(string strUploadFilePath) {
            uploadFilePath = strUploadFilePath;
            enumERR_RESULT_CODE ret;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            return ret;
        }
        /// <summary>
        /// Sets the thumbnail path; the copy constructor is the only other place it gets a value.
        /// </summary>
        public override enumERR_RESULT_CODE SetThumbnailFilePath(string strThumbnailFilePath) {
            thumbnailFilePath = strThumbnailFilePath;
            enumERR_RESULT_CODE ret;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            return ret;
        }
        /// <summary>
        /// Returns the original file path held by the base class; there is no separate stream-path
        /// field.
        /// </summary>
        public override string GetStreamFilePath() {
            string ret = GetOrgFilePath();
            return ret;
        }

        /// <summary>
        /// Passes the file-info object's result code straight back, unlike the container's version,
        /// which drops it.
        /// </summary>
        public override enumERR_RESULT_CODE GetStreamFileRecorded(ref ValueType recordedDateTime) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.GetStreamFileRecorded(ref recordedDateTime);
            return ret;
        }
        public override unsafe enumERR_RESULT_CODE GetStreamFileDuration(long* pdwDuration) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.GetStreamFileDuration(pdwDuration);
            return ret;
        }
        public override enumERR_RESULT_CODE GetStreamFileSize(ref ValueType fileSize) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.GetStreamFileSize(ref fileSize);
            return ret;
        }

        public override enumERR_RESULT_CODE SetStreamFileInfo(ValueType recordedDateTime, long llDuration, ValueType fileSize) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.SetStreamFileInfo(recordedDateTime, llDuration, fileSize);
            return ret;
        }
        public override enumERR_RESULT_CODE GetStreamFileInfo(ref ValueType recordedDateTime, ref ValueType duration, ref ValueType fileSize) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.GetStreamFileInfo(ref recordedDateTime, ref duration, ref fileSize);
            return ret;
        }

        public override unsafe enumERR_RESULT_CODE SetStreamFileExInfo(uint dwFileType, uint dwStrmType, _CI_VIDEO_INFO* pVideoInfo, _CI_AUDIO_INFO* pAudioInfo) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.SetStreamFileExInfo(dwFileType, dwStrmType, pVideoInfo, pAudioInfo);
            return ret;
        }

        public override unsafe enumERR_RESULT_CODE GetStreamFileExInfo(uint* pdwFileType, uint* pdwStrmType, _CI_VIDEO_INFO** ppVideoInfo, _CI_AUDIO_INFO** ppAudioInfo) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            ret = ContentsFileInfo.GetStreamFileExInfo(pdwFileType, pdwStrmType, ppVideoInfo, ppAudioInfo);
            return ret;
        }

        /// <summary>
        /// Always writes 1 and returns OK; the pointer must be writable.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE GetMChapterNum(uint* pdwMChapterNum) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            *pdwMChapterNum = 1;
            return ret;
        }

        /// <summary>
        /// Prints nothing, so a container's print produces no output for its stream children.
        /// </summary>
        public override void print() {
            // none
        }


        /// <summary>
        /// Runs the empty destructor hook and then base.Dispose; native data in ContentsFileInfo is
        /// not freed here and still needs FreeUnmanagedMemory.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                try {
                    CStreamContents_Destructor();
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }
    }
}
