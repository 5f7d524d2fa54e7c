using System;
using System.ComponentModel;
using System.Windows.Forms;
using Util.Registry;

namespace YTUploader
{
    /// <summary>
    /// Client of the video-sharing service: categories, login check and the upload of one clip.
    /// </summary>
    public class CYouTubeAccessCtrlUtil : IDisposable
    {
        protected EventToMainSource m_EventSource;
        protected CUserData m_UserData;
        protected string m_strLangName;

        public CYouTubeAccessCtrlUtil(EventToMainSource EventSource, CUserData UserData, string strLangName)
        {
            m_EventSource = EventSource;
            m_UserData = UserData;
            m_strLangName = strLangName;
        }

        public enumERR_RESULT_CODE SetProxyInfo(Form ownerForm)
        {
            throw new NotImplementedException("issue 5");
        }

        public void GetCategory(ref string[] arCategory)
        {
            throw new NotImplementedException("issue 5");
        }

        public uint CheckYoutubeLogin(string strUserName, string strPassword)
        {
            throw new NotImplementedException("issue 5");
        }

        public bool GetNetworkError()
        {
            throw new NotImplementedException("issue 5");
        }

        public enumERR_RESULT_CODE UploadContents(BackgroundWorker backgroundWorker, CContentsComponent ContentsComponent)
        {
            throw new NotImplementedException("issue 5");
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
