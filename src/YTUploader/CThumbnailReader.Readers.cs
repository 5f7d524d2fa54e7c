using System;
using System.Drawing;
using System.IO;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace YTUploader
{
public partial class CThumbnailReader
{
        /// <summary>
        /// Creates the wrappers this reader and the readers it hands out use.
        /// </summary>
        protected unsafe void CreateWrapperClassInstanse()
        {
                m_pStreamInfoReader = CStreamInfoReaderWrapper.Create();
                m_pContentInfoReader = CContentInfoReaderWrapper.Create();
        }

        public unsafe void DestroyWrapperClassInstanse()
        {
                CStreamInfoReaderWrapper.Destroy(m_pStreamInfoReader);
                m_pStreamInfoReader = null;
                CContentInfoReaderWrapper.Destroy(m_pContentInfoReader);
                m_pContentInfoReader = null;
        }
}

/// <summary>
/// Thumbnail of a video clip: one frame, taken a second into the clip (or at its middle when it
/// is shorter than two seconds), scaled to the thumbnail size.
/// </summary>
public class CMpegThumbnailReader : CThumbnailReader
{
        public unsafe CMpegThumbnailReader(string strExeFilePath, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader)
            : base(strExeFilePath, pStreamInfoReader, pContentInfoReader)
        {
        }

        public override unsafe bool GetThumbnailData(CContentsComponent ContentsComponent, ValueType ThumbnailSize, ref Image thumbnailData)
        {
            Size size = (Size)ThumbnailSize;
            long llDuration = 0;
            long llPosition = TimeSpan.TicksPerSecond;
            Image image = null;

            ContentsComponent.GetStreamFileDuration(&llDuration);
            if (llDuration < 2 * TimeSpan.TicksPerSecond)
            {
                llPosition = llDuration / 2;
            }
            image = m_pStreamInfoReader->GetFrameImage(ContentsComponent.GetThumbnailFilePath(), llPosition, size.Width, size.Height);
            if (image == null)
            {
                return false;
            }
            thumbnailData = image;
            return true;
        }
}

/// <summary>
/// Thumbnail of a still picture, or of an SD video clip, whose first frame is used.
/// </summary>
public class CJpegThumbnailReader : CThumbnailReader
{
        public unsafe CJpegThumbnailReader(string strExeFilePath, CStreamInfoReaderWrapper* pStreamInfoReader, CContentInfoReaderWrapper* pContentInfoReader)
            : base(strExeFilePath, pStreamInfoReader, pContentInfoReader)
        {
        }

        public override unsafe bool GetThumbnailData(CContentsComponent ContentsComponent, ValueType ThumbnailSize, ref Image thumbnailData)
        {
            Size size = (Size)ThumbnailSize;
            string strPath = ContentsComponent.GetThumbnailFilePath();
            Image image = null;

            if (CFileOperationUtil.GetFileContentType(strPath) == tagFileContentsType.JPG)
            {
                // Read through a stream, so a path written with backslashes is mapped like the
                // program's other file accesses.
                using (FileStream stream = new FileStream(strPath, FileMode.Open, FileAccess.Read))
                using (Image imageFile = Image.FromStream(stream))
                {
                    image = new Bitmap(imageFile, size);
                }
            }
            else
            {
                image = m_pStreamInfoReader->GetFrameImage(strPath, 0, size.Width, size.Height);
            }
            if (image == null)
            {
                return false;
            }
            thumbnailData = image;
            return true;
        }
}
}
