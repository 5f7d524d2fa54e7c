/*
 * Selects a thumbnail reader from the file type of a component's thumbnail file and passes
 * thumbnail extraction to it. The base instance holds the application path and two native reader
 * wrapper pointers. Every reader it creates receives those same three values, so the native
 * readers are shared rather than created again. A caller asks the base GetThumbnailData, which
 * builds the matching reader through GetInstance and forwards the request to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
public partial class CThumbnailReader: IDisposable
{

        protected string m_AppFileName;
        protected unsafe CStreamInfoReaderWrapper* m_pStreamInfoReader;
        protected unsafe CContentInfoReaderWrapper* m_pContentInfoReader;

        /// <summary>
        /// Both pointers are set to null before CreateWrapperClassInstanse runs, so they start in a
        /// known state.
        /// </summary>
        public unsafe CThumbnailReader(string strExeFilePath)
        {
                m_AppFileName = strExeFilePath;
                m_pStreamInfoReader = null;
                m_pContentInfoReader = null;

                CreateWrapperClassInstanse();

        }
        /// <summary>
        /// Takes the pointers as given; GetInstance uses this form to pass its own pointers on to
        /// each reader it creates.
        /// </summary>
        public unsafe CThumbnailReader(string strExeFilePath, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader)
        {
                m_AppFileName = strExeFilePath;
                m_pStreamInfoReader = pStreamInfoReader;
                m_pContentInfoReader = pContentInfoReader;
        }

        private void ReleaseManagedResources()
        {
        }

        public unsafe CThumbnailReader GetInstance(CContentsComponent ContentsComponent)
        {

            CThumbnailReader ThumbnailReader;
            string strThumbnailFilePath = null;
            // The TMB starting value is always replaced by the detected type.
            tagFileContentsType eFileContentsType = tagFileContentsType.TMB;

            strThumbnailFilePath = ContentsComponent.GetThumbnailFilePath();

			eFileContentsType = CFileOperationUtil.GetFileContentType(strThumbnailFilePath);

            // MPG, M2TS, LIST, MP4, MOV and HPL map to the MPEG reader, and MOD and JPG map to the
            // JPEG reader; any other type yields null.
            switch (eFileContentsType) {

			default:
				ThumbnailReader = null;
				break;
			case tagFileContentsType.MPG:
			case tagFileContentsType.M2TS:
                case tagFileContentsType.LIST:
            case tagFileContentsType.MP4:
            case tagFileContentsType.MOV:
            case tagFileContentsType.HPL:
                    ThumbnailReader = new CMpegThumbnailReader(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader);
				break;
			case tagFileContentsType.MOD:
			case tagFileContentsType.JPG:
                    ThumbnailReader = new CJpegThumbnailReader(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader);
				break;

			}
			return ThumbnailReader;
        }

        public virtual bool GetThumbnailData(CContentsComponent ContentsComponent, ValueType ThumbnailSize, ref Image thumbnailData)
        {
            CThumbnailReader ThumbnailReader = null;

			ThumbnailReader = GetInstance(ContentsComponent);
			// A false result with thumbnailData unchanged means no reader exists for the
			// thumbnail's file type.
			if (ThumbnailReader == null) return false;
            return ThumbnailReader.GetThumbnailData(ContentsComponent, ThumbnailSize, ref thumbnailData);
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // マネージドリソースの解放処理
                ReleaseManagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
  
        #endregion
}
}
