/*
 * Runs against a live SSH server named by environment variables. Each test gets a fresh Reader,
 * logged in by the constructor, whose text is gathered in a StringBuilder. One test runs a shell
 * command, then waits for its output and for the disconnect after exit. The other asks the server
 * for a forwarded port and checks that bytes written to it reach the Reader.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Routrek.SSHC;
using SSH;
using Xunit;

namespace Tests
{
    // the robot's router: the SSH server named by ROBOT_SSH_HOST, ROBOT_SSH_PORT, ROBOT_SSH_USER and ROBOT_SSH_PASSWORD
    public class SshTests
    {
        private readonly StringBuilder output = new StringBuilder();
        private readonly Reader reader = new Reader();

        public SshTests()
        {
            // The handler can run on a channel's reading thread, so it and OutputHas lock the same
            // builder.
            reader.setSSHdata += data =>
            {
                lock (output)
                {
                    output.Append(data);
                }
            };
            reader._conn = SSHConnection.Connect(Setting("HOST"), int.Parse(Setting("PORT")), Setting("USER"), Setting("PASSWORD"), reader);
        }

        private static string Setting(string name)
        {
            // An unset variable gives null, and int.Parse(null) then throws in the constructor.
            return Environment.GetEnvironmentVariable("ROBOT_SSH_" + name);
        }

        private bool OutputHas(string text)
        {
            lock (output)
            {
                return output.ToString().Contains(text);
            }
        }

        [Fact]
        public void ShellOutputReachesTheReaderThenItDisconnects()
        {
            reader._pf = reader._conn.OpenShell(reader);
            // The remote shell evaluates $((6*7)), so "robot-42" appears only if the command
            // actually ran, not from an echo of the input.
            reader._pf.Send("echo robot-$((6*7))\nexit\n");
            Assert.True(Helpers.WaitUntil(() => OutputHas("robot-42")));
            Assert.True(Helpers.WaitUntil(() => !reader._conn.IsConnected));
        }

        [Fact]
        public void ForwardedBytesReachTheReader()
        {
            // Binding port 0 yields a port number the system reports as free; it is released at
            // once for the forwarding to use.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            reader._conn.ListenForwardedPort(port);
            using (TcpClient tcp = new TcpClient(Setting("HOST"), port))
            {
                byte[] data = Encoding.ASCII.GetBytes("forwarded hello");
                tcp.GetStream().Write(data, 0, data.Length);
                Assert.True(Helpers.WaitUntil(() => OutputHas("forwarded hello")));
            }
            // Nothing here sends exit, so the connection is closed explicitly.
            reader._conn.Disconnect("");
        }
    }
}
