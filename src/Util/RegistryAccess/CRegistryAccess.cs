/*
 * Builds registry key paths from a root, a category, a company and a software segment plus an
 * optional list of further subkeys, and reads and writes values under them through the static
 * Registry.GetValue and Registry.SetValue. There are two paths: GetKeys uses
 * m_SoftwareNameSubKeyName with m_SubKeyNames, and GetCommonSeetingsKeys uses
 * m_SoftwareNameSubKeyNameUsedYouTube with m_CommonSettingsSubKeyNames, which every FromApri
 * method uses. Paths are rebuilt from the fields on each call, so a subclass sets them through the
 * Set methods before it reads or writes. Values can also be encrypted and decrypted with a key
 * text, and CheckCurrentUserSubKey ensures a subkey exists under HKEY_CURRENT_USER.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;


namespace Util.RegistryAccess
{
    using Registry = Microsoft.Win32.Registry;

    public class CRegistryAccess : System.IDisposable
    {
        /// <summary>
        /// Registry.GetValue and SetValue throw ArgumentException unless the path starts with a
        /// valid hive root name, so this segment must be one.
        /// </summary>
        protected string m_RootKeyName;
        protected string m_CategorySubKeyName;
        protected string m_CompanySubKeyName;
        protected string m_SoftwareNameSubKeyName;
        protected string m_SoftwareNameSubKeyNameUsedYouTube;
        /// <summary>
        /// Appended in order after the software segment; null adds nothing.
        /// </summary>
        protected string[] m_SubKeyNames;
        protected string[] m_CommonSettingsSubKeyNames;

        public CRegistryAccess()
        {
            m_SubKeyNames = null;
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected void SetRoot(string strRootName)
        {
            m_RootKeyName = strRootName;
        }
        
        protected void SetCategorySubKey(string strCategorySubKeyName)
        {
            m_CategorySubKeyName = strCategorySubKeyName;
        }

        protected void SetCompanySubKey(string strCompanySubKeyName)
        {
            m_CompanySubKeyName = strCompanySubKeyName;
        }

        protected void SetSoftwareNameSubKey(string strSoftwareNameSubKeyName)
        {
            m_SoftwareNameSubKeyName = strSoftwareNameSubKeyName;
        }

        protected void SetSoftwareNameSubKeyUsedYouTube(string strSoftwareNameSubKeyNameUsedYouTube)
        {
            m_SoftwareNameSubKeyNameUsedYouTube = strSoftwareNameSubKeyNameUsedYouTube;
        }

        /// <summary>
        /// Walks down from HKEY_CURRENT_USER through strBaseKeyNames, opening each writable and
        /// closing its parent. Every base key must already exist, because OpenSubKey returns null
        /// for a missing one and the next call on it then throws NullReferenceException.
        /// </summary>
        protected void CheckCurrentUserSubKey(string[] strBaseKeyNames, string strCheckKeyName)
        {
            RegistryKey reg = Registry.CurrentUser;
            RegistryKey reg_new;

            if( null != strBaseKeyNames )
            {
                for(int i = 0; i < strBaseKeyNames.Length; i++)
                {
                    reg_new = reg.OpenSubKey(strBaseKeyNames[i], true);
                    reg.Close();
                    reg = reg_new;
                }
            }
            foreach (string subKeyName in reg.GetSubKeyNames())
            {
                // string.Compare is case-sensitive while registry names are not, so "Settings"
                // against an existing "settings" falls through to CreateSubKey, which then opens
                // the existing key.
                if (string.Compare(subKeyName, strCheckKeyName) == 0)
                {
                    reg.Close();
                    return;
                }
            }
            // Only the key's existence matters, so the returned handle is closed at once.
            reg.CreateSubKey(strCheckKeyName).Close();
            reg.Close();
        }

        /// <summary>
        /// Example: root "HKEY_CURRENT_USER", category "Software", company "A", software "B" and
        /// subkeys {"C", "D"} give HKEY_CURRENT_USER\Software\A\B\C\D.
        /// </summary>
        protected string GetKeys()
        {
            string strKeys;

            strKeys = m_RootKeyName +
                      "\\" +
                      m_CategorySubKeyName +
                      "\\" +
                      m_CompanySubKeyName +
                      "\\" +
                      m_SoftwareNameSubKeyName;
            if (null != m_SubKeyNames)
            {
                foreach (string strTmp in m_SubKeyNames)
                {
                    strKeys = strKeys + "\\" + strTmp;
                }
            }
            return strKeys;
        }

        /// <summary>
        /// Same layout as GetKeys, but it ends with m_SoftwareNameSubKeyNameUsedYouTube and the
        /// m_CommonSettingsSubKeyNames list.
        /// </summary>
        protected string GetCommonSeetingsKeys()
        {
            string strKeys;

            strKeys = m_RootKeyName +
                      "\\" +
                      m_CategorySubKeyName +
                      "\\" +
                      m_CompanySubKeyName +
                      "\\" +
                      m_SoftwareNameSubKeyNameUsedYouTube;
            if (null != m_CommonSettingsSubKeyNames)
            {
                foreach (string strTmp in m_CommonSettingsSubKeyNames)
                {
                    strKeys = strKeys + "\\" + strTmp;
                }
            }
            return strKeys;
        }

        /// <summary>
        /// Marks a value of Encrypt; a value without it was stored with DES by an earlier version.
        /// </summary>
        private const string AES_PREFIX = "AES:";

        /// <summary>
        /// AES-256 in CBC mode with PKCS7 padding and a new random IV for each value, the key being
        /// the SHA-256 of the key text. The result is AES_PREFIX and the Base64 of the IV, the
        /// encrypted data and their HMAC-SHA256 (32 bytes), so equal texts give different values.
        /// </summary>
        protected string Encrypt(string strOrgData, string strKeyData)
        {
            // SHA-256 always yields 32 bytes whatever the key text's length, which selects
            // AES-256.
            byte[] orgData = Encoding.UTF8.GetBytes(strOrgData);
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            byte[] keyData = Encoding.UTF8.GetBytes(strKeyData); 
            aes.Key = new SHA256Managed().ComputeHash(keyData);
            aes.GenerateIV();
            MemoryStream mStream = new MemoryStream();
            // The IV goes first so that Decrypt can read it back from the leading bytes.
            mStream.Write(aes.IV, 0, aes.IV.Length);
            ICryptoTransform encryptor = aes.CreateEncryptor();
            CryptoStream cStream = new CryptoStream(
                            mStream, encryptor, CryptoStreamMode.Write);

            cStream.Write(orgData, 0, orgData.Length);
            // FlushFinalBlock writes the padded last block; without it mStream.ToArray would miss
            // that block and the MAC would not cover it.
            cStream.FlushFinalBlock();
            // The MAC covers the IV and the ciphertext and is keyed with the raw UTF-8 key bytes,
            // not their hash. Example: 5 bytes of text pad to 16, so 16 IV, 16 data and 32 MAC
            // bytes give 64 bytes, 88 Base64 characters, and 92 with the prefix.
            byte[] macData = new HMACSHA256(keyData).ComputeHash(mStream.ToArray());
            mStream.Write(macData, 0, macData.Length);
            byte[] encryptedData = mStream.ToArray();
            cStream.Close();
            mStream.Close();
            return AES_PREFIX + Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Reverses Encrypt, and reads a DES value of an earlier version (key and IV from the key
        /// text). A wrong key text or a changed value throws CryptographicException, and input that
        /// is not Base64 throws FormatException.
        /// </summary>
        protected string Decrypt(string strEncryptedData, string strKeyData)
        {
            SymmetricAlgorithm crypto = null;
            byte[] keyData = Encoding.UTF8.GetBytes(strKeyData); 
            MemoryStream mStream = null;
            // The prefix alone decides between the AES and the DES layout.
            if (strEncryptedData.StartsWith(AES_PREFIX))
            {
                byte[] encryptedData = Convert.FromBase64String(strEncryptedData.Substring(AES_PREFIX.Length));
                crypto = new AesCryptoServiceProvider();
                crypto.Key = new SHA256Managed().ComputeHash(keyData);
                // The last 32 bytes are the MAC, so nLength counts the IV and the ciphertext.
                int nLength = encryptedData.Length - 32;
                // Too-short input is rejected before slicing, and the MAC is checked before
                // decryption, so changed data never reaches the decryptor.
                if (nLength < crypto.IV.Length ||
                    Convert.ToBase64String(new HMACSHA256(keyData).ComputeHash(encryptedData, 0, nLength)) != Convert.ToBase64String(encryptedData, nLength, 32))
                {
                    throw new CryptographicException("The value does not match the key text.");
                }
                byte[] ivData = new byte[crypto.IV.Length];
                Array.Copy(encryptedData, ivData, ivData.Length);
                crypto.IV = ivData;
                // A view of the ciphertext between the IV and the MAC, without copying it.
                mStream = new MemoryStream(encryptedData, ivData.Length, nLength - ivData.Length);
            }
            else
            {
                crypto = new DESCryptoServiceProvider();
                // DES takes an 8-byte key and an 8-byte IV, both made from the same key bytes by
                // ResizeBytesArray.
                crypto.Key = ResizeBytesArray(keyData, crypto.Key.Length);
                crypto.IV = ResizeBytesArray(keyData, crypto.IV.Length);
                mStream = new MemoryStream(Convert.FromBase64String(strEncryptedData));
            }
            ICryptoTransform decryptor = crypto.CreateDecryptor();
            CryptoStream cStream = new CryptoStream(
                                mStream, decryptor, CryptoStreamMode.Read);
            StreamReader sReader = new StreamReader(cStream, Encoding.UTF8);
            // Decryption and padding checks run as the stream is read, so a wrong DES key surfaces
            // here.
            string strOrgData = sReader.ReadToEnd();

            sReader.Close();
            cStream.Close();
            mStream.Close();
            return strOrgData;
        }

        /// <summary>
        /// Shorter input is zero-padded; longer input is folded by XOR in a cycle. Example: 10
        /// bytes into 8 gives b0^b8, b1^b9, then b2 to b7 unchanged.
        /// </summary>
        protected byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            int nIndex;
            byte[] bytes2 = new byte[newSize];

            int nOrg = bytes.Length;
            if (nOrg <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes2[i] = bytes[i];
                }
            }
            else
            {
                nIndex = 0;
                for (int i = 0; i < nOrg; i++)
                {
                    bytes2[nIndex] ^= bytes[i];
                    nIndex++;
                    if (nIndex >= bytes2.Length)
                    {
                        nIndex = 0;
                    }
                }
            }
            return bytes2;
        }

        protected void SetSubKeys(string[] strSubKeyNames)
        {
            m_SubKeyNames = strSubKeyNames;
        }

        protected void SetCommonSeetingsSubKeys(string[] strSubKeyNames)
        {
            m_CommonSettingsSubKeyNames = strSubKeyNames;
        }

        /// <summary>
        /// Registry.GetValue returns the default when the value is missing but null when the key
        /// path is missing, and the int cast then throws NullReferenceException; a value stored as
        /// a string throws InvalidCastException.
        /// </summary>
        protected int GetValue(string strKeyName, int nDefaultValue)
        {
            string strKeys = GetKeys();
            return (int)Registry.GetValue(strKeys, strKeyName, nDefaultValue);
        }
        /// <summary>
        /// Unlike the int overload, a missing key path just yields null.
        /// </summary>
        protected string GetValue(string strKeyName, string strDefaultValue)
        {
            string strKeys = GetKeys();
            return (string)Registry.GetValue(strKeys, strKeyName, strDefaultValue);
        }

        /// <summary>
        /// Same as GetValue, but on the path from GetCommonSeetingsKeys.
        /// </summary>
        protected int GetValueFromApri(string strKeyName, int nDefaultValue)
        {
            string strKeys = GetCommonSeetingsKeys();
            return (int)Registry.GetValue(strKeys, strKeyName, nDefaultValue);
        }
        protected string GetValueFromApri(string strKeyName, string strDefaultValue)
        {
            string strKeys = GetCommonSeetingsKeys();
            return (string)Registry.GetValue(strKeys, strKeyName, strDefaultValue);
        }

        /// <summary>
        /// Registry.SetValue creates any missing keys along the path; an int is stored as REG_DWORD
        /// and a string as REG_SZ.
        /// </summary>
        protected void SetValue(string strKeyName, int nWriteData)
        {
            string strKeys = GetKeys();
            Registry.SetValue(strKeys, strKeyName, nWriteData);
        }
        protected void SetValue(string strKeyName, string strWriteData)
        {
            string strKeys = GetKeys();
            Registry.SetValue(strKeys, strKeyName, strWriteData);
        }

        /// <summary>
        /// Writes to the path from GetCommonSeetingsKeys instead of GetKeys.
        /// </summary>
        protected void SetValueFromApri(string strKeyName, int nWriteData)
        {
            string strKeys = GetCommonSeetingsKeys();
            Registry.SetValue(strKeys, strKeyName, nWriteData);
        }
        protected void SetValueFromApri(string strKeyName, string strWriteData)
        {
            string strKeys = GetCommonSeetingsKeys();
            Registry.SetValue(strKeys, strKeyName, strWriteData);
        }


        /// <summary>
        /// Empty hook called by Dispose; subclasses override it to release what they hold.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }


    }
}
