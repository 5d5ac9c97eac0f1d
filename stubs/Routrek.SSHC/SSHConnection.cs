// Stand-in for Routrek's SSH client library (Routrek.SSHC), which no registry serves.
// It holds only what SSH.Reader and its callers use, and hands the SSH protocol on to SSH.NET.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Renci.SshNet;

namespace Routrek.SSHC
{
    /// <summary>
    /// Receives the events of an SSH connection
    /// </summary>
    public interface ISSHConnectionEventReceiver
    {
        void OnDebugMessage(bool always_display, byte[] data);
        void OnIgnoreMessage(byte[] data);
        void OnAuthenticationPrompt(string[] msg);
        void OnError(Exception error, string msg);
        void OnConnectionClosed();
        void OnUnknownMessage(byte type, byte[] data);
        PortForwardingCheckResult CheckPortForwardingRequest(string host, int port, string originator_host, int originator_port);
        void EstablishPortforwarding(ISSHChannelEventReceiver rec, SSHChannel channel);
    }

    /// <summary>
    /// Receives the events of an SSH channel
    /// </summary>
    public interface ISSHChannelEventReceiver
    {
        void OnData(byte[] data, int offset, int length);
        void OnExtendedData(int type, byte[] data);
        void OnChannelReady();
        void OnChannelEOF();
        void OnChannelClosed();
        void OnChannelError(Exception error, string msg);
        void OnMiscPacket(byte type, byte[] data, int offset, int length);
    }

    /// <summary>
    /// Answer of the connection's receiver to a forwarded connection
    /// </summary>
    public class PortForwardingCheckResult
    {
        public bool allowed;
        public ISSHChannelEventReceiver channel;
    }

    /// <summary>
    /// An SSH connection logged in with a password
    /// </summary>
    public class SSHConnection
    {
        private readonly SshClient _client;
        private readonly ISSHConnectionEventReceiver _receiver;
        private readonly ConcurrentQueue<PortForwardingCheckResult> _checked = new ConcurrentQueue<PortForwardingCheckResult>();
        private bool _disconnected;

        private SSHConnection(SshClient client, ISSHConnectionEventReceiver receiver)
        {
            _client = client;
            _receiver = receiver;
        }

        /// <summary>
        /// Connects and logs in; a failure is thrown
        /// </summary>
        public static SSHConnection Connect(string host, int port, string user, string password, ISSHConnectionEventReceiver receiver)
        {
            SSHConnection conn = new SSHConnection(new SshClient(host, port, user, password), receiver);
            conn._client.Connect();
            return conn;
        }

        /// <summary>
        /// Whether the connection is still open
        /// </summary>
        public bool IsConnected
        {
            get { return _client.IsConnected; }
        }

        /// <summary>
        /// Opens a shell channel whose events go to receiver
        /// </summary>
        public SSHChannel OpenShell(ISSHChannelEventReceiver receiver)
        {
            SSHChannel channel = new SSHChannel(_client.CreateShellStreamNoTerminal(), receiver);
            channel.Start();
            return channel;
        }

        /// <summary>
        /// Asks the server to listen on port of its loopback and to forward each connection to this connection's receiver
        /// </summary>
        public void ListenForwardedPort(int port)
        {
            TcpListener local = new TcpListener(IPAddress.Loopback, 0);
            local.Start();
            ForwardedPortRemote forwarded = new ForwardedPortRemote("127.0.0.1", (uint)port, "127.0.0.1", (uint)((IPEndPoint)local.LocalEndpoint).Port);
            forwarded.RequestReceived += (sender, e) => _checked.Enqueue(_receiver.CheckPortForwardingRequest("127.0.0.1", port, e.OriginatorHost, (int)e.OriginatorPort));
            forwarded.Closing += (sender, e) => local.Stop();
            _client.AddForwardedPort(forwarded);
            forwarded.Start();
            new Thread(() => Accept(local)) { IsBackground = true }.Start();
        }

        private void Accept(TcpListener local)
        {
            try
            {
                while (true)
                {
                    TcpClient tcp = local.AcceptTcpClient();
                    PortForwardingCheckResult result;
                    if (_checked.TryDequeue(out result) && result.allowed)
                    {
                        SSHChannel channel = new SSHChannel(tcp.GetStream(), result.channel);
                        _receiver.EstablishPortforwarding(result.channel, channel);
                        channel.Start();
                    }
                    else
                    {
                        tcp.Close();
                    }
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
        }

        /// <summary>
        /// Closes the connection
        /// </summary>
        public void Disconnect(string msg)
        {
            // a receiver may disconnect again from a channel that this disconnect closes
            lock (_client)
            {
                if (_disconnected)
                {
                    return;
                }
                _disconnected = true;
                _client.Disconnect();
            }
            _receiver.OnConnectionClosed();
        }
    }

    /// <summary>
    /// A channel of an SSH connection: its output goes to its receiver
    /// </summary>
    public class SSHChannel
    {
        private readonly Stream _stream;
        private readonly ISSHChannelEventReceiver _receiver;
        private volatile bool _closed;

        internal SSHChannel(Stream stream, ISSHChannelEventReceiver receiver)
        {
            _stream = stream;
            _receiver = receiver;
        }

        internal void Start()
        {
            new Thread(Pump) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends text to the channel
        /// </summary>
        public void Send(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            _stream.Write(data, 0, data.Length);
            _stream.Flush();
        }

        /// <summary>
        /// Closes the channel
        /// </summary>
        public void Close()
        {
            _closed = true;
            _stream.Dispose();
        }

        private void Pump()
        {
            _receiver.OnChannelReady();
            byte[] buffer = new byte[4096];
            try
            {
                int length;
                while (0 < (length = _stream.Read(buffer, 0, buffer.Length)))
                {
                    _receiver.OnData(buffer, 0, length);
                }
                _receiver.OnChannelEOF();
            }
            catch (Exception ex)
            {
                if (!_closed)
                {
                    _receiver.OnChannelError(ex, ex.Message);
                }
            }
            Close();
            _receiver.OnChannelClosed();
        }
    }
}
