using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NLog;

namespace DraveTor.Device
{
    /// <summary>
    /// The GT730's binary protocol (SkyTraq frames). Every command is a frame A0 A1, payload length (u16
    /// big-endian), payload (message id and body), XOR of the payload, 0D 0A; the device answers ACK 83 id or
    /// NACK 84 id and, for queries, a data frame after the ACK. Bytes outside frames (NMEA text) are skipped.
    /// </summary>
    public static class datalogger
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>Milliseconds to wait for a reply.</summary>
        private const int ReplyTimeout = 1000;

        private const int SectorSize = 4096;

        /// <summary>Line speeds in the order of their speed codes 0..6.</summary>
        private static readonly int[] Speeds = { 4800, 9600, 19200, 38400, 57600, 115200, 230400 };

        private static readonly byte[] SectorEnd = Encoding.ASCII.GetBytes("END\0CHECKSUM=");

        #region Framing

        private static void skytraq_wr_msg(SerialPortAlt port, byte[] payload)
        {
            var frame = new byte[payload.Length + 7];
            frame[0] = 0xA0;
            frame[1] = 0xA1;
            frame[2] = (byte)(payload.Length >> 8);
            frame[3] = (byte)payload.Length;
            Buffer.BlockCopy(payload, 0, frame, 4, payload.Length);
            frame[payload.Length + 4] = Xor(payload);
            frame[payload.Length + 5] = 0x0D;
            frame[payload.Length + 6] = 0x0A;
            port.Write(frame);
        }

        /// <summary>Reads count bytes; null when they do not arrive in time.</summary>
        private static byte[] skytraq_rd_bytes(SerialPortAlt port, int count)
        {
            var data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                int b = port.ReadByte(ReplyTimeout);
                if (b < 0)
                {
                    return null;
                }
                data[i] = (byte)b;
            }
            return data;
        }

        /// <summary>Returns the payload of the next frame with the given message id; null on timeout.</summary>
        private static byte[] skytraq_rd_msg(SerialPortAlt port, params byte[] ids)
        {
            int deadline = Environment.TickCount + ReplyTimeout;
            int previous = -1;
            while (deadline - Environment.TickCount > 0)
            {
                int b = port.ReadByte(Math.Max(deadline - Environment.TickCount, 1));
                if (previous == 0xA0 && b == 0xA1)
                {
                    byte[] length = skytraq_rd_bytes(port, 2);
                    byte[] payload = length == null ? null : skytraq_rd_bytes(port, (length[0] << 8) | length[1]);
                    byte[] tail = payload == null ? null : skytraq_rd_bytes(port, 3);
                    if (tail == null)
                    {
                        return null;
                    }
                    if (payload.Length > 0 && tail[0] == Xor(payload) && ids.Contains(payload[0]))
                    {
                        return payload;
                    }
                    b = -1;
                }
                previous = b;
            }
            return null;
        }

        /// <summary>Sends a command and waits for its ACK (true) or NACK (false).</summary>
        private static bool skytraq_wr_msg_verify(SerialPortAlt port, byte[] payload)
        {
            skytraq_wr_msg(port, payload);
            byte[] reply;
            while ((reply = skytraq_rd_msg(port, GTMessages.ACK, GTMessages.NACK)) != null)
            {
                if (reply.Length > 1 && reply[1] == payload[0])
                {
                    return reply[0] == GTMessages.ACK;
                }
            }
            _logger.Debug("No reply to message 0x{0:X2} on {1}", payload[0], port.PortName);
            return false;
        }

        /// <summary>Sends a query and returns its data frame, or null on NACK or timeout.</summary>
        private static byte[] skytraq_query(SerialPortAlt port, byte[] payload, byte replyId)
        {
            return skytraq_wr_msg_verify(port, payload) ? skytraq_rd_msg(port, replyId) : null;
        }

        /// <summary>Reads until the ASCII text has come; false on timeout.</summary>
        private static bool skytraq_expect(SerialPortAlt port, string text)
        {
            int matched = 0;
            int b;
            while (matched < text.Length && (b = port.ReadByte(ReplyTimeout)) >= 0)
            {
                matched = b == text[matched] ? matched + 1 : (b == text[0] ? 1 : 0);
            }
            return matched == text.Length;
        }

        private static byte Xor(byte[] data)
        {
            byte x = 0;
            foreach (byte b in data)
            {
                x ^= b;
            }
            return x;
        }

        private static byte[] Message(byte id, params byte[] body)
        {
            return new[] { id }.Concat(body).ToArray();
        }

        /// <summary>A message whose body is strings, each a length byte and ASCII.</summary>
        private static byte[] TextMessage(byte id, params string[] texts)
        {
            var payload = new List<byte> { id };
            foreach (string text in texts)
            {
                byte[] ascii = Encoding.ASCII.GetBytes(text ?? "");
                payload.Add((byte)ascii.Length);
                payload.AddRange(ascii);
            }
            return payload.ToArray();
        }

        private static int BigEndian(byte[] d, int index, int length)
        {
            int value = 0;
            for (int i = 0; i < length; i++)
            {
                value = (value << 8) | d[index + i];
            }
            return value;
        }

        private static int LittleEndian(byte[] d, int index, int length)
        {
            int value = 0;
            for (int i = length - 1; i >= 0; i--)
            {
                value = (value << 8) | d[index + i];
            }
            return value;
        }

        private static byte[] BigEndianBytes(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        #endregion

        #region Receiver

        /// <summary>Finds the speed the device answers at, starting with the one the port is open at; 0 if none.</summary>
        public static int skytraq_determine_speed(SerialPortAlt port)
        {
            string version = null;
            foreach (int speed in new[] { 115200 }.Concat(Speeds.Where(item => item != 115200)))
            {
                port.SetSpeed(speed);
                if (skytraq_read_software_version(port, ref version))
                {
                    return speed;
                }
            }
            return 0;
        }

        /// <summary>Reads the version as kernel-ODM-revision, e.g. "1.101.101-2.218.1-13.1.28".</summary>
        public static bool skytraq_read_software_version(SerialPortAlt port, ref string version)
        {
            byte[] d = skytraq_query(port, Message(GTMessages.QUERY_SOFTWARE_VERSION, 1), GTMessages.SOFTWARE_VERSION);
            if (d == null || d.Length < 14)
            {
                return false;
            }
            version = string.Format("{0}.{1}.{2}-{3}.{4}.{5}-{6}.{7}.{8}", d[3], d[4], d[5], d[7], d[8], d[9], d[11], d[12], d[13]);
            return true;
        }

        /// <summary>Restarts the receiver; mode 1 is a hot start, 3 a cold start. Sends the UTC time and no position.</summary>
        public static bool skytraq_system_reset(SerialPortAlt port, byte mode)
        {
            DateTime now = DateTime.UtcNow;
            return skytraq_wr_msg_verify(port, Message(GTMessages.SYSTEM_RESTART, mode, (byte)(now.Year >> 8), (byte)now.Year,
                (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second, 0, 0, 0, 0, 0, 0));
        }

        /// <summary>Restores the factory settings and reboots the device.</summary>
        public static bool skytraq_factory_reset(SerialPortAlt port)
        {
            return skytraq_wr_msg_verify(port, Message(GTMessages.SET_FACTORY_DEFAULTS, 1));
        }

        /// <summary>The speed code of a line speed (4800 = 0 ... 230400 = 6).</summary>
        public static byte skytraq_mkspeed(int baud)
        {
            return (byte)Array.IndexOf(Speeds, baud);
        }

        /// <summary>Sets the device's line speed (permanent = 1 keeps it in flash) and follows with the port.</summary>
        public static bool skytraq_set_serial_speed(SerialPortAlt port, byte speedCode, int permanent)
        {
            if (!skytraq_wr_msg_verify(port, Message(GTMessages.CONFIGURE_SERIAL_PORT, 0, speedCode, (byte)permanent)))
            {
                return false;
            }
            port.SetSpeed(Speeds[speedCode]);
            return true;
        }

        public static bool skytraq_output_disable(SerialPortAlt port)
        {
            return skytraq_wr_msg_verify(port, Message(GTMessages.CONFIGURE_OUTPUT_TYPE, 0, 0));
        }

        public static bool skytraq_output_enable_nmea(SerialPortAlt port)
        {
            return skytraq_wr_msg_verify(port, Message(GTMessages.CONFIGURE_OUTPUT_TYPE, 1, 0));
        }

        #endregion

        #region Log

        /// <summary>Reads the log status (little-endian fields) into config.</summary>
        public static bool skytraq_read_datalogger_config(SerialPortAlt port, ref skytraq_config config)
        {
            byte[] d = skytraq_query(port, Message(GTMessages.QUERY_LOG_STATUS), GTMessages.LOG_STATUS);
            if (d == null || d.Length < 35)
            {
                return false;
            }
            config.log_wr_ptr = LittleEndian(d, 1, 4);
            config.sectors_left = LittleEndian(d, 5, 2);
            config.total_sectors = LittleEndian(d, 7, 2);
            config.max_time = LittleEndian(d, 9, 4);
            config.min_time = LittleEndian(d, 13, 4);
            config.max_distance = LittleEndian(d, 17, 4);
            config.min_distance = LittleEndian(d, 21, 4);
            config.max_speed = LittleEndian(d, 25, 4);
            config.min_speed = LittleEndian(d, 29, 4);
            config.datalog_enable = d[33];
            config.log_fifo_mode = d[34];
            return true;
        }

        /// <summary>Writes the logging thresholds (big-endian), the enable flag and the FIFO mode.</summary>
        public static bool skytraq_write_datalogger_config(SerialPortAlt port, ref skytraq_config config)
        {
            var body = new[] { config.max_time, config.min_time, config.max_distance, config.min_distance, config.max_speed, config.min_speed }
                .SelectMany(BigEndianBytes).Concat(new[] { (byte)config.datalog_enable, (byte)config.log_fifo_mode });
            return skytraq_wr_msg_verify(port, Message(GTMessages.CONFIGURE_LOG, body.ToArray()));
        }

        public static bool skytraq_clear_datalog(SerialPortAlt port)
        {
            return skytraq_wr_msg_verify(port, Message(GTMessages.CLEAR_LOG));
        }

        /// <summary>
        /// Reads the used sectors one by one: after the ACK each comes as 4096 bytes, "END\0CHECKSUM=", the XOR of
        /// the 4096 bytes and 0D 0A. Returns null when the device refuses (not logged in), throws IOException on a
        /// sector that fails its checksum or stops short. The log is also written to logFileName when one is given.
        /// </summary>
        public static byte[] skytraq_read_data_log(SerialPortAlt port, skytraq_config config, SectorDownloadEventHandler progress, string logFileName, ref bool cancel)
        {
            int sectors = config.total_sectors - config.sectors_left;
            var log = new MemoryStream();
            for (int sector = 0; sector < sectors && !cancel; sector++)
            {
                if (!skytraq_wr_msg_verify(port, Message(GTMessages.READ_LOG_SECTOR, (byte)sector)))
                {
                    _logger.Warn("Reading sector {0} refused by the device on {1}", sector, port.PortName);
                    return null;
                }
                byte[] data = skytraq_rd_bytes(port, SectorSize);
                byte[] tail = data == null ? null : skytraq_rd_bytes(port, SectorEnd.Length + 3);
                if (tail == null || !tail.Take(SectorEnd.Length).SequenceEqual(SectorEnd))
                {
                    throw new IOException(string.Format("Sector {0} of the log was not read completely", sector));
                }
                if (tail[SectorEnd.Length] != Xor(data))
                {
                    throw new IOException(string.Format("Sector {0} of the log failed its checksum", sector));
                }
                log.Write(data, 0, data.Length);
                progress?.Invoke(port, new SectorDownloadEventArgs(sectors, sector + 1));
            }
            byte[] result = log.ToArray();
            if (!string.IsNullOrEmpty(logFileName))
            {
                File.WriteAllBytes(logFileName, result);
            }
            return result;
        }

        #endregion

        #region AGPS

        /// <summary>Queries the hours of AGPS data left at the current UTC time into config.</summary>
        public static bool skytraq_read_agps_status(SerialPortAlt port, skytraq_config config)
        {
            DateTime now = DateTime.UtcNow;
            byte[] d = skytraq_query(port, Message(GTMessages.QUERY_AGPS_STATUS, (byte)(now.Year >> 8), (byte)now.Year,
                (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second), GTMessages.AGPS_STATUS);
            if (d == null || d.Length < 4)
            {
                return false;
            }
            config.agps_hours_left = BigEndian(d, 1, 2);
            config.agps_enabled = d[3];
            return true;
        }

        /// <summary>
        /// Uploads AGPS data: after the command's ACK the text "BINSIZE = n Checksum = a Checksumb = b " and a NUL,
        /// answered "OK\0"; then 8192-byte blocks, each answered "OK\0"; the device ends with "END\0" once it has
        /// stored the data.
        /// </summary>
        public static bool skytraq_send_agps_data(SerialPortAlt port, agps_data agps, AGPSBytesUploadEventHandler progress)
        {
            if (!skytraq_wr_msg_verify(port, Message(GTMessages.SEND_AGPS_DATA)))
            {
                return false;
            }
            port.Write(Encoding.ASCII.GetBytes(string.Format("BINSIZE = {0} Checksum = {1} Checksumb = {2} \0", agps.Data.Length, agps.Checksum, agps.Checksumb)));
            if (!skytraq_expect(port, "OK\0"))
            {
                return false;
            }
            for (int offset = 0; offset < agps.Data.Length; offset += 8192)
            {
                port.Write(agps.Data.Skip(offset).Take(8192).ToArray());
                if (!skytraq_expect(port, "OK\0"))
                {
                    return false;
                }
                progress?.Invoke(port, new AGPSBytesUploadEventArgs(agps.Data.Length, Math.Min(offset + 8192, agps.Data.Length)));
            }
            return skytraq_expect(port, "END\0");
        }

        #endregion

        #region GT730 login, password and user data

        public static bool skytraq_login(SerialPortAlt port, string password)
        {
            return skytraq_wr_msg_verify(port, TextMessage(GTMessages.LOGIN, password));
        }

        public static bool skytraq_logout(SerialPortAlt port)
        {
            return skytraq_wr_msg_verify(port, Message(GTMessages.LOGOUT));
        }

        /// <summary>Clears the password; the device accepts it only while logged in.</summary>
        public static bool skytraq_clear_password(SerialPortAlt port)
        {
            return skytraq_wr_msg_verify(port, Message(GTMessages.CLEAR_PASSWORD));
        }

        /// <summary>Sets a new password; the device accepts it only when oldPassword is the current one.</summary>
        public static bool skytraq_change_password(SerialPortAlt port, string oldPassword, string newPassword)
        {
            return skytraq_wr_msg_verify(port, TextMessage(GTMessages.CHANGE_PASSWORD, oldPassword, newPassword));
        }

        public static bool skytraq_set_userdata(SerialPortAlt port, UserData userData)
        {
            return skytraq_wr_msg_verify(port, TextMessage(GTMessages.SET_USER_DATA, userData.DeviceSerial, userData.RegistrationDate, userData.RegistrationNumber, userData.SpareField));
        }

        public static bool skytraq_read_userdata(SerialPortAlt port, ref UserData userData)
        {
            byte[] d = skytraq_query(port, Message(GTMessages.QUERY_USER_DATA), GTMessages.USER_DATA);
            if (d == null)
            {
                return false;
            }
            var texts = new List<string>();
            for (int i = 1; i < d.Length; i += d[i] + 1)
            {
                texts.Add(Encoding.ASCII.GetString(d, i + 1, d[i]));
            }
            userData.DeviceSerial = texts[0];
            userData.RegistrationDate = texts[1];
            userData.RegistrationNumber = texts[2];
            userData.SpareField = texts[3];
            return true;
        }

        #endregion
    }
}
