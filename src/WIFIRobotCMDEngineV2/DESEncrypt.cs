/*
 * Encrypts and decrypts strings with DES, taking UTF-8 text to Base64 and back, both directions
 * through one Transform helper that writes the input through a CryptoStream. The first eight
 * characters of the key are used as both the DES key and the IV. Decryption turns any failure into
 * an empty string, while encryption lets its exceptions through.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WIFIRobotCMDEngineV2
{
    public class DESEncrypt
    {
        /// <summary>
        /// DES加密，密钥为8位字符串，返回Base64密文
        /// </summary>
        public static string EncryptDES(string encryptString, string encryptKey)
        {
            byte[] input = Encoding.UTF8.GetBytes(encryptString);
            return Convert.ToBase64String(Transform(input, encryptKey, true));
        }

        /// <summary>
        /// DES解密，密文不合法或密钥不对时返回空字符串
        /// </summary>
        public static string DecryptDES(string decryptString, string decryptKey)
        {
            try
            {
                // Bad Base64 lands in the catch, and so does a wrong key that fails the padding
                // check.
                byte[] input = Convert.FromBase64String(decryptString);
                return Encoding.UTF8.GetString(Transform(input, decryptKey, false));
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static byte[] Transform(byte[] input, string key, bool encrypt)
        {
            // Substring throws for keys shorter than eight characters. Eight non-ASCII characters
            // encode to more than eight bytes, which DES rejects.
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            using (DES des = DES.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                ICryptoTransform transform = encrypt ? des.CreateEncryptor(keyBytes, keyBytes) : des.CreateDecryptor(keyBytes, keyBytes);
                // Disposing the CryptoStream writes the final padded block, which is why
                // ms.ToArray is read only after this block closes.
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
