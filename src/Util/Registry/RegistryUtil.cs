using System;
using Microsoft.Win32;

namespace Util.Registry
{
    /// <summary>
    /// Reads the installer's settings. The shared CNG settings key names the application's own
    /// key (its "root"), and the other values are read below that root.
    /// </summary>
    public class RegistryUtil
    {
        /// <summary>
        /// CNG共通の設定格納場所
        /// </summary>
        public const string COMMON_SETTINGS_KEY = @"SOFTWARE\Lorvolin\CNG";

        /// <summary>
        /// アプリケーションのレジストリパスを格納した値の名前
        /// </summary>
        public const string APP_ROOT_VALUE_NAME = "AppRootRegistryPath";

        private RegistryKey m_RootKey;

        public RegistryUtil(RegistryKey rootKey)
        {
            m_RootKey = rootKey;
        }

        /// <summary>
        /// The application's registry path below the root key, such as
        /// "SOFTWARE\Lorvolin\CNG\YTUploader". Throws when the installer's settings are missing.
        /// </summary>
        public string GetAppRootRegistryPath()
        {
            using (RegistryKey key = m_RootKey.OpenSubKey(COMMON_SETTINGS_KEY))
            {
                object value = (key != null) ? key.GetValue(APP_ROOT_VALUE_NAME) : null;
                if (value == null)
                {
                    throw new InvalidOperationException(string.Format(@"{0}\{1}\{2} is not set", m_RootKey.Name, COMMON_SETTINGS_KEY, APP_ROOT_VALUE_NAME));
                }
                return value.ToString();
            }
        }

        /// <summary>
        /// Reads a DWORD below the application's path; false when the key or value is missing or
        /// not a number.
        /// </summary>
        public bool GetUInt32(string strSubPath, string strName, ref uint uiValue)
        {
            object value = GetAppValue(strSubPath, strName);
            if (value is int)
            {
                uiValue = unchecked((uint)(int)value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a string below the application's path; false when the key or value is missing.
        /// </summary>
        public bool GetString(string strSubPath, string strName, ref string strValue)
        {
            object value = GetAppValue(strSubPath, strName);
            if (value is string)
            {
                strValue = (string)value;
                return true;
            }
            return false;
        }

        private object GetAppValue(string strSubPath, string strName)
        {
            string strPath;
            try
            {
                strPath = GetAppRootRegistryPath() + @"\" + strSubPath;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            using (RegistryKey key = m_RootKey.OpenSubKey(strPath))
            {
                return (key != null) ? key.GetValue(strName) : null;
            }
        }
    }
}
