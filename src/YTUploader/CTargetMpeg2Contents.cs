using System;

using System.IO;
using movieep;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
    /// <summary>
    /// CI»ļóɊאȂpd^Contents
    /// </summary>
    public class CTargetMpeg2Contents : CTargetContents
    {
        /**
         * RXgN^
         */
        public unsafe CTargetMpeg2Contents(string AppFileName, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader, CContentInfoWriterWrapper* pContentInfoWriter, CContentsMediaBase ContentsMediaBase)
            : base(AppFileName, pStreamInfoReader, pContentInfoReader, pContentInfoWriter, ContentsMediaBase)
        {
        }

        /// <summary>
        /// fXgN^
        /// </summary>
        private void ExitInstance()
        {
        }

        /// <summary>
        /// LtB[Lt@C^CNX^gsifHhfoi[tՁj
        /// </summary>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetRecordedDate"]/*'/>
        protected bool GetRecordedDate(FileInfo fileInfo, ref ValueType recordDateTime)
        {
            // There is no embedded timestamp for this format; the last write time is always used
            // and true is always returned.
            bool retVal = false;

            // This reflects when the file was last written, which may differ from the recording
            // time if the file was copied or edited.
            recordDateTime = CFileOperationUtil.GetFileLastWriteTime(fileInfo.FullName);
            retVal = true;

            return retVal;
        }

        /// <summary>
        /// MbVҏWs\𔻒肷B
        ///i}CtiAuthorinǵ`j
        /// </summary>
        /// <param name="ContentsComponent">Rei</param>
        /// <returns>ҏW\tO</returns>
        public override bool IsPossibleToSceneEdit(CContentsComponent ContentsComponent)
        {
            //[R8357]UPLOADTOOL̃uOCosBOXɗa悤ɂ
            // MPEG2̏ꍇ́AҏW
            bool retVal = true;

            // Unlike the SD and MP4 formats, scene editing is always allowed here.
            return retVal;
        }

        /// <summary>
        /// MbVNTSC^Cvdۂ𔻒肷B
        ///i}CtiAuthorinǵ`j
        /// </summary>
        /// <param name="ContentsComponent">Rei</param>
        /// <returns>NTSĆ^Cv\tO</returns>
        public override bool IsNTSCType(CContentsComponent ContentsComponent)
        {
            bool retVal = IsNTSCTypeCommon(ContentsComponent);

            return retVal;
        }

        /// <summary>
        /// MbVXRR[hKv𔻒肷B
        ///iX^frW^sgpj
        /// </summary>
        /// <param name="fileInfo">t@C</param>
        /// <returns>ȏ펞widv炱̊֐ĂяoȂڂ̃pbgRooing</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="IsNeededEncode"]/*'/>
        public override bool IsNeededEncode(FileInfo fileInfo)
        {
            // Always true: this format is always re-encoded before upload.
            bool retVal = true;

            return retVal;
        }

        /// <summary>
        /// MbVYouTubeGRǂ΂Ȃ𔻒肷B
        ///iCI»̂ݏXRʍڕɊ׈sȂԏɂĂݍΉBjYou Tube𐧊EĂ͈̂̂݁B
        /// </summary>
        /// <param name="fileInfo">t@C</param>
        /// <param name="pStreamInfoReader">XgƸ׳ݏ</param>
        /// <returns>Rei擾s\tO</returns>
        public override unsafe bool IsPossibleToUpload(FileInfo fileInfo, CStreamInfoReaderWrapper* pStreamInfoReader)
        {
            // Always true; the stream reader is not consulted, so no clip of this format is
            // rejected here.
            bool retVal = true;

            // CI»ꎞ݂ĿĂ͂ǂȂ̂ő^ŕԂ̂݁B
 
            return retVal;
        }

        /// <summary>
        /// R擾
        /// </summary>
        /// <param name="fileInfo">t@C</param>
        /// <param name="ContentsComponent">Rei</param>
        /// <returns>true:Re̐EgRooiH[hĂ邩ۂFU.CtH[h</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetContentsComponent"]/*'/>
        public override bool GetContentsComponent(FileInfo fileInfo, ref CContentsComponent ContentsComponent)
        {
            // AVGbNXނpB
            ContentsComponent = new CStreamContents(fileInfo.FullName);
            // Always succeeds; the component is built from the path alone.
            bool retVal = true;

            return retVal;
        }

        /// <summary>
        /// eMꎞt@CĨRei\z
        /// </summary>
        /// <param name="ContentsComponent">Rei</param>
        /// <param name="bCreateForPreviewFlag">VülOɗpJ[hflagt</param>
        /// <param name="bSaveFlag">trueȏArebhCwdkṽJܑΉBfalsečůwl</param>
        /// <returns>Ȑ\z</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="CreateContInfoInstance"]/*'/>
        public override unsafe CContentInfoBaseWrapper* CreateContInfoInstance(CContentsComponent ContentsComponent, bool bCreateForPreviewFlag, bool bSaveFlag)
        {
            CContentInfoBaseWrapper* retVal = CreateContInfoInstanceCommon(ContentsComponent, bCreateForPreviewFlag, bSaveFlag);

            return retVal;
        }

        /// <summary>
        /// [Rei\z
        /// </summary>
        /// <param name="ContentsComponent">Rei</param>
        /// <param name="strBaseFilePath">܂Ň铮擾FileInfo</param>
        /// <returns>ꎞt@C</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="CreateContInfoInstanceForPreview"]/*'/>
        public override string CreateContInfoInstanceForPreview(CContentsComponent ContentsComponent, string strBaseFilePath)
        {
            // The same flag constant as the other formats.
            string retVal = CreateContInfoInstanceForPreviewCommon(ContentsComponent, strBaseFilePath, 0xE1000001u);

            return retVal;
        }

        /// <summary>
        /// RtpXt@CpXԂ
        /// </summary>
        /// <param name="strBaseFilePath">t@CpX</param>
        /// <returns>RtpXt@Cp</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetContFileName"]/*'/>
        public override string GetContFileName(string strBaseFilePath)
        {
            // This is filled by the media base and passed as the folder for the .cont file.
            string strTmpDirectoryName = null;
            string retVal = null;

            // fBNg擾
            // bvm[hňqʐ^ނ͔VdKv
            // m₢킹K v
            m_ContentsMediaBase.GetTmpDirectoryName(ref strTmpDirectoryName);

            // fBNgȂ΍쐬
            retVal = CFileOperationUtil.GetEncodeTmpFolderName(strBaseFilePath, ".cont", strTmpDirectoryName);

            return retVal;
        }

        /// <summary>
        /// RR[hI@߂]ԂB
        /// </summary>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetUploadFilePath"]/*'/>
        public override string GetUploadFileName(string strBaseFilePath)
        {
            string retVal = null;

            // Yields the upload name with a ".mpg" extension, the same as the SD format.
            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".mpg", "");

            return retVal;
        }

        /// <summary>
        /// RR[hptXtp
        /// @MPEG2̏ꍇA~Xt@CdlCAuȂ
        /// </summary>
        /// <param name="strBaseFilePath">t@CpX</param>
        /// <returns>ꎞt@Cp</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetEncodeFileName"]/*'/>
        public override string GetEncodeFileName(string strBaseFilePath)
        {
            string retVal = null;

            // The encode output path comes from the media base.
            retVal = m_ContentsMediaBase.GetTmpEncodePathName(strBaseFilePath);

            return retVal;
        }

        /// <summary>
        /// Fills the clip's recorded date, duration, size, stream facts and encode and upload
        /// flags into the component.
        /// </summary>
        public override bool GetFileBaseInfo(CContentsComponent ContentsComponent)
        {
            FileInfo fileInfo = new FileInfo(ContentsComponent.GetOrgFilePath());
            ValueType recordDateTime = null;

            // The recorded date comes from this format's own helper.
            GetRecordedDate(fileInfo, ref recordDateTime);

            return GetFileBaseInfoCommon(ContentsComponent, fileInfo, recordDateTime);
        }

        /// <summary>
        /// 𕪗Jui
        /// </summary>
        /// <param name="disposing">fXgN^Ăяoꍇtrue</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose runs the local cleanup. The finalizer path goes straight to
            // the base.
            if (disposing)
            {
                try
                {
                    ExitInstance();
                }
                finally
                {
                    // Placed in finally so the base always releases its resources, even if
                    // ExitInstance throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
