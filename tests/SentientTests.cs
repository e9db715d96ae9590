using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using DraveTor.Sentient;
using Xunit;

namespace DraveTor.Tests
{
    public class SentientTests
    {
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void FrameOnGraphicsPortArrivesAsImage()
        {
            Image received = null;
            using (SentientServer server = new SentientServer())
            using (ManualResetEventSlim arrived = new ManualResetEventSlim())
            using (Bitmap screen = new Bitmap(40, 30))
            {
                server.ImageReceived += (sender, e) => { received = e.ReceivedImage; arrived.Set(); };
                int graphicsPort = FreePort();
                server.StartServer(graphicsPort, FreePort());
                screen.SetPixel(3, 4, Color.Red);
                byte[] frame = ImageUtils.GetBytesFromImage(screen, true);
                using (TcpClient sender = new TcpClient("127.0.0.1", graphicsPort))
                {
                    sender.GetStream().Write(BitConverter.GetBytes(frame.Length), 0, 4);
                    sender.GetStream().Write(frame, 0, frame.Length);
                    Assert.True(arrived.Wait(10000));
                }
            }
            Assert.Equal(new Size(40, 30), received.Size);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)received).GetPixel(3, 4).ToArgb());
        }

        [Fact]
        public void AppendedInputReachesInputPort()
        {
            using (SentientServer server = new SentientServer())
            {
                int inputPort = FreePort();
                server.StartServer(FreePort(), inputPort);
                server.AppendInput(new InputPacket() { OnMouseClick = new MouseData(new MouseEventArgs(MouseButtons.Left, 1, 5, 6, 0)) });
                using (TcpClient remote = new TcpClient("127.0.0.1", inputPort) { ReceiveTimeout = 10000 })
                {
                    InputPacket packet = (InputPacket)new BinaryFormatter().Deserialize(remote.GetStream());
                    Assert.Equal(MouseButtons.Left, packet.OnMouseClick.Button);
                    Assert.Equal(6, packet.OnMouseClick.Y);
                    Assert.Null(packet.OnKeyDown);
                }
            }
        }
    }
}
