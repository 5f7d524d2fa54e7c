using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace Util.Resource
{
    /// <summary>
    /// The program's texts and pictures. The texts come through StringResource from the strings
    /// data file beside the executable; the pictures are blank placeholders.
    /// </summary>
    public class CResourceReader : IDisposable
    {
        /// <summary>
        /// 文字列データファイル（実行ファイルからの相対パス）
        /// </summary>
        public const string STRING_RESOURCE_FILE = @"MSResource\MSTextResource.txt";

        private StringResource m_StringResource;

        public CResourceReader()
        {
            string strPath = Path.Combine(Path.GetDirectoryName(typeof(CResourceReader).Assembly.Location), STRING_RESOURCE_FILE);

            m_StringResource = new StringResource();
            if (m_StringResource.Open(strPath) != 0)
            {
                throw new FileNotFoundException("string resource not found", strPath);
            }
        }

        /// <summary>
        /// The text of an id such as "STRING_LABEL_USERDATA_TITLE_ID"; null for an unknown id.
        /// </summary>
        public string GetResourceString(string strKeyName)
        {
            return m_StringResource.GetString(strKeyName);
        }

        /// <summary>
        /// The language the texts are written in, as a culture name such as "en-US".
        /// </summary>
        public string GetLangName()
        {
            return m_StringResource.GetString("IDS_LANG_NAME");
        }

        /// <summary>
        /// Shown in a thumbnail slot while its clip is read.
        /// </summary>
        public Image GetSearchImage()
        {
            return CreateBlankImage(SystemColors.Control);
        }

        /// <summary>
        /// Shown in a thumbnail slot when no picture of the clip can be made.
        /// </summary>
        public Image GetFailThumbnailImage()
        {
            return CreateBlankImage(Color.Black);
        }

        public Icon GetAppIcon()
        {
            using (Bitmap bitmap = new Bitmap(32, 32))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        private static Image CreateBlankImage(Color color)
        {
            Bitmap bitmap = new Bitmap(120, 90);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && m_StringResource != null)
            {
                m_StringResource.Dispose();
                m_StringResource = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
