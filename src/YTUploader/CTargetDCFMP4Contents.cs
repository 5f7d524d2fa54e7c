using System;
using System.IO;
using movieep;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
    /// <summary>
    /// DCFMp4ϊRe
    /// </summary>
    public class CTargetDCFMP4Contents : CTargetContents
    {
        /**
         * RXgN^
         */
        public unsafe CTargetDCFMP4Contents(string AppFileName, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader, CContentInfoWriterWrapper* pContentInfoWriter, CContentsMediaBase ContentsMediaBase)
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
        /// MbVҏWs\𔻒肷B
        ///i}CtiAuthorinǵ`j
        /// </summary>
        /// <param name="ContentsComponent">Rei</param>
        /// <returns>ҏW\tO</returns>
        public override bool IsPossibleToSceneEdit(CContentsComponent ContentsComponent)
        {
            // Scene editing is always refused for this format.
            bool retVal = false;

            // MbVҏW͍sȂ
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
            // AVGbNXނMbVqʕKvȌNTSCtOԂ̂
            // EChfoC
            bool retVal = IsNTSCTypeCommon(ContentsComponent);

            // The NTSC decision is shared with the other formats through the base helper.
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
            // AVGbNXނpB
            bool retVal = false;

            // Always false: unlike the other three formats, this one is uploaded without
            // re-encoding. Because of that, GetUploadFileName must match the file as it already
            // is.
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
            // Always succeeds; the component is built from the path alone, and the file is not
            // opened here.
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
        /// simple`look CV̍쐬Ɏgp
        /// </summary>
        /// <param name="ContentsComponent">Rei</param>
        /// <param name="strBaseFilePath">܂Ň铮擾FileInfo</param>
        /// <returns>ꎞt@C</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="CreateContInfoInstanceForPreview"]/*'/>
        public override string CreateContInfoInstanceForPreview(CContentsComponent ContentsComponent, string strBaseFilePath)
        {
            // The same flag constant as the other formats, so preview info is built identically.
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
            // This is filled by the media base. The .cont file is placed in that temporary
            // directory.
            string strTmpDirectoryName = null;
            string retVal = null;

            // fBNg擾
            // bvm[hňqʐ^ނ͔VdKv
            // m₢킹K v
            m_ContentsMediaBase.GetTmpDirectoryName(ref strTmpDirectoryName);

            // fBNgȂ΍쐬
            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".cont", strTmpDirectoryName);

            return retVal;
        }

        /// <summary>
        /// RR[hI@߂]ԂB
        /// </summary>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetUploadFilePath"]/*'/>
        public override string GetUploadFileName(string strBaseFilePath)
        {
            string retVal = null;

            // Yields the upload name with a ".mp4" extension. No directory is given, unlike the
            // .cont path.
            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".mp4", "");

            return retVal;
        }

        /// <summary>
        /// RR[hptXtp
        /// ~XVt@CdlCAuȂ
        /// </summary>
        /// <param name="strBaseFilePath">t@CpX</param>
        /// <returns>ꎞt@C</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetEncodeFileName"]/*'/>
        public override string GetEncodeFileName(string strBaseFilePath)
        {
            string retVal = null;

            // The encode path is still provided even though IsNeededEncode returns false here,
            // because it is delegated to the media base.
            retVal = m_ContentsMediaBase.GetTmpEncodePathName(strBaseFilePath);

            return retVal;
        }

        /// <summary>
        /// Whether the clip may be uploaded.
        /// </summary>
        public override unsafe bool IsPossibleToUpload(FileInfo fileInfo, CStreamInfoReaderWrapper* pStreamInfoReader)
        {
            // Always true, as for the other camera formats; the stream reader is not consulted.
            bool retVal = true;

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

            // This format keeps no recording time beside the clip, so the last write time is used.
            recordDateTime = CFileOperationUtil.GetFileLastWriteTime(fileInfo.FullName);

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
