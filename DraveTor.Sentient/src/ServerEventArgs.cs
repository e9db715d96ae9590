using System;
using System.Windows.Forms;

namespace DraveTor.Sentient
{
    /// <summary>
    /// Reports the two endpoints once the server starts, one for images and one for input.
    /// </summary>
    public class ServerStartedEventArgs : EventArgs
    {
        public Uri ImageServerUrl { get; }
        public Uri InputServerUrl { get; }

        public ServerStartedEventArgs(Uri ImageServerUrl, Uri InputServerUrl)
        {
            this.ImageServerUrl = ImageServerUrl;
            this.InputServerUrl = InputServerUrl;
        }
    }

    public class InputReceivedEventArgs : EventArgs
    {
        public EnumInputType InputType { get; }
        public KeyEventArgs KeyEventArgs { get; }
        public MouseEventArgs MouseEventArgs { get; }
        /// <summary>
        /// Both argument objects are stored as given without a null check, so handlers should use
        /// InputType to pick which one to read.
        /// </summary>
        public InputReceivedEventArgs(EnumInputType InputType, KeyEventArgs KeyEventArgs, MouseEventArgs MouseEventArgs)
        {
            this.InputType = InputType;
            this.KeyEventArgs = KeyEventArgs;
            this.MouseEventArgs = MouseEventArgs;
        }
    }

    public class ImageReceivedEventArgs : EventArgs
    {
        public System.Drawing.Image ReceivedImage { get; }
        /// <summary>
        /// Holds the decoded image as passed. No copy is made here.
        /// </summary>
        public ImageReceivedEventArgs(System.Drawing.Image ReceivedImage)
        {
            this.ReceivedImage = ReceivedImage;
        }
    }


}
