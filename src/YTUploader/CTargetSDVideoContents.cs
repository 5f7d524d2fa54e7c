using System;

using System.IO;
using movieep;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
    /// <summary>
    /// SDWbvideofH^bvufH[h
    /// </summary>
    public class CTargetSDVideoContents : CTargetContents
    {
        /**
         * RXgN^
         */
        public unsafe CTargetSDVideoContents(string AppFileName, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader, CContentInfoWriterWrapper* pContentInfoWriter, CContentsMediaBase ContentsMediaBase)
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
        /// <param name="fileInfo">t@C</param>
        /// <param name="recordDateTime">LtB[Lt@C^CN</param>
        /// <returns>true:ҏWo</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetRecordedDate"]/*'/>
        protected bool GetRecordedDate(FileInfo fileInfo, ref ValueType recordDateTime)
        {
            byte[] layTempData = null;  // 14oCg̍UӊwĂݏo p fB[^
            string idxFileName = null;
            string chgFullname = null;
            string extention = null;
            BinaryReader br = null;         // 14oCg̍UӊwĂݏo p binaryreader

            bool retVal = false;

            try
            {
                // Guards the Substring below, which would otherwise be called with a negative
                // start index on names shorter than four characters. Any throw in this method
                // falls through to the last-write-time fallback.
                if ((fileInfo.FullName.Length - 4) < 0 )
                {
                    throw new Exception("");
                }
                // Takes the last four characters, dot included, and upper-cases them so that
                // ".mod" and ".MOD" are both treated as the sidecar-bearing format.
                extention = fileInfo.FullName.Substring(fileInfo.FullName.Length - 4);
                extention = extention.ToUpper();

                // Only this extension has a sidecar index file to read. Every other extension is
                // sent to the fallback, so the method never reports failure.
                if (extention.CompareTo(".MOD") == 0)
                {
                    // The index file must sit beside the clip with the same base name and the
                    // extension swapped. For example, "C:\clip\MOV001.MOD" becomes
                    // "C:\clip\MOV001.MOI".
                    idxFileName = fileInfo.FullName.Substring(0, fileInfo.FullName.Length - 4) + ".MOI";

                    br = null;
                    if (File.Exists(idxFileName) == false)
                    {
                        throw new Exception("");
                    }
                    try
                    {
                        // Opened with FileMode.Open, so a file that vanished after the Exists
                        // check throws here and goes to the fallback rather than being created.
                        // Read access shared with others lets a read-only or open file be read.
                        br = new BinaryReader(File.Open((idxFileName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                        int idxLength = (int)br.BaseStream.Length;  // MOIt@Cɓ߂΂傢
                        ushort year = 0;
                        ushort msec = 0;
                        byte month = 0;
                        byte day = 0;
                        byte hour = 0;
                        byte min = 0;

                        // Bytes 6 through 13 are read below, so at least 14 bytes are required. A
                        // shorter file would throw IndexOutOfRangeException anyway, but this makes
                        // the rule explicit.
                        if (idxLength < 14)
                        {
                            throw new Exception();
                        }

                        // The whole file is read, although only the first 14 bytes are used.
                        layTempData = br.ReadBytes(idxLength);
                        // The year is a big-endian 16-bit value in bytes 6 and 7. For example,
                        // 0x07 0xDA gives 0x07DA, which is 2010.
                        year = (ushort)(((layTempData[6] << 8) & 0xff00) + ((layTempData[7] & 0xff)));
                        month = layTempData[8];
                        day = layTempData[9];
                        hour = layTempData[10];
                        min = layTempData[11];
                        // This is a big-endian 16-bit value holding seconds and milliseconds
                        // together. For example, 0x04D2 is 1234, which becomes 1 s and 234 ms.
                        msec = (ushort)(((layTempData[12] << 8) & 0xff00) + ((layTempData[13] & 0xff)));

                        // DateTime throws when any field is out of range, such as month 0, day 32,
                        // or a seconds value of 60 or more (any msec value of 60000 or above). The
                        // outer catch then uses the file time instead.
                        DateTime dtime = new DateTime(year, month, day, hour, min, (msec / 1000), (msec % 1000));
                        recordDateTime = dtime;
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    finally
                    {
                        // The reader is closed here on both the success and the throw paths,
                        // before the fallback touches the clip file.
                        if (br != null)
                        {
                            br.Close();
                        }
                    }
                }
                else
                {
                    throw new Exception();
                }
                retVal = true;
            }
            catch (Exception)
            {
                // This is the fallback for a missing or short index file, a non-MOD extension, or
                // an invalid date. It still returns true, so callers always receive a time.
                recordDateTime = CFileOperationUtil.GetFileLastWriteTime(fileInfo.FullName);
                retVal = true;
            }
            finally
            {
            }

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
            bool retVal = true;

            // Always true: this format is always re-encoded before upload.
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
        /// [Rei\z
        /// </summary>
        /// <param name="ContentsComponent">Rei</param>
        /// <param name="strBaseFilePath">܂Ň铮擾FileInfo</param>
        /// <returns>ꎞt@C</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="CreateContInfoInstanceForPreview"]/*'/>
        public override string CreateContInfoInstanceForPreview(CContentsComponent ContentsComponent, string strBaseFilePath)
        {
            // The same flag constant is passed for every format in these classes.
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
            // directory rather than next to the source.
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
        /// Mߡߡߡߡߡߡߡߡߡߡߡߡߡ߂]ԂB
        /// </summary>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetUploadFilePath"]/*'/>
        public override string GetUploadFileName(string strBaseFilePath)
        {
            string retVal = null;

            // An empty directory argument is passed here, unlike the .cont path, which is given
            // the temporary directory.
            retVal = CFileOperationUtil.CreateFilePath(strBaseFilePath, ".mpg", "");

            return retVal;
        }

        /// <summary>
        /// RR[hptXtp
        /// ~XVt@CdlCAuȂ
        /// </summary>
        /// <param name="strBaseFilePath">t@CpX</param>
        /// <returns>ꎞt@Cp</returns>
        /// <include file='Contents.doc' path='doc/CContents/member[@name="GetEncodeFileName"]/*'/>
        public override string GetEncodeFileName(string strBaseFilePath)
        {
            string retVal = null;

            // The encode output path is chosen entirely by the media base, so it is the same rule
            // for all four formats.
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
