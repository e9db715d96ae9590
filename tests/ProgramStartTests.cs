using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using DraveTor.UI.Forms;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// The program's start as start.sh runs it: DraveTor.UI.exe from build/DraveTor.UI/Debug in its own Mono
    /// process, on a new install (its fixed data folder, Program.ApplicationDataFolder, is moved aside meanwhile), with
    /// the stick stand-in plugged in. The test closes each window the program puts up as a user closes a window
    /// (WM_DELETE_WINDOW through Xlib), and last the main window, which it tells from the others by its size.
    /// </summary>
    public class ProgramStartTests
    {
        /// <summary>The sizes of the splash and of the main window, as their designers give them; the dialogs are smaller.</summary>
        private const int SplashWidth = 400, SplashHeight = 242, MainWidth = 966, MainHeight = 640;

        /// <summary>The program's data folder; read here, it is made if it was missing.</summary>
        internal static string DataFolder => ((string)typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetProperty("ApplicationDataFolder", BindingFlags.Static | BindingFlags.Public).GetValue(null)).Replace('\\', '/');

        internal static bool IsSplash(Shown Window) => Window.Width == SplashWidth && Window.Height == SplashHeight;

        internal static bool IsMain(Shown Window) => Window.Width >= MainWidth && Window.Height >= MainHeight;

        private delegate int XErrorHandler(IntPtr Display, IntPtr ErrorEvent);

        // A window closed between listing and reading it gives BadWindow, on which Xlib's own handler ends the process.
        private static readonly XErrorHandler IgnoreErrors = (Display, ErrorEvent) => 0;

        [Fact]
        public void NewInstallStartsToTheMainWindowWithTheStickFound()
        {
            string dataFolder = DataFolder;
            string aside = dataFolder.TrimEnd('/') + " " + Guid.NewGuid();
            bool existed = Directory.Exists(dataFolder) && Directory.EnumerateFileSystemEntries(dataFolder).Any();
            if (existed)
            {
                Directory.Move(dataFolder, aside);
            }
            string track = Path.GetTempFileName();
            File.WriteAllLines(track, new[] { "2024-03-01T08:00:00Z, -33.9, 18.4, 50", "2024-03-01T08:01:00Z, -33.91, 18.41, 50" });
            Process stick = null;
            Process program = null;
            try
            {
                stick = Mono(AppDomain.CurrentDomain.BaseDirectory, "GT730.exe \"" + track + "\"", true);
                Assert.Contains(" on /dev/ttyUSB", stick.StandardOutput.ReadLine());
                HashSet<IntPtr> others = TestWindows();
                program = Mono(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "DraveTor.UI", "Debug"), "DraveTor.UI.exe", false);

                List<string> closed = CloseWindowsToTheMainWindow(program, others, TimeSpan.FromSeconds(120), out bool mainClosed);
                Assert.True(program.WaitForExit(30000), "still running after closing: " + string.Join(", ", closed));
                Assert.Equal(0, program.ExitCode);
                Assert.Contains("Register New Device", closed);
                Assert.True(mainClosed);
                Assert.True(new FileInfo(dataFolder + "llb.s3db").Length > 0);
                Assert.True(File.Exists(dataFolder + "DraveTor.Updater.exe"));
            }
            finally
            {
                if (program != null && !program.HasExited)
                {
                    program.Kill();
                }
                if (stick != null)
                {
                    stick.StandardInput.Close();
                    if (!stick.WaitForExit(10000))
                    {
                        stick.Kill();
                    }
                }
                File.Delete(track);
                if (Directory.Exists(dataFolder))
                {
                    Directory.Delete(dataFolder, true);
                }
                if (existed)
                {
                    Directory.Move(aside, dataFolder);
                }
                else
                {
                    Directory.CreateDirectory(dataFolder); // as the program's data folder property left it
                }
            }
        }

        /// <summary>Runs a program of Folder under Mono as start.sh does; Redirect keeps its standard input open.</summary>
        internal static Process Mono(string Folder, string Arguments, bool Redirect)
        {
            var start = new ProcessStartInfo("mono", Arguments)
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardInput = Redirect,
                RedirectStandardOutput = Redirect
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        /// <summary>The windows on the display before the program starts: those of the tests run before this one.</summary>
        internal static HashSet<IntPtr> TestWindows()
        {
            XSetErrorHandler(IgnoreErrors);
            IntPtr display = XOpenDisplay(null);
            try
            {
                return new HashSet<IntPtr>(ShownWindows(display).Keys);
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>
        /// Once the splash is gone, closes every window shown but the main window, once each, until the main window is
        /// shown alone, and then the main window (MainClosed). Windows of Others are not the program's. Returns the
        /// titles of the others closed, in order.
        /// </summary>
        private static List<string> CloseWindowsToTheMainWindow(Process Program, HashSet<IntPtr> Others, TimeSpan Timeout, out bool MainClosed)
        {
            var closed = new HashSet<IntPtr>();
            var titles = new List<string>();
            MainClosed = false;
            IntPtr display = XOpenDisplay(null);
            try
            {
                for (DateTime end = DateTime.UtcNow + Timeout; !Program.HasExited && DateTime.UtcNow < end; Thread.Sleep(500))
                {
                    Dictionary<IntPtr, Shown> shown = ShownWindows(display);
                    foreach (IntPtr window in Others)
                    {
                        shown.Remove(window);
                    }
                    if (shown.Values.Any(IsSplash))
                    {
                        continue; // the splash runs on a thread of its own: Mono's drawing is not safe to race with it
                    }
                    List<IntPtr> dialogs = shown.Keys.Where(window => !IsMain(shown[window])).ToList();
                    IntPtr main = shown.Keys.Except(dialogs).FirstOrDefault();
                    if (dialogs.Count == 0 && main != IntPtr.Zero)
                    {
                        MainClosed = true;
                        Close(display, main);
                        break;
                    }
                    foreach (IntPtr window in dialogs.Except(closed).ToList())
                    {
                        closed.Add(window);
                        titles.Add(shown[window].Title);
                        Close(display, window, shown[window].Title);
                    }
                }
            }
            finally
            {
                XCloseDisplay(display);
            }
            return titles;
        }

        internal struct Shown
        {
            public string Title;
            public int Width, Height;
        }

        internal static Dictionary<IntPtr, Shown> ShownWindows(IntPtr Display)
        {
            var shown = new Dictionary<IntPtr, Shown>();
            XQueryTree(Display, XDefaultRootWindow(Display), out _, out _, out IntPtr children, out int count);
            var windows = new IntPtr[count];
            if (count > 0)
            {
                Marshal.Copy(children, windows, 0, count);
                XFree(children);
            }
            foreach (IntPtr window in windows)
            {
                if (XGetWindowAttributes(Display, window, out XWindowAttributes attributes) != 0 && attributes.MapState == 2 && XFetchName(Display, window, out IntPtr name) != 0)
                {
                    shown[window] = new Shown { Title = Marshal.PtrToStringAnsi(name), Width = attributes.Width, Height = attributes.Height };
                    XFree(name);
                }
            }
            return shown;
        }

        internal static void Close(IntPtr Display, IntPtr Window)
        {
            var message = new XClientMessageEvent
            {
                Type = 33, // ClientMessage
                Window = Window,
                MessageType = XInternAtom(Display, "WM_PROTOCOLS", false),
                Format = 32,
                Data0 = XInternAtom(Display, "WM_DELETE_WINDOW", false)
            };
            XSendEvent(Display, Window, false, IntPtr.Zero, ref message);
            XFlush(Display);
        }

        /// <summary>
        /// Closes Window as a user does: with its close box, or, for the question that a registration wizard closed so asks,
        /// with Return on its default button, Yes.
        /// </summary>
        internal static void Close(IntPtr Display, IntPtr Window, string Title)
        {
            if (Title != "Register device")
            {
                Close(Display, Window);
                return;
            }
            foreach (int type in new[] { 2, 3 }) // KeyPress, KeyRelease
            {
                var key = new XKeyEvent { Type = type, Display = Display, Window = Window, Root = XDefaultRootWindow(Display), Keycode = XKeysymToKeycode(Display, (IntPtr)0xff0d), SameScreen = 1 };
                XSendEvent(Display, Window, true, (IntPtr)3, ref key);
            }
            XFlush(Display);
        }

        /// <summary>Xlib's XKeyEvent (x86-64), as large as an XEvent.</summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XKeyEvent
        {
            public int Type;
            public IntPtr Serial;
            public int SendEvent;
            public IntPtr Display, Window, Root, Subwindow, Time;
            public int X, Y, XRoot, YRoot;
            public uint State, Keycode;
            public int SameScreen;
        }

        /// <summary>Xlib's XWindowAttributes (x86-64), of which the size and map_state (2: viewable) are read.</summary>
        [StructLayout(LayoutKind.Explicit, Size = 136)]
        private struct XWindowAttributes
        {
            [FieldOffset(8)]
            public int Width;
            [FieldOffset(12)]
            public int Height;
            [FieldOffset(92)]
            public int MapState;
        }

        /// <summary>Xlib's XClientMessageEvent, as large as an XEvent.</summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XClientMessageEvent
        {
            public int Type;
            public IntPtr Serial;
            public int SendEvent;
            public IntPtr Display;
            public IntPtr Window;
            public IntPtr MessageType;
            public int Format;
            public IntPtr Data0;
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XSetErrorHandler(XErrorHandler Handler);

        [DllImport("libX11.so.6")]
        internal static extern IntPtr XOpenDisplay(string Name);

        [DllImport("libX11.so.6")]
        internal static extern int XCloseDisplay(IntPtr Display);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr Display);

        [DllImport("libX11.so.6")]
        private static extern int XQueryTree(IntPtr Display, IntPtr Window, out IntPtr Root, out IntPtr Parent, out IntPtr Children, out int Count);

        [DllImport("libX11.so.6")]
        private static extern int XGetWindowAttributes(IntPtr Display, IntPtr Window, out XWindowAttributes Attributes);

        [DllImport("libX11.so.6")]
        private static extern int XFetchName(IntPtr Display, IntPtr Window, out IntPtr Name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr Display, string Name, bool OnlyIfExists);

        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr Display, IntPtr Window, bool Propagate, IntPtr EventMask, ref XClientMessageEvent Event);

        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr Display, IntPtr Window, bool Propagate, IntPtr EventMask, ref XKeyEvent Event);

        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr Display, IntPtr Keysym);

        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr Display);

        [DllImport("libX11.so.6")]
        private static extern int XFree(IntPtr Data);
    }
}
