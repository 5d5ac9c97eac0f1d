using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using motion;
using Routrek.SSHC;
using SSH;
using WIFIRobotCMDEngineV2;

namespace Example
{
    /// <summary>
    /// A control program as the kit's users write it
    /// </summary>
    class Program
    {
        // the title keeps the copyright words the engine asks for
        const string Title = "Robot Control - 星光电子坊 www.control-lab.example";

        const string Usage = "usage: Example.exe wifi HOST PORT HEXCMD... | bt PORTNAME BAUDRATE HEXCMD... | ssh HOST PORT USER PASSWORD COMMAND";

        static int Main(string[] args)
        {
            // Three arguments are the shortest form, a mode plus two link settings. With exactly
            // three, wifi or bt sends only the closing zero packet.
            if (args.Length < 3)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            WifiRobotCMDEngine engine = new WifiRobotCMDEngine(Title);
            // The check comes before the mode is read, so ssh runs need it too.
            if (!new Varity().VarityProgram(CheckStr.CheckString()))
            {
                Console.Error.WriteLine("copyright check failed");
                return 1;
            }
            // Any mode other than "ssh" or "wifi" falls to the Bluetooth branch, so args[1] is
            // taken as a serial port name.
            if ("ssh" == args[0])
            {
                return RunShell(args[1], int.Parse(args[2]), args[3], args[4], args[5]);
            }
            if ("wifi" == args[0])
            {
                Constant.ControlIp = args[1];
                Constant.Port = args[2];
                // IPAddress.Parse accepts only a literal address; a host name throws
                // FormatException.
                Constant.ips = IPAddress.Parse(Constant.ControlIp);
                Constant.ipe = new IPEndPoint(Constant.ips, int.Parse(Constant.Port));
                Constant.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Constant.socket.Connect(Constant.ipe);
                // reads the robot's replies
                new SocketClient().Connect(Constant.socket);
                Constant.ControlType = (int)Constant.ControlMode.WiFiMode;
            }
            else
            {
                Constant.BTCom = new SerialPort(args[1], int.Parse(args[2]));
                Constant.BTCom.Open();
                Constant.ControlType = (int)Constant.ControlMode.BlueToothMode;
            }
            // Both links take their commands from index 3 on, one hex packet string per argument,
            // such as "FF 00 01 00 FF".
            for (int i = 3; i < args.Length; i++)
            {
                engine.SendCMD(Constant.ControlType, args[i], Constant.socket, Constant.BTCom);
                // Wi-Fi sends on a thread of its own: one command at a time keeps their order
                Thread.Sleep(100);
            }
            // CreateData(0x00, 0x00, 0x00) frames to FF 00 00 00 FF, in the same way that 0x01,
            // 0x02, 0x03 gives FF 01 02 03 FF in the tests.
            engine.SendCMD(Constant.ControlType, engine.CreateData(0x00, 0x00, 0x00), Constant.socket, Constant.BTCom);
            Thread.Sleep(100);
            return 0;
        }

        /// <summary>
        /// Runs command in the shell of the robot's router and prints its output
        /// </summary>
        static int RunShell(string host, int port, string user, string password, string command)
        {
            Reader reader = new Reader();
            reader.setSSHdata += Console.Write;
            try
            {
                // A refused connection or login throws here; only its message is printed.
                reader._conn = SSHConnection.Connect(host, port, user, password, reader);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            // The reader receives both the connection's events and the shell's output, and the
            // output reaches Console.Write through setSSHdata.
            reader._pf = reader._conn.OpenShell(reader);
            // The trailing exit ends the remote shell, and the SSH test shows the connection then
            // drops, which ends the wait below.
            reader._pf.Send(command + "\nexit\n");
            while (reader._conn.IsConnected)
            {
                Thread.Sleep(100);
            }
            return 0;
        }
    }
}
