using System;

namespace DraveTor.Device
{
    public delegate void DeviceDetectedEventHandler(object sender, DeviceDetectedEventArgs e);
    public delegate void AGPSBytesUploadEventHandler(object sender, AGPSBytesUploadEventArgs e);
    public delegate void AGPSDownloadEventHandler(object sender, AGPSDownloadEventArgs e);
    public delegate void SectorDownloadEventHandler(object sender, SectorDownloadEventArgs e);
    public delegate void ByteProcessEventHandler(ByteProcessEventArgs e);

    /// <summary>
    /// Event Args for the progress of decoding a byte buffer.
    /// </summary>
    public class ByteProcessEventArgs : EventArgs
    {
        /// <summary>
        /// Set or Get the total number of bytes.
        /// </summary>
        public Int32 TotalBytes { get; set; }

        /// <summary>
        /// Set or Get the number of bytes processed.
        /// </summary>
        public Int32 ProcessedBytes { get; set; }

        public ByteProcessEventArgs(Int32 totalBytes, Int32 processedBytes)
        {
            this.TotalBytes = totalBytes;
            this.ProcessedBytes = processedBytes;
        }
    }

    /// <summary>
    /// Where a buffer handed to TripDecode.ProcessBuffer came from; only BLE is decoded differently.
    /// </summary>
    public enum EnumBufferType
    {
        Log,
        Trips,
        Tab3,
        GpsData,
        FileSectionAsRecorded,
        BLE,
        SENTIENT
    }
}
