using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace DraveTor.Sentient
{
    /// <summary>
    /// Listens on loopback for the remote side. The graphics port takes frames, each the length of
    /// the image bytes as 4 bytes in machine byte order followed by
    /// ImageUtils.GetBytesFromImage(image, true). The input port gets every queued InputPacket,
    /// serialized with BinaryFormatter.
    /// </summary>
    public class SentientServer : IDisposable
    {
        private readonly BlockingCollection<InputPacket> _inputQueue = new BlockingCollection<InputPacket>();
        private CancellationTokenSource _stop;
        private TcpListener _graphicsListener;
        private TcpListener _inputListener;

        public event EventHandler<ImageReceivedEventArgs> ImageReceived;

        /// <summary>
        /// The input port only carries packets out to the remote side, so nothing raises this yet.
        /// </summary>
        public event EventHandler<InputReceivedEventArgs> InputReceived;

        /// <summary>
        /// Packets wait in the queue until a remote side is connected to the input port.
        /// </summary>
        public void AppendInput(InputPacket Packet)
        {
            _inputQueue.Add(Packet);
        }

        /// <summary>
        /// ImageReceived is raised on the synchronization context of the caller, so a viewer started
        /// from the UI thread repaints on it.
        /// </summary>
        public void StartServer(int graphicsPort, int inputPort)
        {
            StopServer();
            SynchronizationContext context = SynchronizationContext.Current;
            CancellationToken token = (_stop = new CancellationTokenSource()).Token;
            TcpListener graphicsListener = _graphicsListener = new TcpListener(IPAddress.Loopback, graphicsPort);
            TcpListener inputListener = _inputListener = new TcpListener(IPAddress.Loopback, inputPort);
            graphicsListener.Start();
            inputListener.Start();
            new Thread(() => ReceiveImages(graphicsListener, context, token)) { IsBackground = true }.Start();
            new Thread(() => SendInput(inputListener, token)) { IsBackground = true }.Start();
        }

        public void StopServer()
        {
            _stop?.Cancel();
            _graphicsListener?.Stop();
            _inputListener?.Stop();
            _stop = null;
            _graphicsListener = null;
            _inputListener = null;
        }

        /// <summary>
        /// A sender that closes or sends a bad frame is dropped and the next one is accepted.
        /// </summary>
        private void ReceiveImages(TcpListener listener, SynchronizationContext context, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (token.Register(client.Close))
                    using (BinaryReader reader = new BinaryReader(client.GetStream()))
                    {
                        byte[] length;
                        while ((length = reader.ReadBytes(4)).Length == 4)
                        {
                            Image image = ImageUtils.GetImageFromBytes(reader.ReadBytes(BitConverter.ToInt32(length, 0)), true);
                            SendOrPostCallback raise = state => ImageReceived?.Invoke(this, new ImageReceivedEventArgs(image));
                            if (context != null) { context.Post(raise, null); } else { raise(null); }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A packet taken while the remote side is going away is lost with the connection.
        /// </summary>
        private void SendInput(TcpListener listener, CancellationToken token)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            while (!token.IsCancellationRequested)
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        while (true)
                        {
                            formatter.Serialize(stream, _inputQueue.Take(token));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public void Dispose()
        {
            StopServer();
            _inputQueue.Dispose();
        }
    }
}
