/*
 * Receives connection and channel callbacks from the Routrek.SSHC library and turns channel output
 * into text for the application. OnData decodes each chunk as ASCII and raises setSSHdata with it,
 * while most other callbacks only write to the debug output. The same object is the channel
 * receiver for forwarded ports: CheckPortForwardingRequest accepts the request and names this
 * object as receiver, EstablishPortforwarding stores the channel in _pf, and OnChannelReady sets
 * _ready. On channel EOF _pf is closed, and on channel close _conn is disconnected, so both fields
 * must be set before those events arrive.
 */
using System;
using System.Text;
using Routrek.SSHC;

namespace SSH
{
    public class Reader : ISSHConnectionEventReceiver, ISSHChannelEventReceiver
    {
        public SSHConnection _conn;
        public SSHChannel _pf;
        public bool _ready;
        /// <summary>
        /// Raised from OnData with no null check, so at least one handler must be attached before
        /// any channel data arrives.
        /// </summary>
        public event SetSSHData setSSHdata;//SSH输出数据委托事件
        public delegate void SetSSHData(string sshdata);

        public string returndata;//SSH返回接收到的值

        //SSH输出数据接口
        public string ReturnData
        {
            get { return returndata; }
            set { returndata = value; }
        }
        //处理SSH返回数据
        public void OnData(byte[] data, int offset, int length)
        {
            // Only the length bytes starting at offset are decoded, and ASCII decoding turns each
            // byte above 0x7F into '?'.
            string r = System.Text.Encoding.ASCII.GetString(data, offset, length);

            System.Diagnostics.Debug.WriteLine(r);
            setSSHdata(r);//SSH输出数据
        }
        public void OnDebugMessage(bool always_display, byte[] data)
        {
            System.Diagnostics.Debug.WriteLine("DEBUG: " + System.Text.Encoding.ASCII.GetString(data));
        }
        public void OnIgnoreMessage(byte[] data)
        {
            System.Diagnostics.Debug.WriteLine("Ignore: " + System.Text.Encoding.ASCII.GetString(data));
        }
        public void OnAuthenticationPrompt(string[] msg)
        {
            // Reads msg[0], so the library must pass at least one prompt string.
            System.Diagnostics.Debug.WriteLine("Auth Prompt " + msg[0]);
        }
        public void OnError(Exception error, string msg)
        {
            System.Diagnostics.Debug.WriteLine("ERROR: " + msg);
        }
        public void OnChannelClosed()
        {
            System.Diagnostics.Debug.WriteLine("Channel closed");
            _conn.Disconnect("");
        }
        public void OnChannelEOF()
        {
            _pf.Close();

            System.Diagnostics.Debug.WriteLine("Channel EOF");
        }
        public void OnExtendedData(int type, byte[] data)
        {
            System.Diagnostics.Debug.WriteLine("EXTENDED DATA");
        }
        public void OnConnectionClosed()
        {
            System.Diagnostics.Debug.WriteLine("Connection closed");
        }
        public void OnUnknownMessage(byte type, byte[] data)
        {
            System.Diagnostics.Debug.WriteLine("Unknown Message " + type);
        }

        public void OnChannelReady()
        {
            // Set once the channel reports ready; nothing in this class clears it again.
            _ready = true;
        }
        public void OnChannelError(Exception error, string msg)
        {
            System.Diagnostics.Debug.WriteLine("Channel ERROR: " + msg);
        }
        public void OnMiscPacket(byte type, byte[] data, int offset, int length)
        {
        }
        #region Local Port Forwarding
        public PortForwardingCheckResult CheckPortForwardingRequest(string host, int port, string originator_host, int originator_port)
        {
            PortForwardingCheckResult result = new PortForwardingCheckResult();
            result.allowed = true;
            // Every request is allowed and this object is given as the channel's event receiver.
            result.channel = this;
            return result;
        }
        public void EstablishPortforwarding(ISSHChannelEventReceiver rec, SSHChannel channel)
        {
            // The rec argument is not kept; only the channel is stored, so that OnChannelEOF can
            // close it.
            _pf = channel;
        }
        #endregion
    }
}
