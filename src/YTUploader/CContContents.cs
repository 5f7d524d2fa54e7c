/*
 * Holds a content container that groups child content items (streams, play lists or further
 * containers) under one original file path, and answers most stream and play-list queries by
 * delegating to a child. GetStreamContents searches the children depth-first for the first stream,
 * while GetPlayListContents checks only direct children. File-info, size and thumbnail calls
 * prefer the play list and fall back to the stream, whereas the exact recorded time, extended info
 * and duration come only from a stream. Selection, encode and upload flags, the three file paths
 * and the content type are kept on the container itself. The copied base-info block and each
 * child's native data are freed only through FreeUnmanagedMemory, which walks the tree.
 */
using System;
using System.Collections.Generic;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader {
    /// <summary>
    /// Composite node: AddContentsItem sets the child's parent to this container and
    /// RemoveContentsItem clears it, so the parent link and ChildList stay in step only when
    /// children go through these two methods.
    /// </summary>
    public class CContContents : CContentsComponent {
        /// <summary>
        /// Children in insertion order; that order decides which stream or play list the searches
        /// find first. Both constructors create it, so it is not null once a constructor returns.
        /// </summary>
        private List<CContentsComponent> ChildList;
        /// <summary>
        /// Native block of 664 bytes allocated through Module1.@new, owned by this object and released
        /// only in FreeUnmanagedMemory.
        /// </summary>
        private unsafe _CI_BASE_INFO *pcBaseInfo;
        /// <summary>
        /// Stays 0 until SetContentType is called; GetContentType copies it out unchanged.
        /// </summary>
        private uint dwContentType;
        /// <summary>
        /// The container's own encode path, separate from any path stored on its stream child; the
        /// getters return null until the matching setter runs.
        /// </summary>
        private string encodeFilePath;
        private string contFilePath;
        private string uploadFilePath;

        /// <summary>
        /// The container's own status flags; the Is and Set methods read and write only this
        /// object, never a child's flags.
        /// </summary>
        private CContentsStatus ContentsStatus;


        /// <summary>
        /// Leaves pcBaseInfo null, so GetContBaseInfo returns null until SetCI_BASE_INFO is given a
        /// non-null block.
        /// </summary>
        public unsafe CContContents(string orgFilePath)
            : base(orgFilePath) {
                pcBaseInfo = null;
                encodeFilePath = null;
                contFilePath = null;
                uploadFilePath = null;
                // bSuccess becomes true only after both objects are created; if either constructor
                // throws, the finally block calls base.Dispose(true) before the exception leaves
                // this constructor.
                bool bSuccess = false;
                try {
                    ChildList = new List<CContentsComponent>();
                    ContentsStatus = new CContentsStatus();
                    bSuccess = true;
                } finally {
                    if (bSuccess == false) {
                        base.Dispose(true);
                    }
                }
        }
        /// <summary>
        /// Takes a copy of the caller's base info rather than keeping the pointer, so the caller's
        /// block stays the caller's. A null pointer makes SetCI_BASE_INFO return an error that is
        /// ignored here, leaving pcBaseInfo null.
        /// </summary>
        public unsafe CContContents(string orgFilePath, _CI_BASE_INFO *pcBaseInfo)
            : base(orgFilePath) { 
                encodeFilePath = null;
                contFilePath = null;
                uploadFilePath = null;
                bool bSuccess = false;
                try { 
                    ChildList = new List<CContentsComponent>();
                    // Must be null before SetCI_BASE_INFO runs, because that method allocates a
                    // new block only when the field is null.
                    this.pcBaseInfo = null;
                    SetCI_BASE_INFO(pcBaseInfo);
                    ContentsStatus = new CContentsStatus();
                    bSuccess = true;
                } finally {
                    if (bSuccess == false) {
                        base.Dispose(true);
                    }
                }
        }
        // デストラクタ
        private unsafe void CContContents_Destructor() {
        }
        /// <summary>
        /// Frees this node's block and then recurses into each child, so calling it on the root
        /// releases the native data of the whole tree.
        /// </summary>
        public override unsafe void FreeUnmanagedMemory() {
            if (pcBaseInfo != null) {
                Module1.delete(pcBaseInfo);
                // Nulling the pointer makes a second call skip the delete, and makes a later
                // SetCI_BASE_INFO allocate afresh.
                pcBaseInfo = null;
            }

            foreach (CContentsComponent item in ChildList) {
                item.FreeUnmanagedMemory();
            }
        }

        /// <summary>
        /// Depth-first search in child order: a nested container is searched fully before later
        /// siblings. Example: children [container holding stream A, stream B] returns A. Returns
        /// null if no stream exists anywhere below.
        /// </summary>
        public CStreamContents GetStreamContents() {
            CStreamContents stream = null;
            CContContents cont = null;
            foreach (CContentsComponent item in ChildList) {
                stream = item as CStreamContents;
                cont = item as CContContents;
                if (stream != null) {
                    return stream;
                }
                if (cont != null) {
                    stream = cont.GetStreamContents();
                    if (stream != null) {
                        return stream;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Unlike GetStreamContents, looks only at direct children and does not descend into nested
        /// containers; returns the first match in child order, or null.
        /// </summary>
        public CPlayListContents GetPlayListContents() {
            CPlayListContents playList = null;
            foreach (CContentsComponent item in ChildList) {
                playList = item as CPlayListContents;
                if (playList != null) {
                    return playList;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns ERR_RESULT_ERROR and changes nothing for a null pointer. Otherwise allocates the
        /// block on the first call only and overwrites it on later calls, copying
        /// sizeof(_CI_BASE_INFO) bytes from the caller's struct.
        /// </summary>
        public unsafe enumERR_RESULT_CODE SetCI_BASE_INFO(_CI_BASE_INFO* pcBaseInfo)
        {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            if(null == pcBaseInfo) {
                ret = enumERR_RESULT_CODE.ERR_RESULT_ERROR;
            } else {
                if(null == this.pcBaseInfo) {
                    this.pcBaseInfo = (_CI_BASE_INFO*)Module1.@new((uint)sizeof(_CI_BASE_INFO));
                }
                Module1.memcpy_s(this.pcBaseInfo, (uint)sizeof(_CI_BASE_INFO), pcBaseInfo, (uint)sizeof(_CI_BASE_INFO));
            }
            return ret;
        }
        public enumERR_RESULT_CODE SetContentType(uint dwContentType)
        {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            this.dwContentType = dwContentType;
            return ret;
        }

        /// <summary>
        /// List.Add allows duplicates, so adding the same item twice makes it appear twice in the
        /// count and in every walk over ChildList. Always returns OK.
        /// </summary>
        public override enumERR_RESULT_CODE AddContentsItem(CContentsComponent item) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            this.ChildList.Add(item);
            item.SetContentsParent(this);
            return ret;
        }
        /// <summary>
        /// List.Remove drops only the first occurrence, and the item's parent is set to null even
        /// if it was not in the list. Always returns OK.
        /// </summary>
        public override enumERR_RESULT_CODE RemoveContentsItem(CContentsComponent item) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            this.ChildList.Remove(item);
            item.SetContentsParent(null);
            return ret;
        }
        /// <summary>
        /// Valid indexes run from 0 to count minus one. Example: with 3 children, index 3 or -1
        /// yields ERR_RESULT_ERROR_DEBUG and item keeps whatever the caller passed in.
        /// </summary>
        public override enumERR_RESULT_CODE GetContentsItem(int nIndex, ref CContentsComponent item) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            if (nIndex < 0) {
                ret = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
            }
            if (nIndex >= GetChildContentsItemCount()) {
                ret = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
            }


            if (ret == enumERR_RESULT_CODE.ERR_RESULT_OK) {
                item = this.ChildList[nIndex];
            }
            return ret;
        }
        public override bool HasChildContentsItem() {
            if (GetChildContentsItemCount() > 0) {
                return true;
            } else {
                return false;
            }
        }
        public override int GetChildContentsItemCount() {
            int nCount = this.ChildList.Count;
            return nCount;
        }
        /// <summary>
        /// Reads this container's own flag only; a selected child does not make the container
        /// report selected.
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
        /// <summary>
        /// Exposes this container's own flag set, not a merge of its children's flags.
        /// </summary>
        public override void GetContentsStatus(ref Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags) {
            this.ContentsStatus.GetContentsStatus(ref statusFlags);
        }
        public override void SetContentsStatus(Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags) {
            this.ContentsStatus.SetContentsStatus(statusFlags);
        }
        /// <summary>
        /// Returns the owned block itself, not a copy; it stays valid only until
        /// FreeUnmanagedMemory deletes it, and is null if no base info was set.
        /// </summary>
        public override unsafe _CI_BASE_INFO *GetContBaseInfo() {
            _CI_BASE_INFO *tmp;
            tmp = pcBaseInfo;
            return tmp;
        }
        /// <summary>
        /// pdwContentType must point to writable memory; it receives 0 if SetContentType was never
        /// called.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE GetContentType(uint* pdwContentType) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            *pdwContentType = dwContentType;

            return ret;
        }

        /// <summary>
        /// Upload details go only to the stream found by GetStreamContents, which may sit inside a
        /// nested container. With no stream it returns OK and stores nothing.
        /// </summary>
        public override enumERR_RESULT_CODE SetUploadUserData(string strUploadFilePth,
                string userNameString, 
                string passwordString,
                string titleString,
                string tagsString,
                string descriptionString,
                bool bPrivate,
                int nCategoryIndex) {
            // ストリームのみに対応

            CStreamContents stream = null;
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            stream = GetStreamContents();
            if (stream != null) {
                ret = stream.SetUploadUserData(strUploadFilePth,
                                                userNameString,
                                                passwordString,
                                                titleString,
                                                tagsString,
                                                descriptionString,
                                                bPrivate,
                                                nCategoryIndex);
            }
            return ret;
        }

        /// <summary>
        /// Returns the container's own field; stream children keep separate encode, container and
        /// upload paths set through their own setters.
        /// </summary>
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
        /// Null when no stream exists below this node; otherwise the path reported by the first
        /// stream found.
        /// </summary>
        public override string GetStreamFilePath() {
            CStreamContents stream = null;
            string ret = null;
            ret = null;
            stream = GetStreamContents();
            if (stream != null) {
                ret = stream.GetStreamFilePath();
            }
            return ret;
        }
        /// <summary>
        /// Both children are looked up first, then the play list wins. Example: with a play list
        /// and a stream, the play list's thumbnail is returned even if it is null; the stream's is
        /// used only when there is no direct play-list child.
        /// </summary>
        public override string GetThumbnailFilePath() {
            string ret = null;
            CPlayListContents playList = null;
            CStreamContents stream = null;
            playList = GetPlayListContents();
            stream = GetStreamContents();
            ret = null;
            if (playList != null) {
                ret = playList.GetThumbnailFilePath();
            } else if (stream != null) {
                ret = stream.GetThumbnailFilePath();
            }
            return ret;
        }
        /// <summary>
        /// Unlike GetThumbnailFilePath, never falls back to the stream, so it is null when there is
        /// no direct play-list child.
        /// </summary>
        public override string GetPlayListThumbnailFilePath() {
            string ret = null;
            CPlayListContents playList = null;
            playList = GetPlayListContents();
            ret = null;
            if (playList != null) {
                ret = playList.GetThumbnailFilePath();
            }
            return ret;
        }
        /// <summary>
        /// Returns the play list's original file path, or null when there is no direct play-list
        /// child.
        /// </summary>
        public override string GetPlayListFilePath() {
            string ret = null;
            CPlayListContents playList = null;
            playList = GetPlayListContents();
            ret = null;
            if (playList != null) {
                ret = playList.GetOrgFilePath();
            }
            return ret;
        }


        /// <summary>
        /// Same stream lookup as SetUploadUserData; with no stream, returns OK and leaves
        /// *ppUploadUserData untouched.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE GetUploadUserData(tagYOUTUBE_UPLOAD_INFO** ppUploadUserData) {
            // ストリームのみに対応
            CStreamContents stream = null;
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            stream = GetStreamContents();
            if (stream != null) {
                ret = stream.GetUploadUserData(ppUploadUserData);
            }
            return ret;
        }


        /// <summary>
        /// Asks only the stream, skipping any play list, unlike GetStreamFileRecorded. Returns OK
        /// in every case: the stream's result code is not passed on, and recordedDateTime is left
        /// as it was when no stream exists.
        /// </summary>
        public override enumERR_RESULT_CODE GetExactStreamFileRecorded(ref ValueType recordedDateTime) {
            CStreamContents stream;
            enumERR_RESULT_CODE ret;
            ValueType tmpRecordedDateTime = null;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            stream = GetStreamContents();
            if (stream != null) {
                stream.GetStreamFileRecorded(ref tmpRecordedDateTime);
                recordedDateTime = tmpRecordedDateTime;
            }
            return ret;
        }
        /// <summary>
        /// Prefers the play list's recorded time and falls back to the stream. The child's result
        /// code is discarded, so this returns OK even when neither child exists and
        /// recordedDateTime is unchanged.
        /// </summary>
        public override enumERR_RESULT_CODE GetStreamFileRecorded(ref ValueType recordedDateTime) {
            enumERR_RESULT_CODE ret;
            CPlayListContents playList = null;
            CStreamContents stream = null;
            ValueType tmpRecordedDateTime = null;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            playList = GetPlayListContents();
            stream = GetStreamContents();
            if(playList != null) {
                playList.GetStreamFileRecorded(ref tmpRecordedDateTime);
                recordedDateTime = tmpRecordedDateTime;
            } else if(stream != null) {
                stream.GetStreamFileRecorded(ref tmpRecordedDateTime);
                recordedDateTime = tmpRecordedDateTime;
            }
            return ret;
        }
        /// <summary>
        /// Same choice as GetStreamFileRecorded, play list first and then stream; fileSize is
        /// written only when one of them exists.
        /// </summary>
        public override enumERR_RESULT_CODE GetStreamFileSize(ref ValueType fileSize) {
            enumERR_RESULT_CODE ret;
            CPlayListContents playList = null;
            CStreamContents stream = null;
            ValueType tmpFileSize = null;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            playList = GetPlayListContents();
            stream = GetStreamContents();
            if(playList != null) {
                playList.GetStreamFileSize(ref tmpFileSize);
                fileSize = tmpFileSize;
            } else if(stream != null) {
                stream.GetStreamFileSize(ref tmpFileSize);
                fileSize = tmpFileSize;
            }
            return ret;
        }
        /// <summary>
        /// Writes to the play list when one is a direct child, otherwise to the stream, never to
        /// both; returns that child's result code, or OK if neither exists.
        /// </summary>
        public override enumERR_RESULT_CODE SetStreamFileInfo(ValueType recordedDateTime, long llDuration, ValueType fileSize) {
            enumERR_RESULT_CODE ret;
            CStreamContents stream;
            CPlayListContents playList = null;
            stream = null;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            playList = GetPlayListContents();
            stream = GetStreamContents();
            if(playList != null) {
                ret = playList.SetStreamFileInfo(recordedDateTime, llDuration, fileSize);
            } else if(stream != null) {

                ret = stream.SetStreamFileInfo(recordedDateTime, llDuration, fileSize);
            }
            return ret;
        }
        /// <summary>
        /// All three outputs are written together from a single child, play list first, so they
        /// never mix play-list and stream values; the child's result code is not returned.
        /// </summary>
        public override enumERR_RESULT_CODE GetStreamFileInfo(ref ValueType recordedDateTime, ref ValueType duration, ref ValueType fileSize) {
            CStreamContents stream;
            CPlayListContents playList = null;
            stream = null;
            ValueType tmpRecordedDateTime;
            ValueType tmpduration;
            ValueType tmpfileSize;
            tmpfileSize = null;
            tmpduration = null;
            tmpRecordedDateTime = null;
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            playList = GetPlayListContents();
            stream = GetStreamContents();
            if(playList != null) {
                playList.GetStreamFileInfo(ref tmpRecordedDateTime, ref tmpduration, ref tmpfileSize);
                recordedDateTime = tmpRecordedDateTime;
                duration = tmpduration;
                fileSize = tmpfileSize;
            } else if(stream != null) {
                stream.GetStreamFileInfo(ref tmpRecordedDateTime, ref tmpduration, ref tmpfileSize);
                recordedDateTime = tmpRecordedDateTime;
                duration = tmpduration;
                fileSize = tmpfileSize;
            }
            return ret;
        }

        /// <summary>
        /// Same target choice as SetStreamFileInfo, and the chosen child's result code is passed
        /// back.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE SetStreamFileExInfo(uint dwFileType, uint dwStrmType, _CI_VIDEO_INFO* pVideoInfo, _CI_AUDIO_INFO* pAudioInfo) {
            enumERR_RESULT_CODE ret;
            CStreamContents stream;
            CPlayListContents playList = null;
            stream = null;
            ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            playList = GetPlayListContents();
            stream = GetStreamContents();
            if(playList != null) {
                ret = playList.SetStreamFileExInfo(dwFileType, dwStrmType, pVideoInfo, pAudioInfo);
            } else if(stream != null) {
                ret = stream.SetStreamFileExInfo(dwFileType, dwStrmType, pVideoInfo, pAudioInfo);
            }
            return ret;
        }

        /// <summary>
        /// The stream's own facts: a play list cuts the clip's time but keeps its format. Left
        /// unchanged when there is no stream.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE GetStreamFileExInfo(uint* pdwFileType, uint* pdwStrmType, _CI_VIDEO_INFO** ppVideoInfo, _CI_AUDIO_INFO** ppAudioInfo) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            // Nested streams count too, since GetStreamContents descends; with none, the outputs
            // stay untouched and OK is returned.
            CStreamContents stream = GetStreamContents();
            if (stream != null) {
                ret = stream.GetStreamFileExInfo(pdwFileType, pdwStrmType, ppVideoInfo, ppAudioInfo);
            }
            return ret;
        }

        /// <summary>
        /// The whole clip's length, which the play list's scenes are cut from.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE GetStreamFileDuration(long* pdwDuration) {
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;
            // With no stream, *pdwDuration is not written and OK is returned.
            CStreamContents stream = GetStreamContents();
            if (stream != null) {
                ret = stream.GetStreamFileDuration(pdwDuration);
            }
            return ret;
        }

        /// <summary>
        /// Reports 1 when there is no direct play-list child, the same value a bare stream reports;
        /// the pointer must be writable.
        /// </summary>
        public override unsafe enumERR_RESULT_CODE GetMChapterNum(uint* pdwMChapterNum) {
            CPlayListContents playList = null;
            enumERR_RESULT_CODE ret = enumERR_RESULT_CODE.ERR_RESULT_OK;

            playList = GetPlayListContents();
            if(playList != null) {
                ret = playList.GetMChapterNum(pdwMChapterNum);
            } else {
                *pdwMChapterNum = 1;
            }
            return ret;
        }

        /// <summary>
        /// Prints nothing for the container itself, only each child in order, recursing through
        /// nested containers.
        /// </summary>
        public override void print() {

            foreach (CContentsComponent item in ChildList) {
                item.print();
            }
        }

        /// <summary>
        /// Runs the empty destructor hook and then base.Dispose in a finally; it does not free the
        /// native block or the children's data, which still needs a FreeUnmanagedMemory call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                try {
                    CContContents_Destructor();
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }
    }
}
