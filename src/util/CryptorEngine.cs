using System;
using System.Security.Cryptography;
using System.Text;

namespace DesktopCalendar.util
{
    /// <summary>
    /// Encodes note contents, quotations and the licence line: TripleDES (ECB, PKCS7) under
    /// MainApp.SecurityKey, MD5-hashed to a 16-byte key when useHashing is true, written out as
    /// one line of Base64. Text this engine did not produce fails the Base64, padding or UTF-8
    /// check, and Decrypt throws.
    /// </summary>
    class CryptorEngine
    {
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] data = Encoding.UTF8.GetBytes(toEncrypt);
            using (TripleDESCryptoServiceProvider tdes = createProvider(useHashing))
            {
                byte[] result = tdes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] data = Convert.FromBase64String(cipherString);
            using (TripleDESCryptoServiceProvider tdes = createProvider(useHashing))
            {
                byte[] result = tdes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
                return new UTF8Encoding(false, true).GetString(result);
            }
        }

        private static TripleDESCryptoServiceProvider createProvider(bool useHashing)
        {
            byte[] key = Encoding.UTF8.GetBytes(MainApp.SecurityKey);
            if (useHashing)
            {
                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                {
                    key = md5.ComputeHash(key);
                }
            }
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = key;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            return tdes;
        }
    }
}
