using DraveTor.Device;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Reads the stick's log as it is, with the download's progress and cancel, and decodes
    /// nothing. The caller writes DeviceData to a file.
    /// </summary>
    public class form_DeviceDump : form_DeviceDownload
    {
        public form_DeviceDump()
            : base(EnumBufferType.Log, null, false, false)
        {
            Text = "Reading Device Data...";
        }

        public byte[] DeviceData => Data;

        protected override bool DecodesData => false;
    }
}
