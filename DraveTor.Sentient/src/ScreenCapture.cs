using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DraveTor.Sentient
{
    /// <summary>
    /// Captures a form or a screen into encoded bytes, optionally in grayscale and with the mouse
    /// cursor drawn in.
    /// </summary>
    class ScreenCapture
    {
        public static byte[] CaptureWindow(Form Form, bool MustCompress, bool Grayscale)
        {
            {
                Rectangle Bounds = Form.Bounds;
                // The form is copied from the screen, so anything covering it is captured as well.
                using (Bitmap FormImage = new Bitmap(Bounds.Width, Bounds.Height))
                {
                    using (Graphics GraphicsBitmap = Graphics.FromImage(FormImage))
                    {
                        //Copy image from screen
                        GraphicsBitmap.CopyFromScreen(new Point(Bounds.Left, Bounds.Top), Point.Empty, Bounds.Size);
                    }
                    return GetBytes(FormImage, Grayscale, MustCompress);
                }
            }
        }
        public static byte[] CaptureScreen(Screen screen, bool MustCompress, bool Grayscale, bool IncludeMouseCursor)
        {

            int MouseX = 0;
            int MouseY = 0;
            Rectangle Bounds = screen.Bounds;
            // The cursor is read before the screen is copied. It is null when the cursor is hidden
            // or cannot be read.
            Bitmap MouseImage = CaptureCursor(ref MouseX, ref MouseY);
            using (Bitmap ScreenImage = new Bitmap(Bounds.Width, Bounds.Height))
            {
                using (Graphics GraphicsBitmap = Graphics.FromImage(ScreenImage))
                {
                    //Copy image from screen
                    GraphicsBitmap.CopyFromScreen(screen.Bounds.Left, 0, 0, 0, Bounds.Size);

                    if (IncludeMouseCursor && MouseImage != null)
                    {
                        // MouseX and MouseY are already moved back by the hotspot, so the cursor
                        // image lines up with the pointer.
                        Rectangle cursorBounds = new Rectangle(MouseX, MouseY, MouseImage.Width, MouseImage.Height);
                        GraphicsBitmap.DrawImage(MouseImage, cursorBounds);
                        GraphicsBitmap.Flush();
                    }
                }
                return GetBytes(ScreenImage, Grayscale, MustCompress);
            }
        }

        private static byte[] GetBytes(Bitmap Image, bool Grayscale, bool MustCompress)
        {
            Bitmap InputImage = Image;
            byte[] InputImageBytes = null;
            if (Grayscale)
            {
                // In grayscale mode the colour image is encoded first only to log its size. Those
                // bytes are then replaced.
                InputImageBytes = ImageUtils.GetBytesFromImage(InputImage, MustCompress); ;
                Console.WriteLine(string.Format("Image Properties - Size: {0}, Colour Depth: 'Colour'", InputImageBytes.Length));
                InputImage = ImageUtils.ToGrayscale(InputImage);
            }

            InputImageBytes = ImageUtils.GetBytesFromImage(InputImage, MustCompress);
            Console.WriteLine(string.Format("Image Properties - Size: {0}, Colour Depth: '{1}'", InputImageBytes.Length, 1));
            return InputImageBytes;
        }

        /// <summary>
        /// Returns null and leaves x and y untouched unless the cursor is showing and its icon info
        /// can be read.
        /// </summary>
        public static Bitmap CaptureCursor(ref int x, ref int y)
        {
            IntPtr HCursor;
            User32.CURSORINFO CursorInfo = new User32.CURSORINFO();
            CursorInfo.cbSize = Marshal.SizeOf(CursorInfo);
            if (User32.GetCursorInfo(out CursorInfo))
            {
                if (CursorInfo.flags == User32.CURSOR_SHOWING)
                {
                    HCursor = User32.CopyIcon(CursorInfo.hCursor);
                    User32.ICONINFO IconInfo;
                    if (User32.GetIconInfo(HCursor, out IconInfo))
                    {
                        // The hotspot is subtracted so that the top-left of the drawn icon lands
                        // where the pointer's active point is.
                        x = CursorInfo.ptScreenPos.x - IconInfo.xHotspot;
                        y = CursorInfo.ptScreenPos.y - IconInfo.yHotspot;

                        System.Drawing.Icon Icon = Icon.FromHandle(HCursor);
                        return Icon.ToBitmap();
                    }
                }
            }
            return null;
        }
    }
}
