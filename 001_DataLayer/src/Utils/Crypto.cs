using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace time.track.utils
{
    /// <summary>
    /// Decoding of the fields stored encrypted (e-mails, phones, identity dates of employees and visitors).
    /// A stored value is base64 of the 16-byte IV followed by the AES-256-CBC (PKCS7) cipher text of the
    /// UTF-8 text; the key is the SHA-256 of the appSettings value "EncryptionKey".
    /// </summary>
    public static class Crypto
    {
        private const string EncryptionKeySetting = "EncryptionKey";

        public static string Decrypt(string cipherText)
        {
            // Nothing stored: the callers read the result as a string ("" or its Length)
            if (string.IsNullOrEmpty(cipherText))
            {
                return string.Empty;
            }

            byte[] data = Convert.FromBase64String(cipherText);

            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = GetKey();

                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length <= iv.Length)
                {
                    throw new CryptographicException("The encrypted value is too short.");
                }
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;

                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static byte[] GetKey()
        {
            string key = ConfigurationManager.AppSettings[EncryptionKeySetting];
            if (string.IsNullOrEmpty(key))
            {
                throw new ConfigurationErrorsException("The appSettings key \"" + EncryptionKeySetting + "\" is not set.");
            }

            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }
    }
}
