using System;

namespace DraveTor.Device
{
    /// <summary>
    /// Event Args for the AGPS Upload Event.
    /// </summary>
    public class AGPSBytesUploadEventArgs : EventArgs
    {
        /// <summary>
        /// Set or Get the total number of bytes.
        /// </summary>
        public Int32 TotalBytes { get; set; }

        /// <summary>
        /// Set or Get the number of bytes processed.
        /// </summary>
        public Int32 ProcessedBytes { get; set; }

        /// <summary>
        /// No check keeps ProcessedBytes within 0 to TotalBytes; callers that show a percentage
        /// must guard against TotalBytes being zero.
        /// </summary>
        public AGPSBytesUploadEventArgs(Int32 totalBytes, Int32 processedBytes)
        {
            this.TotalBytes = totalBytes;
            this.ProcessedBytes = processedBytes;
        }
    }

    /// <summary>
    /// Event Args for the AGPS Download Event.
    /// </summary>
    public class AGPSDownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Set or Get the total number of bytes.
        /// </summary>
        public Int32 TotalBytes { get; set; }

        /// <summary>
        /// Set or Get the number of bytes processed.
        /// </summary>
        public Int32 ProcessedBytes { get; set; }

        /// <summary>
        /// As for uploads, the values are stored as given with no range check.
        /// </summary>
        public AGPSDownloadEventArgs(Int32 totalBytes, Int32 processedBytes)
        {
            this.TotalBytes = totalBytes;
            this.ProcessedBytes = processedBytes;
        }
    }

    /// <summary>
    /// Event Args for the SectorDownload Event.
    /// </summary>
    public class SectorDownloadEventArgs : EventArgs
    {
        private Int32 m_TotalSectors;
        private Int32 m_SectorsProcessed;

        /// <summary>
        /// Get or set the total number of sectors.
        /// </summary>
        public Int32 TotalSectors
        {
            get { return m_TotalSectors; }
            set { m_TotalSectors = value; }
        }

        /// <summary>
        /// Get or set the number of sectors processed.
        /// </summary>
        public Int32 SectorsProcessed
        {
            get { return m_SectorsProcessed; }
            set { m_SectorsProcessed = value; }
        }

        /// <summary>
        /// Both counts are stored unchecked, so SectorsProcessed can be larger than TotalSectors.
        /// </summary>
        public SectorDownloadEventArgs(Int32 iTotalSectors, Int32 iSectorsProcessed)
        {
            this.TotalSectors = iTotalSectors;
            this.SectorsProcessed = iSectorsProcessed;
        }
    }
}
