using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using motion;
using WIFIRobotCMDEngineV2;
using Xunit;

namespace Tests
{
    public class WiFiTests : IDisposable
    {
        private const int WiFi = (int)Constant.ControlMode.WiFiMode;
        private readonly Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        private readonly Socket robot;

        public WiFiTests()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Connecting before AcceptSocket works because the listener queues the pending
            // connection.
            client.Connect((IPEndPoint)listener.LocalEndpoint);
            robot = listener.AcceptSocket();
            robot.ReceiveTimeout = 5000;
            // Stopping the listener leaves the accepted robot socket open.
            listener.Stop();
        }

        public void Dispose()
        {
            client.Close();
            robot.Close();
        }

        private void AssertNothingArrives()
        {
            // 300000 microseconds is 0.3 s. A false result means no data arrived and the peer did
            // not close.
            Assert.False(robot.Poll(300000, SelectMode.SelectRead));
        }

        [Fact]
        public void CommandsReachTheRobotByteForByte()
        {
            WifiRobotCMDEngine engine = new WifiRobotCMDEngine(Helpers.Title);
            engine.SendCMD(WiFi, "FF 00 01 00 FF", client, null);
            Assert.Equal(new byte[] { 0xFF, 0x00, 0x01, 0x00, 0xFF }, Helpers.Receive(new NetworkStream(robot), 5));
            engine.SendCMD(WiFi, engine.CreateData(0x01, 0x02, 0x03), client, null);
            Assert.Equal(new byte[] { 0xFF, 0x01, 0x02, 0x03, 0xFF }, Helpers.Receive(new NetworkStream(robot), 5));
        }

        [Fact]
        public void TitleWithoutCopyrightWordsWarnsAndSendsNothing()
        {
            WifiRobotCMDEngine engine = null;
            // The lambda assigns engine, so the warning box is closed while the constructor is
            // still running.
            Assert.Equal("版权声明提示", Helpers.CloseBoxes(() => engine = new WifiRobotCMDEngine("My robot")));
            engine.SendCMD(WiFi, "FF 00 01 00 FF", client, null);
            AssertNothingArrives();
        }

        [Fact]
        public void BadPacketsShowAnErrorAndSendNothing()
        {
            WifiRobotCMDEngine engine = new WifiRobotCMDEngine(Helpers.Title);
            // Each pair holds an input and the caption expected for it; "FF GG" expects a box with
            // an empty caption.
            foreach (string[] bad in new[] { new[] { "FF 00 1", "数据发送失败！" }, new[] { "FF GG", "" } })
            {
                // Starting from a non-null array lets Assert.Null prove that the parser returned
                // null.
                byte[] packet = new byte[0];
                Assert.Equal(bad[1], Helpers.CloseBoxes(() => packet = engine.HexStringToByteArray(bad[0])));
                Assert.Null(packet);
                // The caption is ignored here; the final AssertNothingArrives covers every send in
                // this test.
                Helpers.CloseBoxes(() => engine.SendDataInSocket(bad[0], client));
            }
            // ControlMode.None is neither Wi-Fi nor Bluetooth, so the engine warns instead of
            // sending.
            Assert.Equal("控制发送提示！", Helpers.CloseBoxes(() => engine.SendCMD((int)Constant.ControlMode.None, "FF 00 01 00 FF", client, null)));
            AssertNothingArrives();
        }

        [Fact]
        public void CopyrightTokenPassesOnlyFromTheEngine()
        {
            Varity varity = new Varity();
            // Only the engine's own token passes; plain text and the version encrypted under
            // another key both fail.
            Assert.True(varity.VarityProgram(CheckStr.CheckString()));
            Assert.False(varity.VarityProgram("www.control-lab.example"));
            Assert.False(varity.VarityProgram(DESEncrypt.EncryptDES(Constant.ENGINE_VERSION, "OTHERKEY")));
            // The StatusStrip overload passes with COMPANY_VERSION as the third item and fails
            // once that text changes.
            StatusStrip status = new StatusStrip();
            status.Items.Add("Ready");
            status.Items.Add("Connected");
            status.Items.Add(Constant.COMPANY_VERSION);
            Assert.True(varity.VarityProgram(status));
            status.Items[2].Text = "Another Co,Ltd.";
            Assert.False(varity.VarityProgram(status));
        }

        [Fact]
        public void RepliesAreReadUntilTheRobotCloses()
        {
            new SocketClient().Connect(client);
            foreach (string reply in new[] { "OK 1", "OK 2" })
            {
                robot.Send(Encoding.UTF8.GetBytes(reply));
                // Available falling back to 0 shows that the reader consumed the reply.
                Assert.True(Helpers.WaitUntil(() => 0 == client.Available));
            }
            // The CPU time taken over the second after the close must stay under 500 ms, which
            // would fail if the reader kept spinning on a closed socket.
            TimeSpan before = Process.GetCurrentProcess().TotalProcessorTime;
            robot.Close();
            Thread.Sleep(1000);
            TimeSpan used = Process.GetCurrentProcess().TotalProcessorTime - before;
            Assert.True(used.TotalMilliseconds < 500, "CPU time after the close: " + used);
        }
    }
}
