using System;
using System.Security.Cryptography;
using Util.RegistryAccess;

namespace Util.Registry
{
    /// <summary>
    /// The user's own settings, kept per Windows user below
    /// HKEY_CURRENT_USER\Software\Lorvolin\(application): the login of the video-sharing service
    /// under YouTube\Login (the password only encrypted) and the proxy settings under the
    /// application's common YouTube\Settings key.
    /// </summary>
    public class CUserData : CRegistryAccess
    {
        private const string ROOT_NAME = "HKEY_CURRENT_USER";
        private const string CATEGORY_NAME = "Software";
        private const string COMPANY_NAME = "Lorvolin";

        /// <summary>
        /// Key text of the password's encryption.
        /// </summary>
        private const string PASSWORD_KEY = "CNG.YouTubeUploader.Login";

        public CUserData(string strAppName)
        {
            SetRoot(ROOT_NAME);
            SetCategorySubKey(CATEGORY_NAME);
            SetCompanySubKey(COMPANY_NAME);
            SetSoftwareNameSubKey(strAppName);
            SetSoftwareNameSubKeyUsedYouTube(strAppName);
            SetSubKeys(new string[] { "YouTube", "Login" });
            SetCommonSeetingsSubKeys(new string[] { "YouTube", "Settings" });

            // The keys are made on the first start, so that the reads below find their defaults.
            CheckCurrentUserSubKey(new string[] { }, CATEGORY_NAME);
            CheckCurrentUserSubKey(new string[] { CATEGORY_NAME }, COMPANY_NAME);
            CheckCurrentUserSubKey(new string[] { CATEGORY_NAME, COMPANY_NAME }, strAppName);
            CheckCurrentUserSubKey(new string[] { CATEGORY_NAME, COMPANY_NAME, strAppName }, "YouTube");
            CheckCurrentUserSubKey(new string[] { CATEGORY_NAME, COMPANY_NAME, strAppName, "YouTube" }, "Login");
            CheckCurrentUserSubKey(new string[] { CATEGORY_NAME, COMPANY_NAME, strAppName, "YouTube" }, "Settings");
        }

        /// <summary>
        /// The stored user name and password; empty before the first save. A password that can
        /// no longer be decrypted reads as empty.
        /// </summary>
        public void GetLoginData(ref string strUserName, ref string strPassword)
        {
            string strEncrypted;

            strUserName = GetValue("UserName", "");
            strEncrypted = GetValue("Password", "");
            strPassword = "";
            if (string.Compare(strEncrypted, "") != 0)
            {
                try
                {
                    strPassword = Decrypt(strEncrypted, PASSWORD_KEY);
                }
                catch (CryptographicException)
                {
                }
                catch (FormatException)
                {
                }
            }
        }

        public void SetLoginData(string strUserName, string strPassword)
        {
            SetValue("UserName", strUserName);
            SetValue("Password", Encrypt(strPassword, PASSWORD_KEY));
        }

        /// <summary>
        /// Fills the proxy settings; values never saved keep the dialog's defaults.
        /// </summary>
        public void GetProxyDataFromApri(ref tabProxySettingData stProxyData)
        {
            tabProxySettingData stDefault = new tabProxySettingData();

            stProxyData.UseProxyServer = (GetValueFromApri("UseProxyServer", stDefault.UseProxyServer ? 1 : 0) != 0);
            stProxyData.UseIEProxySetting = (GetValueFromApri("UseIEProxySetting", stDefault.UseIEProxySetting ? 1 : 0) != 0);
            stProxyData.ServerAddress = GetValueFromApri("ServerAddress", stDefault.ServerAddress);
            stProxyData.Port = GetValueFromApri("Port", stDefault.Port);
        }

        public void SetProxyDataFromApri(tabProxySettingData stProxyData)
        {
            SetValueFromApri("UseProxyServer", stProxyData.UseProxyServer ? 1 : 0);
            SetValueFromApri("UseIEProxySetting", stProxyData.UseIEProxySetting ? 1 : 0);
            SetValueFromApri("ServerAddress", stProxyData.ServerAddress);
            SetValueFromApri("Port", stProxyData.Port);
        }
    }
}
