using System;
using System.IO;
using System.Linq;
using System.Net;

namespace DraveTor.Device
{
    /// <summary>
    /// Log status and configuration of the GT730 (log status reply 0x94), plus its AGPS status.
    /// </summary>
    public class skytraq_config
    {
        public int log_wr_ptr;
        public int sectors_left;
        public int total_sectors;
        public int max_time;
        public int min_time;
        public int max_distance;
        public int min_distance;
        public int max_speed;
        public int min_speed;
        public int datalog_enable;
        public int log_fifo_mode;
        public int agps_hours_left;
        public int agps_enabled;

        public override string ToString()
        {
            return string.Format("log_wr_ptr: {0}, sectors_left: {1}, total_sectors: {2}, max_time: {3}, min_time: {4}, max_distance: {5}, min_distance: {6}, max_speed: {7}, min_speed: {8}, datalog_enable: {9}, log_fifo_mode: {10}, agps_hours_left: {11}, agps_enabled: {12}",
                log_wr_ptr, sectors_left, total_sectors, max_time, min_time, max_distance, min_distance, max_speed, min_speed, datalog_enable, log_fifo_mode, agps_hours_left, agps_enabled);
        }
    }

    /// <summary>
    /// AGPS ephemeris data fetched from a URL (http or file) into the application data folder, with the
    /// two checksums the upload announces: Checksum over all bytes, Checksumb over the first 64 KiB.
    /// </summary>
    public class agps_data
    {
        public byte[] Data;
        public int Checksum;
        public int Checksumb;

        public agps_data(string ephemerisUrl, string applicationDataFolder)
        {
            var uri = new Uri(ephemerisUrl);
            string fileName = Path.Combine(applicationDataFolder, Path.GetFileName(uri.LocalPath));
            using (var client = new WebClient())
            {
                client.DownloadFile(uri, fileName);
            }
            Data = File.ReadAllBytes(fileName);
            Checksum = Data.Sum(b => b) & 0xFF;
            Checksumb = Data.Take(0x10000).Sum(b => b) & 0xFF;
        }
    }
}
