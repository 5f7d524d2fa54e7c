/*
 * Provides a base for controllers that run an external executable against a contents component,
 * storing the executable path and the contents for subclasses to use. Each hook succeeds by
 * default except Init, which fails when the executable file is absent.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace YTUploader
{
public abstract class CExtAppExcuteCtrl : IDisposable
{
        protected String m_strExeFilePath;
        protected CContentsComponent m_CompositeContents;

        /// <summary>
        /// Because this constructor is private, subclasses cannot skip the path and contents
        /// arguments.
        /// </summary>
        private CExtAppExcuteCtrl()
        {
        }

        public CExtAppExcuteCtrl(string strExeFilePath, CContentsComponent CompositeContents)
        {
                this.m_strExeFilePath = strExeFilePath;

                this.m_CompositeContents = CompositeContents;

        }

        private void ReleaseManagedResources()
        {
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

        public virtual bool DoWork(Form mainForm)
        {
            return true;
        }

        public virtual bool SetParam(Object param)
        {
            return true;
        }

        /// <summary>
        /// Returns false when m_strExeFilePath names no existing file, including a null or empty
        /// path, since File.Exists returns false for those.
        /// </summary>
        public virtual bool Init()
        {
             //実行ファイルが存在しなかったら。。終了。
             if(!File.Exists(m_strExeFilePath)){
                return false;
             }

             return true;
        }

        public virtual bool FinalizeUpdate()
        {
            return true;
        }

}
}
