/*
 * Checks whether the running program carries its expected identity texts. VarityProgram() asks
 * Windows, through FindWindow, for a top-level window whose title equals Constant.ENGINE_VERSION.
 * VarityProgram(object) picks its test by the argument's type: a string is decrypted with
 * DESEncrypt.DecryptDES and must contain a fixed marker text, a StatusStrip must show
 * Constant.COMPANY_VERSION in its third item, and anything else fails. GetMD5 repeats the hashing
 * helper found in CheckStr.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using WIFIRobotCMDEngineV2;

namespace WIFIRobotCMDEngineV2
{
    public class Varity
    {
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private extern static IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// 查找窗口句柄;hwndParent：父窗口句柄
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        private extern static IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpClassName, string lpWindowName);

        public bool VarityProgram()
        {
            string appTitle = Constant.ENGINE_VERSION;
            // A null class name lets FindWindow match a window of any class, so only the title
            // matters; it returns IntPtr.Zero when no top-level window has that title.
            IntPtr formPtr = FindWindow(null, appTitle);
            if (formPtr != IntPtr.Zero)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 根据传入的对象进行不同版权保护
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public bool VarityProgram(object o)
        {
            string companyName = "";
            // A null argument fails both type tests and reaches the final else, returning false.
            if (o is string)
            {
                companyName = @"www.control-lab.example";
                // The marker may appear anywhere in the decrypted text; any position other than -1
                // passes.
                if (DESEncrypt.DecryptDES((string)o, "KEY_HERE").IndexOf(companyName) != -1)
                {
                    return true;
                }
                else
                    return false;
            }
            else if (o is StatusStrip)
            {
                StatusStrip status = (StatusStrip)o;
                // Items[2] needs at least three items on the strip, otherwise the indexer throws
                // instead of the method returning false.
                if (status.Items[2].Text == Constant.COMPANY_VERSION)
                {
                    return true;
                }
                else
                    return false;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// MD5加密
        /// </summary>
        /// <returns>返回MD5加密后的字符串</returns>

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
                // Same unpadded hex as CheckStr.GetMD5, so a byte 0x05 adds only "5".
                byte2String += targetData[i].ToString("x");
            }

            return byte2String;
        }
    }
}
