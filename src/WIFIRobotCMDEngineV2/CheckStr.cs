/*
 * Builds a check string by DES-encrypting Constant.ENGINE_VERSION with a fixed key through
 * DESEncrypt.EncryptDES, so the output changes whenever that version text changes.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using WIFIRobotCMDEngineV2;

namespace WIFIRobotCMDEngineV2
{
    public class CheckStr
    {
        public static string str;
        public static string CheckString()
        {
            #region DES加密字符串处理
            MD5 md5 = new MD5CryptoServiceProvider();

            //用于加密的字符串
            string key = "KEY_HERE";
            //通过DES加密函数用于加密的字符串对加密流程进行加密算法执行
            return WIFIRobotCMDEngineV2.DESEncrypt.EncryptDES(Constant.ENGINE_VERSION, key);
            #endregion
        }

        /// <summary>
        /// Hashes the UTF-16 bytes of the input with MD5 and appends each of the 16 hash bytes as
        /// lowercase hex without zero padding: 0xAB adds "ab" but 0x0A adds only "a", so the result
        /// can be shorter than 32 characters.
        /// </summary>
        private static string GetMD5(string myString)
        {
            //调用Encoding.Unicode特殊点在于Unicode在Encoding.Default（本机页）中没有的字符
            //比如em-dash （U+2014） 居中长破折号
            //获得字节数组
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] fromData = System.Text.Encoding.Unicode.GetBytes(myString);
            //调用加密方法
            byte[] targetData = md5.ComputeHash(fromData);
            //字节数组转换为字符串
            string byte2String = null;

            for (int i = 0; i < targetData.Length; i++)
            {
                byte2String += targetData[i].ToString("x");
            }

            return byte2String;
        }

    }
}
