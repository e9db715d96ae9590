using System;
using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.ComponentModel;

namespace DraveTor.Sentient
{
    /// <summary>
    /// Converts images to and from bytes with an optional gzip step, and captures the screen or a
    /// window through Win32 and GDI calls.
    /// </summary>
    public class ImageUtils
    {
        private static TypeConverter _typeConverter;
        private static System.Type _imageType;
        /// <summary>
        /// The converter for Image is looked up on first use and then reused for every later
        /// conversion.
        /// </summary>
        private static TypeConverter GetConverter()
        {
            if ((_typeConverter == null))
            {
                _typeConverter = TypeDescriptor.GetConverter(GetImageType);

            }

            return _typeConverter;
        }

        private static Type GetImageType
        {
            get
            {
                if (_imageType == null)
                {
                    _imageType = typeof(Image);
                }

                return _imageType;
            }
        }


        /// <summary>
        /// A null image gives a null result rather than an empty array. With compression on, the
        /// bytes carry the 4-byte length prefix that Decompress expects.
        /// </summary>
        public static byte[] GetBytesFromImage(Image Image, bool CompressResult)
        {
            byte[] Result = null;
            if ((Image != null))
            {        //If image is null then return nothing 
                Result = (byte[])GetConverter().ConvertTo(Image, typeof(byte[]));
                if (CompressResult)
                {
                    Result = Compress(Result);
                }
            }

            return Result;
        }

        /// <summary>
        /// IsCompressed must match how the bytes were produced. Passing the prefixed gzip form as
        /// plain image bytes, or the reverse, makes the conversion fail. Null input gives a null
        /// image.
        /// </summary>
        public static Image GetImageFromBytes(byte[] Bytes, bool IsCompressed)
        {

            Image Result = null;

            if ((Bytes != null))
            {
                if (IsCompressed)
                {
                    Bytes = Decompress(Bytes);
                }
                Result = (Image)GetConverter().ConvertFrom(Bytes);

            }

            return Result;
        }

        /// <summary>
        /// The weights 0.3, 0.59 and 0.11 add up to 1, so every channel gets the same brightness.
        /// For example, pure red (255,0,0) becomes about 77 in R, G and B. Alpha passes through
        /// unchanged. The caller owns the returned bitmap.
        /// </summary>
        public static Bitmap ToGrayscale(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(
              new float[][] 
                  {
                     new float[] {.3f, .3f, .3f, 0, 0},
                     new float[] {.59f, .59f, .59f, 0, 0},
                     new float[] {.11f, .11f, .11f, 0, 0},
                     new float[] {0, 0, 0, 1, 0},
                     new float[] {0, 0, 0, 0, 1}
                  });

            //create some image attributes
            ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(original, new System.Drawing.Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, System.Drawing.GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();

            return newBitmap;
        }

        /// <summary>
        /// The output is the original length as 4 bytes in machine byte order, followed by the gzip
        /// data. For example, 1000 input bytes that gzip to 300 give 304 bytes starting with 1000.
        /// </summary>
        public static byte[] Compress(byte[] Buffer)
        {

            using (System.IO.MemoryStream MemoryStream = new System.IO.MemoryStream())
            {
                // The MemoryStream is left open so it can still be read after the gzip stream is
                // closed.
                using (System.IO.Compression.GZipStream GZipStream = new System.IO.Compression.GZipStream(MemoryStream, System.IO.Compression.CompressionMode.Compress, true))
                {
                    GZipStream.Write(Buffer, 0, Buffer.Length);
                    GZipStream.Flush();
                    // Closing writes the gzip footer, so the stream must be closed before the
                    // MemoryStream is read back.
                    GZipStream.Close();

                    MemoryStream.Position = 0;
                    byte[] Result = new byte[MemoryStream.Length];
                    MemoryStream.Read(Result, 0, Result.Length);
                    byte[] BufferWithLength = new byte[Result.Length + 4];


                    System.Buffer.BlockCopy(Result, 0, BufferWithLength, 4, Result.Length);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Buffer.Length), 0, BufferWithLength, 0, 4);
                    return BufferWithLength;
                }
            }
        }

        /// <summary>
        /// Expects the layout written by Compress. The first 4 bytes give the size of the result
        /// array, and the rest is gzip data.
        /// </summary>
        public static byte[] Decompress(byte[] Buffer)
        {

            using (System.IO.MemoryStream MemoryStream = new System.IO.MemoryStream())
            {
                int length = System.BitConverter.ToInt32(Buffer, 0);
                MemoryStream.Write(Buffer, 4, Buffer.Length - 4);


                byte[] Result = new byte[length];
                MemoryStream.Position = 0;
                using (System.IO.Compression.GZipStream GZipStream = new System.IO.Compression.GZipStream(MemoryStream, System.IO.Compression.CompressionMode.Decompress))
                {
                    GZipStream.Read(Result, 0, Result.Length);
                    return Result;
                }
            }
        }

        /// <summary>
        /// Creates an Image object containing a screen shot of the entire desktop
        /// </summary>
        /// <returns></returns>
        public static Image CaptureScreen()
        {
            return CaptureWindow(User32.GetDesktopWindow());
        }

        /// <summary>
        /// Creates an Image object containing a screen shot of a specific window
        /// </summary>
        /// <param name="handle">The handle to the window. (In windows forms, this is obtained by the Handle property)</param>
        /// <returns></returns>
        /// <example>
        /// CaptureWindow(MyFormName.Handle);
        /// CaptureWindow(MyControlName.Handle);
        /// </example>
        public static Image CaptureWindow(IntPtr handle)
        {
            // get te hDC of the target window
            IntPtr hdcSrc = User32.GetWindowDC(handle);
            // get the size
            User32.RECT windowRect = new User32.RECT();
            // Width and height come from the window rectangle in screen coordinates, including the
            // frame.
            User32.GetWindowRect(handle, ref  windowRect);
            int width = windowRect.right - windowRect.left;
            int height = windowRect.bottom - windowRect.top;
            // create a device context we can copy to
            IntPtr hdcDest = Gdi32.CreateCompatibleDC(hdcSrc);
            // create a bitmap we can copy it to
            IntPtr hBitmap = Gdi32.CreateCompatibleBitmap(hdcSrc, width, height);
            // select the bitmap object
            IntPtr hOld = Gdi32.SelectObject(hdcDest, hBitmap);
            // bitblt over
            Gdi32.BitBlt(hdcDest, 0, 0, width, height, hdcSrc, 0, 0, Gdi32.SRCCOPY);
            // restore selection
            Gdi32.SelectObject(hdcDest, hOld);
            // clean up 
            Gdi32.DeleteDC(hdcDest);
            // The bitmap was deselected before the memory DC was deleted, so it survives for the
            // conversion below.
            User32.ReleaseDC(handle, hdcSrc);

            // get a .NET image object for it
            Bitmap img = System.Drawing.Image.FromHbitmap(hBitmap);
            // free up the Bitmap object
            Gdi32.DeleteObject(hBitmap);

            // Image.FromHbitmap makes its own copy, which is why the GDI bitmap could be deleted.
            // The caller owns the returned image.
            return img;
        }

        /// <summary>
        /// Captures a screen shot of a specific window, and saves it to a file
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="filename"></param>
        /// <param name="format"></param>
        public static void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Image img = CaptureWindow(handle);
            img.Save(filename, format);
        }

        /// <summary>
        /// Captures a screen shot of the entire desktop, and saves it to a file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="format"></param>
        public static void CaptureScreenToFile(string filename, ImageFormat format)
        {
            Image img = CaptureScreen();
            img.Save(filename, format);
        }
    }

}
