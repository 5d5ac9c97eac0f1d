/*
 * Starts an asynchronous receive loop on an already connected socket, using one
 * SocketAsyncEventArgs and one buffer the size of the socket's ReceiveBufferSize. Each completed
 * receive copies the received bytes, decodes them as UTF-8 into a local string, and re-arms the
 * same args until a receive returns zero bytes, which ends the loop. Completed sends are ignored.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace motion
{
    public class SocketClient
    {
        /// <summary>
        /// 与服务端连接
        /// </summary>
        public void Connect(Socket sock)
        {
            SocketAsyncEventArgs args = new SocketAsyncEventArgs();
            byte[] data = new byte[sock.ReceiveBufferSize];
            args.SetBuffer(data, 0, data.Length);
            args.Completed += new EventHandler<SocketAsyncEventArgs>(SendOrReceiveCompleted);
            // ReceiveAsync returns false when the receive finished synchronously; Completed is
            // then not raised, so the handler is called directly here.
            if (!sock.ReceiveAsync(args))
                SendOrReceiveCompleted(sock, args);
        }
        /// <summary>
        /// 发送或接收完成后执行
        /// </summary>
        private void SendOrReceiveCompleted(object sender, SocketAsyncEventArgs e)
        {
            switch (e.LastOperation)
            {
                case SocketAsyncOperation.Receive:
                    byte[] data = new byte[e.BytesTransferred];//接收到的服务端发的数据
                    Array.Copy(e.Buffer, data, data.Length);
                    string value = Encoding.UTF8.GetString(data);
                    // Zero bytes means the peer closed the connection, so the loop stops; a
                    // synchronous completion recurses into this method, adding one stack frame per
                    // immediate receive.
                    if (0 < e.BytesTransferred && !((Socket)sender).ReceiveAsync(e))//这里不要开社死循环
                        SendOrReceiveCompleted(sender, e);
                    break;
                case SocketAsyncOperation.Send:
                    break;
            }
        }
    }
}
