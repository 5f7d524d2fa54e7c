using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Util.Registry;

namespace YTUploader
{
    /// <summary>
    /// Client of the video-sharing service: categories, login check and the upload of one clip.
    /// The service's address is the ServiceURL setting below the application's YouTube\Settings
    /// key; login and upload carry the account as HTTP basic authorization.
    /// </summary>
    public class CYouTubeAccessCtrlUtil : IDisposable
    {
        /// <summary>
        /// How long a request waits for the service, in milliseconds.
        /// </summary>
        private const int TIMEOUT_MSEC = 30000;

        /// <summary>
        /// How often the upload asks whether its file may be sent yet, in milliseconds.
        /// </summary>
        private const int WAIT_UPLOAD_MSEC = 200;

        private const int SEND_BLOCK_SIZE = 65536;

        protected EventToMainSource m_EventSource;
        protected CUserData m_UserData;
        protected string m_strLangName;

        private string m_strServiceURL;
        private IWebProxy m_Proxy;
        private bool m_bNetworkError;

        /// <summary>
        /// The service's names of the categories last fetched, in the order of their labels.
        /// </summary>
        private string[] m_arCategoryTerm;

        public CYouTubeAccessCtrlUtil(EventToMainSource EventSource, CUserData UserData, string strLangName)
        {
            m_EventSource = EventSource;
            m_UserData = UserData;
            m_strLangName = strLangName;

            m_strServiceURL = "";
            new RegistryUtil(Registry.LocalMachine).GetString(@"YouTube\Settings", "ServiceURL", ref m_strServiceURL);
            m_Proxy = WebRequest.DefaultWebProxy;
            m_bNetworkError = false;
            m_arCategoryTerm = new string[] { };
        }

        /// <summary>
        /// Takes the stored proxy settings for the requests that follow: none, the system's, or
        /// the given server.
        /// </summary>
        public enumERR_RESULT_CODE SetProxyInfo(Form ownerForm)
        {
            tabProxySettingData stProxyData = new tabProxySettingData();

            m_UserData.GetProxyDataFromApri(ref stProxyData);
            if (stProxyData.UseProxyServer == false)
            {
                m_Proxy = null;
            }
            else if (stProxyData.UseIEProxySetting == true)
            {
                m_Proxy = WebRequest.GetSystemWebProxy();
            }
            else
            {
                m_Proxy = new WebProxy(stProxyData.ServerAddress, Convert.ToInt32(stProxyData.Port));
            }
            return enumERR_RESULT_CODE.ERR_RESULT_OK;
        }

        /// <summary>
        /// The category labels in the client's language; null when the service gives none.
        /// </summary>
        public void GetCategory(ref string[] arCategory)
        {
            string[] arLine;

            arCategory = null;
            try
            {
                HttpWebRequest request = CreateRequest("categories?hl=" + Uri.EscapeDataString(m_strLangName), "GET");
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    arLine = reader.ReadToEnd().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
                m_bNetworkError = false;
            }
            catch (WebException ex)
            {
                GetErrorCode(ex);
                return;
            }

            // Each line is "TERM<TAB>LABEL": the term is what an upload names.
            m_arCategoryTerm = new string[arLine.Length];
            arCategory = new string[arLine.Length];
            for (int nIndex = 0; nIndex < arLine.Length; nIndex++)
            {
                string[] arField = arLine[nIndex].Split('\t');
                m_arCategoryTerm[nIndex] = arField[0];
                arCategory[nIndex] = arField[arField.Length - 1];
            }
        }

        /// <summary>
        /// (uint)ERR_RESULT_SUCCESS when the service knows the account, else ERR_RESULT_ERROR_LOGIN,
        /// ERR_RESULT_ERROR_TIMEOUT or ERR_RESULT_ERROR.
        /// </summary>
        public uint CheckYoutubeLogin(string strUserName, string strPassword)
        {
            enumERR_RESULT_CODE eRet = enumERR_RESULT_CODE.ERR_RESULT_SUCCESS;

            try
            {
                HttpWebRequest request = CreateRequest("login", "GET");
                SetAccount(request, strUserName, strPassword);
                request.GetResponse().Close();
                m_bNetworkError = false;
            }
            catch (WebException ex)
            {
                eRet = GetErrorCode(ex);
            }
            return (uint)eRet;
        }

        /// <summary>
        /// Whether the last attempt to reach the service failed for the network.
        /// </summary>
        public bool GetNetworkError()
        {
            return m_bNetworkError;
        }

        /// <summary>
        /// Sends the file at the clip's upload path with its upload data, once the file may be
        /// sent. Raises -1 while connecting, 0 to 99 while the bytes go out and 100 when the
        /// service has stored them; a failure raises 0 with its code instead.
        /// </summary>
        public unsafe enumERR_RESULT_CODE UploadContents(BackgroundWorker backgroundWorker, CContentsComponent ContentsComponent)
        {
            enumERR_RESULT_CODE eRet = enumERR_RESULT_CODE.ERR_RESULT_SUCCESS;
            tagYOUTUBE_UPLOAD_INFO* pUploadInfo = null;

            // A file still being encoded is waited for.
            while (m_EventSource.DoIsPossibleToUpload(ContentsComponent.GetUploadFilePath()) == false)
            {
                if (backgroundWorker.CancellationPending == true)
                {
                    return enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL;
                }
                Thread.Sleep(WAIT_UPLOAD_MSEC);
            }

            m_EventSource.DoSetCurrentUploadFileInfo(ContentsComponent);
            m_EventSource.DoUploadStatusChanged(-1, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);

            ContentsComponent.GetUploadUserData(&pUploadInfo);
            string strFilePath = new string(pUploadInfo->uploadFilePath);
            string strCategory = "";
            if (pUploadInfo->nCategoryIndex >= 0 && pUploadInfo->nCategoryIndex < m_arCategoryTerm.Length)
            {
                strCategory = m_arCategoryTerm[pUploadInfo->nCategoryIndex];
            }
            string[] arTag = new string(pUploadInfo->keyword).Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);

            // The first line holds the upload data, URL-encoded; the file follows.
            byte[] arHeader = Encoding.UTF8.GetBytes(
                "file=" + Uri.EscapeDataString(Path.GetFileName(strFilePath)) +
                "&title=" + Uri.EscapeDataString(new string(pUploadInfo->titleName)) +
                "&description=" + Uri.EscapeDataString(new string(pUploadInfo->description)) +
                "&tags=" + Uri.EscapeDataString(string.Join(",", arTag)) +
                "&category=" + Uri.EscapeDataString(strCategory) +
                "&private=" + ((pUploadInfo->bPrivate != 0) ? "1" : "0") + "\n");
            try
            {
                using (FileStream fileStream = File.OpenRead(strFilePath))
                {
                    HttpWebRequest request = CreateRequest("upload", "POST");
                    SetAccount(request, new string(pUploadInfo->userName), new string(pUploadInfo->password));
                    request.AllowWriteStreamBuffering = false;
                    request.ContentLength = arHeader.Length + fileStream.Length;

                    eRet = SendFile(backgroundWorker, request, arHeader, fileStream);
                    if (eRet == enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
                    {
                        request.GetResponse().Close();
                        m_bNetworkError = false;
                    }
                }
            }
            catch (WebException ex)
            {
                eRet = GetErrorCode(ex);
            }
            catch (IOException)
            {
                eRet = enumERR_RESULT_CODE.ERR_RESULT_ERROR;
            }
            catch (UnauthorizedAccessException)
            {
                eRet = enumERR_RESULT_CODE.ERR_RESULT_ERROR;
            }

            if (eRet == enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
            {
                m_EventSource.DoUploadStatusChanged(100, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);
            }
            else
            {
                m_EventSource.DoUploadStatusChanged(0, eRet);
            }
            return eRet;
        }

        /// <summary>
        /// Writes the header and the file to the request, raising the percent sent. A cancel of the
        /// worker aborts the request, so that the service keeps nothing.
        /// </summary>
        private enumERR_RESULT_CODE SendFile(BackgroundWorker backgroundWorker, HttpWebRequest request, byte[] arHeader, FileStream fileStream)
        {
            byte[] arBuffer = new byte[SEND_BLOCK_SIZE];
            long nSent = 0;
            int nRead;
            int nPercent = 0;

            Stream requestStream = request.GetRequestStream();
            requestStream.Write(arHeader, 0, arHeader.Length);
            m_EventSource.DoUploadStatusChanged(0, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);
            while ((nRead = fileStream.Read(arBuffer, 0, arBuffer.Length)) > 0)
            {
                if (backgroundWorker.CancellationPending == true)
                {
                    request.Abort();
                    return enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL;
                }
                requestStream.Write(arBuffer, 0, nRead);
                nSent += nRead;

                // 100 is raised only once the service has stored the file.
                if ((int)(nSent * 99 / fileStream.Length) > nPercent)
                {
                    nPercent = (int)(nSent * 99 / fileStream.Length);
                    m_EventSource.DoUploadStatusChanged(nPercent, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);
                }
            }
            requestStream.Close();
            return enumERR_RESULT_CODE.ERR_RESULT_SUCCESS;
        }

        private HttpWebRequest CreateRequest(string strPath, string strMethod)
        {
            Uri serviceUri;

            // Without the address setting the service cannot be reached.
            if (Uri.TryCreate(m_strServiceURL, UriKind.Absolute, out serviceUri) == false)
            {
                throw new WebException(m_strServiceURL, WebExceptionStatus.NameResolutionFailure);
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(serviceUri, strPath));
            request.Method = strMethod;
            request.Proxy = m_Proxy;
            request.Timeout = TIMEOUT_MSEC;
            request.ReadWriteTimeout = TIMEOUT_MSEC;
            request.ServicePoint.Expect100Continue = false;
            return request;
        }

        private void SetAccount(HttpWebRequest request, string strUserName, string strPassword)
        {
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(strUserName + ":" + strPassword));
        }

        /// <summary>
        /// The result code of a failed request. Any answer of the service, a refusal too, shows
        /// that the network works.
        /// </summary>
        private enumERR_RESULT_CODE GetErrorCode(WebException ex)
        {
            enumERR_RESULT_CODE eRet = enumERR_RESULT_CODE.ERR_RESULT_ERROR;
            HttpWebResponse response = ex.Response as HttpWebResponse;

            m_bNetworkError = (response == null);
            if (response != null)
            {
                if (response.StatusCode == HttpStatusCode.Forbidden)
                {
                    eRet = enumERR_RESULT_CODE.ERR_RESULT_ERROR_LOGIN;
                }
                response.Close();
            }
            else if (ex.Status == WebExceptionStatus.Timeout)
            {
                eRet = enumERR_RESULT_CODE.ERR_RESULT_ERROR_TIMEOUT;
            }
            return eRet;
        }

        protected virtual void Dispose(bool disposing)
        {
            m_Proxy = null;
            m_arCategoryTerm = new string[] { };
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
