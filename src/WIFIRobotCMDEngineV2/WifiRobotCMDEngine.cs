/*
 * Turns command text or bytes into raw bytes and sends them to the robot over a TCP socket or a
 * serial port. The constructor checks a title string for two required marker texts; if either is
 * missing it shows a warning and clears Verify, after which both SendCMD overloads do nothing.
 * SendCMD chooses the path from an int cast to Constant.ControlMode: WiFi sends run on a new
 * thread each time and swallow any exception, while serial writes run on the calling thread and
 * let port exceptions reach the caller. HexStringToByteArray shows a message box and returns null
 * on bad input, and each sender skips a null array.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;

namespace WIFIRobotCMDEngineV2
{
    public class WifiRobotCMDEngine
    {
        private bool Verify = true;

        public WifiRobotCMDEngine(string str)
        {
            InitMainForm(str);
        }

        private void InitMainForm(string str)
        {
            // Both marker texts must appear; a null str throws here, inside the constructor.
            if (str.IndexOf("星光电子坊") == -1 ||
                str.IndexOf("www.control-lab.example") == -1)
            {
                MessageBox.Show("请在标题栏保留版权申明字样：‘星光电子坊’、‘www.control-lab.example’！", "版权声明提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Verify = false;
            }
        }

        //wifi socket发送控制指令
        public void SendDataInSocket(string data, Socket socket)
        {
            try
            {
                byte[] CommandData = HexStringToByteArray(data);
                if (null != CommandData)
                {
                    // Any exception, including one from a null or closed socket, is swallowed
                    // below, so a failed WiFi send leaves no trace.
                    socket.Send(CommandData, CommandData.Length, SocketFlags.None);
                }
            }
            catch (Exception)
            {
            }
        }

        //wifi socket发送控制指令
        public void SendDataInSocket(byte[] data, Socket socket)
        {
            try
            {
                if (null != data)
                {
                    socket.Send(data, data.Length, SocketFlags.None);
                }
            }
            catch (Exception)
            {
            }
        }


        //bluetooth发送控制指令
        public void SendDataInComm(SerialPort comm, string data)
        {
            // No try here: a null or closed port throws straight to the caller.
            byte[] CusCMDData = HexStringToByteArray(data);
            if (null != CusCMDData)
            {
                comm.Write(CusCMDData, 0, CusCMDData.Length);
            }
        }

        //bluetooth发送控制指令
        public void SendDataInComm(SerialPort comm, byte[] data)
        {
            if (null != data)
            {
                comm.Write(data, 0, data.Length);
            }
        }


        /// <summary>
        /// 创建WiFi机器人通讯协议数据
        /// </summary>
        /// <param name="type">数据类型，控制、传感器、舵机</param>
        /// <param name="cmd">数据指令</param>
        /// <param name="data">数据</param>
        /// <returns>指令数组</returns>
        public byte[] CreateData(byte type, byte cmd, byte data)
        {
            // Every frame is five bytes with 0xFF at both ends, e.g. CreateData(0x01, 0x02, 0x03)
            // gives FF 01 02 03 FF.
            return new byte[] { 0xff, type, cmd, data, 0xff };
        }

        /// <summary>
        /// 十六进制转换 A1 A1 A4 ->  { A1 A1 A4 }
        /// </summary>

        public byte[] HexStringToByteArray(string s)
        {
            try
            {
                // Spaces are removed first, so "FF 51 00 05 FF" and "FF510005FF" both parse to the
                // same five bytes.
                s = s.Replace(" ", "");
                // An odd length after removing spaces, such as "FF5", cannot form whole bytes and
                // is rejected with a message box and null.
                if (s.Length % 2 != 0)
                {
                    MessageBox.Show("数据包位数不合法！请构造偶位数的数据包！", "数据发送失败！", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                byte[] buffer = new byte[s.Length / 2];
                for (int i = 0; i < s.Length; i += 2)
                    buffer[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
                return buffer;
            }
            catch
            {
                MessageBox.Show("数据包不合法！请构造偶位数的16进制数据包！");
                return null;
            }

        }

        public void GeraReguls()
        {

        }

        public void SendCMD(int controlType, string CMD_Custom, Socket socket,SerialPort comm)
        {
            // When the constructor cleared Verify, this overload does nothing and shows no
            // message.
            if (true == Verify)
            {
                if (Constant.ControlMode.WiFiMode == (Constant.ControlMode)controlType)
                {
                    // Each WiFi command gets its own thread, so the caller returns before the send
                    // finishes and two quick commands are not guaranteed to go out in call order.
                    Thread sendThread = new Thread(() => SendDataInSocket(CMD_Custom, socket));
                    sendThread.Start();
                }
                else if (Constant.ControlMode.BlueToothMode == (Constant.ControlMode)controlType)
                {
                    SendDataInComm(comm, CMD_Custom);
                }
                else
                {
                    MessageBox.Show("请先选择一种控制方式！", "控制发送提示！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Same routing and Verify check as the string overload, but the bytes go out as given,
        /// with no hex parsing.
        /// </summary>
        public void SendCMD(int controlType, byte[] CMD_Custom, Socket socket, SerialPort comm)
        {
            if (true == Verify)
            {
                if (Constant.ControlMode.WiFiMode == (Constant.ControlMode)controlType)
                {
                    Thread sendThread = new Thread(() => SendDataInSocket(CMD_Custom, socket));
                    sendThread.Start();
                }
                else if (Constant.ControlMode.BlueToothMode == (Constant.ControlMode)controlType)
                {
                    SendDataInComm(comm, CMD_Custom);
                }
                else
                {
                    MessageBox.Show("请先选择一种控制方式！", "控制发送提示！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }



}
