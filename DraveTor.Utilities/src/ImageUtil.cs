using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace DraveTor.Utilities
{
    /// <summary>
    /// A set of extended Image routines
    /// </summary>
    public static class ImageUtil
    {

        public static Image ImageDrawText(Image Input, string Value)
        {
            // The default font and brush are drawn in red at (10, 10). The font created here is
            // never disposed.
            return ImageDrawText(Input, Value, new System.Drawing.Font("Tahoma",
                 8, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, GraphicsUnit.Pixel),
                Brushes.Red, new Point(10, 10));
        }

        /// <summary>
        /// Draw text onto an image and return modified image
        /// </summary>
        public static Image ImageDrawText(Image Input, string Value, Font Font,
                Brush Brush, Point Location)
        {

            // The output is a new bitmap the size of the input, so the caller's image is never
            // drawn on and the caller owns and disposes the result.
            System.Drawing.Image ImageOutput = new Bitmap(Input.Width, Input.Height);

            using (var graph = Graphics.FromImage(ImageOutput))
            {
                // The source is copied first so the text is drawn over it rather than hidden
                // beneath it.
                graph.DrawImage(Input, new Rectangle(0, 0, Input.Width, Input.Height));

                graph.DrawString(Value, Font, Brush, Location);

            }

            return ImageOutput;

        }

        // ---------------------------------------------------------------------------
        /// <summary>  
        ///     Resize the image to the specified width and height.
        ///     http://stackoverflow.com/questions/1922040/resize-a-bitmap-c-sharp
        /// </summary>  
        /// <param name="Input">The image to resize.</param>  
        /// <param name="NewSize">The new width and height in pixels.</param>  
        /// <returns>The resized image.</returns>  
        // ---------------------------------------------------------------------------
        public static Image ImageResize(Image Input, Size NewSize)
        {

            // The output always has exactly NewSize, so the aspect ratio is not kept. For example,
            // 400x300 resized to 100x100 comes out squashed.
            System.Drawing.Image ImageOutput = new Bitmap(NewSize.Width, NewSize.Height);

            using (var graph = Graphics.FromImage(ImageOutput))
            {

                // Set high quality interpolation so the image renders nicely
                graph.InterpolationMode = InterpolationMode.HighQualityBicubic;

                // Draw the image onto the new smaller version
                graph.DrawImage(Input, new Rectangle(0, 0, ImageOutput.Width, ImageOutput.Height),
                new Rectangle(0, 0, Input.Width, Input.Height), GraphicsUnit.Pixel);

            }

            return ImageOutput;
        }


        // ---------------------------------------------------------------------------
        /// <summary>          
        ///     Crops an image to the specified area
        ///     http://stackoverflow.com/questions/734930/how-to-crop-an-image-using-c
        /// </summary>         
        // ---------------------------------------------------------------------------
        public static System.Drawing.Image ImageCrop(Image Input, Rectangle Area)
        {
            // The output takes the size of Area. Any part of Area that lies outside the input
            // stays transparent.
            System.Drawing.Image ImageOutput = new Bitmap(Area.Width, Area.Height);
            using (var graph = Graphics.FromImage(ImageOutput))
            {
                // Set high quality interpolation so the image renders nicely
                graph.InterpolationMode = InterpolationMode.HighQualityBicubic;

                // Drawing at the negative offset puts Area's top-left corner at (0, 0) of the
                // output. For example, Area (50, 20) draws the input at (-50, -20).
                graph.DrawImage(Input, new Rectangle(-Area.Left, -Area.Top, Input.Width, Input.Height));
            }


            return ImageOutput;
        }

        // ---------------------------------------------------------------------------
        /// <summary>
        /// Returns an image converted to greyscale
        /// </summary> 
        public static Image ImageGreyscale(Image Input)
        {

            // The output is a new bitmap, so the input is left unchanged.
            System.Drawing.Image ImageOutput = new Bitmap(Input.Width, Input.Height);

            using (var graph = Graphics.FromImage(ImageOutput))
            {
                // Set high quality interpolation so the image renders nicely
                graph.InterpolationMode = InterpolationMode.HighQualityBicubic;

                //create a color matrix object  
                ColorMatrix ColourMatrix = new ColorMatrix(
                    new float[][] 
                    {
                        new float[] {.3f, .3f, .3f, 0, 0},
                        new float[] {.59f, .59f, .59f, 0, 0},
                        new float[] {.11f, .11f, .11f, 0, 0},
                        new float[] {0, 0, 0, 1, 0},
                        new float[] {0, 0, 0, 0, 1}
                    }
                );

                //create image attributes  
                using (var imageatt = new ImageAttributes())
                {

                    //set the color(grey) matrix  
                    imageatt.SetColorMatrix(ColourMatrix);

                    // The rows weight the input R, G and B by 0.3, 0.59 and 0.11. They sum to 1,
                    // so white stays white. The alpha row passes alpha through unchanged.
                    graph.DrawImage(Input, new Rectangle(0, 0, Input.Width, Input.Height),
                       0, 0, Input.Width, Input.Height, GraphicsUnit.Pixel, imageatt);

                }
            }
            return ImageOutput;
        }

        /// <summary>
        /// Put a count of images onto a bitmap image
        /// </summary>
        /// <param name="Bitmap"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public static Image AddCount(Bitmap Bitmap, int Count)
        {
            // This draws directly onto the bitmap passed in and returns that same object, so the
            // caller's bitmap is modified.
            using (var graph = Graphics.FromImage(Bitmap))
            {
                using (Font font1 = new Font("Arial", 8, FontStyle.Bold))
                {
                    using (SolidBrush drawBrush = new SolidBrush(Color.White))
                    {
                        var area = new Rectangle(0, 0, Bitmap.Width, Bitmap.Height);
                        var drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Center;
                        drawFormat.LineAlignment = StringAlignment.Center;
                        graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                        // The count is centred in the whole bitmap, in white, 8pt Arial bold.
                        graph.DrawString(Count.ToString(), font1, drawBrush, area, drawFormat);

                        drawBrush.Dispose();
                    }
                }
            }
            return Bitmap;
        }

        /// <summary>
        /// Convert an image object (class Image) to a stream of byte data
        /// </summary>
        public static byte[] GetBytesFromImage(Image Image)
        {

            byte[] imgBytes = null;

            // A null image returns null instead of throwing.
            if (Image != null)
            {
                imgBytes = (byte[])TypeDescriptor.GetConverter(Image.GetType()).ConvertTo(Image, typeof(byte[]));
            }
            return imgBytes;

        }

        /// <summary>
        /// Convert a stream of byte data to an image object (class Image)
        /// </summary>
        public static Image GetImageFromBytes(byte[] Bytes)
        {

            Image Image = null;

            // A null byte array returns null instead of throwing.
            if (Bytes != null)
            {
                Image = (Image)TypeDescriptor.GetConverter(typeof(Image)).ConvertFrom(Bytes);
            }

            return Image;

        }



    }
}
