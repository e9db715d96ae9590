using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace DraveTor.Device
{
    /// <summary>
    /// Byte stream to the GT730 with timed reads. On Windows it is a System.IO.Ports.SerialPort; on Unix a
    /// FileStream on the tty set raw through termios, because Mono's SerialPort.Open() fails on devices such
    /// as a pseudo-terminal that reject the modem line ioctls.
    /// </summary>
    public class SerialPortAlt : IDisposable
    {
        private static readonly bool IsUnix = Environment.OSVersion.Platform == PlatformID.Unix;

        // Linux termios speed codes (B4800 ... B230400)
        private static readonly Dictionary<int, uint> UnixSpeeds = new Dictionary<int, uint>
        {
            { 4800, 0xC }, { 9600, 0xD }, { 19200, 0xE }, { 38400, 0xF }, { 57600, 0x1001 }, { 115200, 0x1002 }, { 230400, 0x1003 }
        };

        private SerialPort _port;
        private FileStream _tty;
        private readonly byte[] _buffer = new byte[4096];
        private int _offset;
        private int _count;

        public string PortName { get; private set; }

        public void Open(string portName, uint baud)
        {
            PortName = portName;
            _offset = _count = 0;
            if (IsUnix)
            {
                _tty = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                SetSpeed((int)baud);
                tcflush(Fd, 2); // TCIOFLUSH: drop what the device sent before the port was opened
            }
            else
            {
                _port = new SerialPort(portName, (int)baud);
                _port.Open();
            }
        }

        /// <summary>Sets the line speed (and on Unix raw mode).</summary>
        public void SetSpeed(int baud)
        {
            if (_port != null)
            {
                _port.BaudRate = baud;
                return;
            }
            var termios = new byte[256]; // opaque struct termios, larger than any libc's
            if (tcgetattr(Fd, termios) != 0)
            {
                throw new IOException(PortName + " is not a terminal device");
            }
            cfmakeraw(termios);
            cfsetspeed(termios, UnixSpeeds[baud]);
            tcsetattr(Fd, 0, termios);
        }

        public void Write(byte[] data)
        {
            if (_port != null)
            {
                _port.Write(data, 0, data.Length);
                return;
            }
            _tty.Write(data, 0, data.Length);
            _tty.Flush();
        }

        /// <summary>
        /// Returns the next byte, or -1 when none arrives within timeout milliseconds. Throws IOException
        /// when the device has gone.
        /// </summary>
        public int ReadByte(int timeout)
        {
            if (_offset == _count)
            {
                _offset = 0;
                _count = Fill(timeout);
                if (_count == 0)
                {
                    return -1;
                }
            }
            return _buffer[_offset++];
        }

        private int Fill(int timeout)
        {
            if (_port != null)
            {
                _port.ReadTimeout = Math.Max(timeout, 1);
                try
                {
                    return _port.Read(_buffer, 0, _buffer.Length);
                }
                catch (TimeoutException)
                {
                    return 0;
                }
            }
            var pfd = new PollFd { fd = Fd, events = 1 }; // POLLIN
            int deadline = Environment.TickCount + timeout;
            // poll also returns early (-1, EINTR) when the runtime signals the thread, so wait out the rest
            while (poll(ref pfd, 1, Math.Max(deadline - Environment.TickCount, 0)) <= 0)
            {
                if (deadline - Environment.TickCount <= 0)
                {
                    return 0;
                }
            }
            int read = _tty.Read(_buffer, 0, _buffer.Length);
            if (read == 0)
            {
                throw new IOException(PortName + " was closed by the device");
            }
            return read;
        }

        public void Close()
        {
            _tty?.Dispose();
            _tty = null;
            _port?.Close();
            _port = null;
        }

        public void Dispose()
        {
            Close();
        }

        private int Fd { get { return _tty.SafeFileHandle.DangerousGetHandle().ToInt32(); } }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fds, uint nfds, int timeout);

        [DllImport("libc", SetLastError = true)]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc", SetLastError = true)]
        private static extern int tcsetattr(int fd, int optionalActions, byte[] termios);

        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);

        [DllImport("libc")]
        private static extern int cfsetspeed(byte[] termios, uint speed);

        [DllImport("libc")]
        private static extern int tcflush(int fd, int queueSelector);
    }
}
