// Stand-in for a GT730 GPS logger stick (not the real device), for running and testing DraveTor without one.
// It plays the stick on a pseudo-terminal linked as /dev/ttyUSB<n> and records itself where Windows records a
// USB serial port (HKLM\SYSTEM\CurrentControlSet\Enum\USB\VID_xxxx&PID_xxxx\<instance>, in Mono's registry)
// while it runs, as if plugged in; Ctrl-C, SIGTERM or the end of its standard input unplug it.
//
//   mono GT730.exe [--old] [--corrupt-sector N] TRACKFILE
//
// TRACKFILE: one point a line, "time, latitude, longitude, speed" (UTC ISO time, degrees, km/h); it fills the
// log. --old plays the old generation (Prolific VID_067B PID_2303) instead of the new (STM VID_0483 PID_5740).
// --corrupt-sector N damages sector N on the line so that it fails its checksum.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Mono.Unix;
using Mono.Unix.Native;

namespace GT730
{
    internal static class Program
    {
        private const string UsbEnumKey = @"SYSTEM\CurrentControlSet\Enum\USB\";
        private static readonly object StopLock = new object();
        private static string _link;
        private static string _instanceKey;

        private static int Main(string[] args)
        {
            bool old = args.Contains("--old");
            int corrupt = Array.IndexOf(args, "--corrupt-sector");
            string track = args.LastOrDefault();
            if (track == null || track.StartsWith("--") || (corrupt >= 0 && corrupt + 1 >= args.Length - 1))
            {
                Console.Error.WriteLine("usage: mono GT730.exe [--old] [--corrupt-sector N] TRACKFILE");
                return 2;
            }
            var stick = new Stick(old, File.ReadAllLines(track), corrupt < 0 ? -1 : int.Parse(args[corrupt + 1]));

            // A raw pseudo-terminal; the stand-in keeps the slave open too, so the master never hangs up
            // between the program's sessions.
            int master = posix_openpt(0x102); // O_RDWR | O_NOCTTY
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                Console.Error.WriteLine("no pseudo-terminal available");
                return 1;
            }
            string slaveName = Marshal.PtrToStringAnsi(ptsname(master));
            int slave = open(slaveName, 0x102);
            var termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);

            for (int n = 0; _link == null && n < 256; n++)
            {
                if (symlink(slaveName, "/dev/ttyUSB" + n) == 0)
                {
                    _link = "/dev/ttyUSB" + n;
                }
            }
            if (_link == null)
            {
                Console.Error.WriteLine("cannot link /dev/ttyUSB<n> (root needed)");
                return 1;
            }
            _instanceKey = UsbEnumKey + stick.Vpid + @"\GT730_" + Path.GetFileName(_link);
            try
            {
                using (RegistryKey instance = Registry.LocalMachine.CreateSubKey(_instanceKey))
                using (RegistryKey parameters = instance.CreateSubKey("Device Parameters"))
                {
                    instance.SetValue("FriendlyName", stick.DriverName + " (" + _link + ")");
                    parameters.SetValue("PortName", _link);
                }

                new Thread(() => { while (Console.In.Read() >= 0) { } Stop(0); }) { IsBackground = true }.Start();
                new Thread(() => { UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) }); Stop(0); }) { IsBackground = true }.Start();

                Console.WriteLine("GT730 stand-in ({0}, firmware {1}) on {2}", stick.Vpid, stick.Firmware, _link);
                stick.Run(new UnixStream(master));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                Stop(1);
            }
            Stop(0);
            return 0;
        }

        /// <summary>Unplugs the stick: removes its registry record and its port link, then ends the program.</summary>
        private static void Stop(int exitCode)
        {
            lock (StopLock)
            {
                Registry.LocalMachine.DeleteSubKeyTree(_instanceKey, false);
                File.Delete(_link);
                Environment.Exit(exitCode);
            }
        }

        [DllImport("libc")]
        private static extern int posix_openpt(int flags);

        [DllImport("libc")]
        private static extern int grantpt(int fd);

        [DllImport("libc")]
        private static extern int unlockpt(int fd);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);

        [DllImport("libc")]
        private static extern int open(string path, int flags);

        [DllImport("libc")]
        private static extern int symlink(string target, string linkPath);

        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        private static extern int tcsetattr(int fd, int optionalActions, byte[] termios);

        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);
    }
}
