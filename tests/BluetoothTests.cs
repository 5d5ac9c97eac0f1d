/*
 * Tests Bluetooth sending against a socat pty pair: the engine writes to one end (comm) and the
 * test reads raw bytes from the other (module). Each test gets a fresh pair under a unique temp
 * name, started in the constructor and killed in Dispose. The tests check that packets arrive byte
 * for byte, and that an odd-length hex string shows an error box and writes nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using WIFIRobotCMDEngineV2;
using Xunit;

namespace Tests
{
    // the robot's Bluetooth module: a socat pty pair; the run needs stubs/pty_modem.so in LD_PRELOAD
    public class BluetoothTests : IDisposable
    {
        private const int BlueTooth = (int)Constant.ControlMode.BlueToothMode;
        /// <summary>
        /// The Guid keeps the link names of different test instances apart.
        /// </summary>
        private readonly string portName = Path.Combine(Path.GetTempPath(), "robot-bt-" + Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        private readonly SerialPort comm;
        private readonly SerialPort module;

        public BluetoothTests()
        {
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + portName + " pty,raw,echo=0,link=" + portName + "-module");
            // socat creates its links after it starts, so opening the ports before both exist
            // would fail.
            Assert.True(Helpers.WaitUntil(() => File.Exists(portName) && File.Exists(portName + "-module")));
            comm = new SerialPort(portName, 9600);
            comm.Open();
            // The five-second timeout makes a missing byte fail the read instead of blocking it
            // forever.
            module = new SerialPort(portName + "-module", 9600) { ReadTimeout = 5000 };
            module.Open();
        }

        public void Dispose()
        {
            comm.Close();
            module.Close();
            socat.Kill();
        }

        [Fact]
        public void CommandsReachTheModuleByteForByte()
        {
            WifiRobotCMDEngine engine = new WifiRobotCMDEngine(Helpers.Title);
            engine.SendCMD(BlueTooth, "FF 00 01 00 FF", null, comm);
            Assert.Equal(new byte[] { 0xFF, 0x00, 0x01, 0x00, 0xFF }, Helpers.Receive(module.BaseStream, 5));
            // CreateData wraps its three bytes between FF markers, so 01 02 03 becomes FF 01 02 03
            // FF.
            engine.SendCMD(BlueTooth, engine.CreateData(0x01, 0x02, 0x03), null, comm);
            Assert.Equal(new byte[] { 0xFF, 0x01, 0x02, 0x03, 0xFF }, Helpers.Receive(module.BaseStream, 5));
        }

        [Fact]
        public void OddLengthPacketShowsAnErrorAndWritesNothing()
        {
            WifiRobotCMDEngine engine = new WifiRobotCMDEngine(Helpers.Title);
            // "FF 00 1" holds five hex digits, an odd count, so no byte array can be formed.
            Assert.Equal("数据发送失败！", Helpers.CloseBoxes(() => engine.SendCMD(BlueTooth, "FF 00 1", null, comm)));
            // The pause gives any stray bytes time to cross the pty before BytesToRead is checked.
            Thread.Sleep(300);
            Assert.Equal(0, module.BytesToRead);
        }
    }
}
