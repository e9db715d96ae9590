// Stand-in for a GT730 GPS logger stick (not the real device): its state and its side of the binary protocol
// that DraveTor.Device.datalogger speaks (message ids from DraveTor.Device.GTMessages).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DraveTor.Device;
using DraveTor.Geometrics;

namespace GT730
{
    internal class Stick
    {
        private const int SectorSize = 4096;
        private const int TotalSectors = 256;

        public readonly string Vpid;
        public readonly string DriverName;
        public readonly string Firmware;

        private readonly int _corruptSector;
        private readonly byte[] _flash = new byte[TotalSectors * SectorSize];
        private int _writePointer;
        private int[] _thresholds;
        private byte _logEnable;
        private byte _fifoMode;
        private string _password = "";
        private bool _loggedIn;
        private string[] _userData = { "", "", "", "" };
        private bool _nmea = true;
        private DateTime _agpsValidUntil = DateTime.MinValue;

        private Stream _line;
        private readonly byte[] _buffer = new byte[SectorSize];
        private int _offset;
        private int _count;

        public Stick(bool oldGeneration, string[] track, int corruptSector)
        {
            Vpid = oldGeneration ? "VID_067B&PID_2303" : "VID_0483&PID_5740";
            DriverName = oldGeneration ? "Prolific USB-to-Serial Comm Port" : "STMicroelectronics Virtual COM Port";
            Firmware = oldGeneration ? GT730New.ValidFirmwareNumbers[1] : GT730New.ValidFirmwareNumbers.Last();
            _corruptSector = corruptSector;
            FactoryDefaults();
            byte[] log = EncodeTrack(track);
            Buffer.BlockCopy(log, 0, _flash, 0, log.Length);
            _writePointer = log.Length;
        }

        /// <summary>
        /// The log records of a track: an 18-byte long record (Geometry.EncodeLongPoint) where a point starts the
        /// log or its offset from the last one does not fit, otherwise an 8-byte short record of speed, seconds
        /// since the last point and dx/dy/dz in metres (10 bits each, v >= 512 meaning 511 - v).
        /// </summary>
        private static byte[] EncodeTrack(string[] lines)
        {
            var log = new List<byte>();
            int[] last = null;
            DateTime lastTime = DateTime.MinValue;
            foreach (string[] f in lines.Select(l => l.Split(',')).Where(f => f.Length == 4))
            {
                DateTime time = DateTime.Parse(f[0], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                double latitude = double.Parse(f[1], CultureInfo.InvariantCulture);
                double longitude = double.Parse(f[2], CultureInfo.InvariantCulture);
                double speed = double.Parse(f[3], CultureInfo.InvariantCulture);
                byte[] record = Geometry.EncodeLongPoint(EnumFixType.Driving, longitude, latitude, 0, time, speed);
                int wno = 0, tow = 0, x = 0, y = 0, z = 0, s = 0;
                TripDecode.DecodeLongEntry(record, ref wno, ref tow, ref x, ref y, ref z, ref s);
                int[] at = { x, y, z };
                int seconds = (int)(time - lastTime).TotalSeconds;
                int[] d = last == null ? null : at.Select((v, i) => v - last[i]).ToArray();
                if (d == null || seconds < 1 || seconds > 0xFFFF || d.Any(v => v < -512 || v > 511))
                {
                    log.AddRange(record);
                }
                else
                {
                    int[] m = d.Select(v => v < 0 ? 511 - v : v).ToArray();
                    log.AddRange(new[] { (byte)0x80, (byte)Math.Round(speed), (byte)(seconds >> 8), (byte)seconds,
                        (byte)(m[0] >> 2), (byte)((m[0] & 3) << 6 | (m[1] & 63)), (byte)((m[1] >> 6) << 4 | m[2] >> 8), (byte)m[2] });
                }
                last = at;
                lastTime = time;
            }
            return log.ToArray();
        }

        private void FactoryDefaults()
        {
            _password = "";
            _loggedIn = false;
            _nmea = true;
            _thresholds = new[] { 3, 3, 3, 3, 3, 3 };
            _logEnable = 1;
            _fifoMode = 0;
        }

        /// <summary>Serves the line; sends an NMEA GGA sentence (no fix) every second while NMEA output is on.</summary>
        public void Run(Stream line)
        {
            _line = line;
            new Thread(() =>
            {
                for (; ; Thread.Sleep(1000))
                {
                    if (_nmea)
                    {
                        string gga = "GPGGA," + DateTime.UtcNow.ToString("HHmmss.fff", CultureInfo.InvariantCulture) + ",,,,,0,00,,,M,,M,,";
                        Send(Encoding.ASCII.GetBytes("$" + gga + "*" + gga.Aggregate(0, (x, c) => x ^ c).ToString("X2") + "\r\n"));
                    }
                }
            }) { IsBackground = true }.Start();
            for (int previous = -1, b; (b = ReadByte()) >= 0; previous = b)
            {
                if (previous == 0xA0 && b == 0xA1)
                {
                    int length = ReadByte() << 8 | ReadByte();
                    byte[] payload = Read(length);
                    byte[] tail = Read(3);
                    if (length > 0 && tail[0] == Xor(payload))
                    {
                        Handle(payload);
                    }
                    b = -1;
                }
            }
        }

        private void Handle(byte[] p)
        {
            byte id = p[0];
            switch (id)
            {
                case GTMessages.QUERY_SOFTWARE_VERSION:
                    // Kernel, ODM and revision, each as 0 and three numbers
                    int[] v = Firmware.Split(' ', '-', '.').Select(int.Parse).ToArray();
                    Reply(id, Frame(GTMessages.SOFTWARE_VERSION, 1, 0, v[0], v[1], v[2], 0, v[3], v[4], v[5], 0, v[6], v[7], v[8]));
                    break;
                case GTMessages.SYSTEM_RESTART:
                    // A restart ends the session and brings NMEA output back; a cold start (3) drops the AGPS data.
                    _loggedIn = false;
                    _nmea = true;
                    if (p[1] == 3)
                    {
                        _agpsValidUntil = DateTime.MinValue;
                    }
                    Reply(id);
                    break;
                case GTMessages.SET_FACTORY_DEFAULTS:
                    // Erases the log with the password, so it needs no login; the user data stays.
                    Erase();
                    FactoryDefaults();
                    Reply(id);
                    break;
                case GTMessages.CONFIGURE_SERIAL_PORT:
                    // Speed codes 0..6; a pseudo-terminal has no line speed to change.
                    Reply(id, p[2] <= 6);
                    break;
                case GTMessages.CONFIGURE_OUTPUT_TYPE:
                    // 0 no output, 1 NMEA, 2 binary
                    if (p[1] <= 2)
                    {
                        _nmea = p[1] == 1;
                    }
                    Reply(id, p[1] <= 2);
                    break;
                case GTMessages.QUERY_LOG_STATUS:
                    var status = new List<byte> { GTMessages.LOG_STATUS };
                    status.AddRange(BitConverter.GetBytes(_writePointer));
                    status.AddRange(BitConverter.GetBytes((ushort)(TotalSectors - (_writePointer + SectorSize - 1) / SectorSize)));
                    status.AddRange(BitConverter.GetBytes((ushort)TotalSectors));
                    status.AddRange(_thresholds.SelectMany(BitConverter.GetBytes));
                    status.Add(_logEnable);
                    status.Add(_fifoMode);
                    Reply(id, Frame(status.ToArray()));
                    break;
                case GTMessages.CONFIGURE_LOG:
                    _thresholds = Enumerable.Range(0, 6).Select(i => p[1 + i * 4] << 24 | p[2 + i * 4] << 16 | p[3 + i * 4] << 8 | p[4 + i * 4]).ToArray();
                    _logEnable = p[25];
                    _fifoMode = p[26];
                    Reply(id);
                    break;
                case GTMessages.CLEAR_LOG:
                    Erase();
                    Reply(id);
                    break;
                case GTMessages.READ_LOG_SECTOR:
                    // Reading the log needs a login.
                    if (!_loggedIn || p[1] >= TotalSectors)
                    {
                        Reply(id, false);
                        break;
                    }
                    byte[] sector = _flash.Skip(p[1] * SectorSize).Take(SectorSize).ToArray();
                    byte checksum = Xor(sector);
                    if (p[1] == _corruptSector)
                    {
                        sector[100] ^= 0x10;
                    }
                    Reply(id, sector, Encoding.ASCII.GetBytes("END\0CHECKSUM="), new[] { checksum, (byte)0x0D, (byte)0x0A });
                    break;
                case GTMessages.QUERY_AGPS_STATUS:
                    var now = new DateTime(p[1] << 8 | p[2], p[3], p[4], p[5], p[6], p[7], DateTimeKind.Utc);
                    int hours = Math.Max(0, (int)(_agpsValidUntil - now).TotalHours);
                    Reply(id, Frame(GTMessages.AGPS_STATUS, hours >> 8, hours, hours > 0 ? 1 : 0));
                    break;
                case GTMessages.SEND_AGPS_DATA:
                    Reply(id);
                    ReceiveAgps();
                    break;
                case GTMessages.LOGIN:
                    // A stick without a password takes any log-in.
                    _loggedIn = _password.Length == 0 || Texts(p)[0] == _password;
                    Reply(id, _loggedIn);
                    break;
                case GTMessages.LOGOUT:
                    _loggedIn = false;
                    Reply(id);
                    break;
                case GTMessages.CLEAR_PASSWORD:
                    // The way back for a stick whose password is forgotten, so it needs no log-in.
                    _password = "";
                    Reply(id);
                    break;
                case GTMessages.CHANGE_PASSWORD:
                    string[] passwords = Texts(p);
                    bool changed = passwords[0] == _password;
                    if (changed)
                    {
                        _password = passwords[1];
                    }
                    Reply(id, changed);
                    break;
                case GTMessages.SET_USER_DATA:
                    _userData = Texts(p);
                    Reply(id);
                    break;
                case GTMessages.QUERY_USER_DATA:
                    var userData = new List<byte> { GTMessages.USER_DATA };
                    foreach (byte[] text in _userData.Select(Encoding.ASCII.GetBytes))
                    {
                        userData.Add((byte)text.Length);
                        userData.AddRange(text);
                    }
                    Reply(id, Frame(userData.ToArray()));
                    break;
                default:
                    Reply(id, false);
                    break;
            }
        }

        /// <summary>The upload after its ACK: size and checksums as text, then the data in 8192-byte blocks.</summary>
        private void ReceiveAgps()
        {
            var header = new StringBuilder();
            for (int c; (c = ReadByte()) > 0;)
            {
                header.Append((char)c);
            }
            // "BINSIZE = n Checksum = a Checksumb = b "
            int[] values = header.ToString().Split(new[] { ' ', '=' }, StringSplitOptions.RemoveEmptyEntries).Where((w, i) => i % 2 == 1).Select(int.Parse).ToArray();
            Send(Encoding.ASCII.GetBytes("OK\0"));
            var data = new List<byte>();
            while (data.Count < values[0])
            {
                data.AddRange(Read(Math.Min(8192, values[0] - data.Count)));
                Send(Encoding.ASCII.GetBytes("OK\0"));
            }
            bool valid = (data.Sum(b => b) & 0xFF) == values[1] && (data.Take(0x10000).Sum(b => b) & 0xFF) == values[2];
            if (valid)
            {
                // Ephemeris data is good for three days from its upload.
                _agpsValidUntil = DateTime.UtcNow.AddDays(3);
            }
            Send(Encoding.ASCII.GetBytes(valid ? "END\0" : "ERROR\0"));
        }

        private void Erase()
        {
            for (int i = 0; i < _flash.Length; i++)
            {
                _flash[i] = 0xFF;
            }
            _writePointer = 0;
        }

        /// <summary>Strings of a message body, each a length byte and ASCII.</summary>
        private static string[] Texts(byte[] p)
        {
            var texts = new List<string>();
            for (int i = 1; i < p.Length; i += p[i] + 1)
            {
                texts.Add(Encoding.ASCII.GetString(p, i + 1, p[i]));
            }
            return texts.ToArray();
        }

        /// <summary>ACK (or NACK) of a command followed by its data, sent in one piece.</summary>
        private void Reply(byte id, bool ack, params byte[][] data)
        {
            Send(new[] { Frame(ack ? GTMessages.ACK : GTMessages.NACK, id) }.Concat(data).SelectMany(d => d).ToArray());
        }

        private void Reply(byte id, params byte[][] data)
        {
            Reply(id, true, data);
        }

        private static byte[] Frame(params int[] payload)
        {
            return Frame(payload.Select(b => (byte)b).ToArray());
        }

        private static byte[] Frame(byte[] payload)
        {
            return new byte[] { 0xA0, 0xA1, (byte)(payload.Length >> 8), (byte)payload.Length }.Concat(payload)
                .Concat(new byte[] { Xor(payload), 0x0D, 0x0A }).ToArray();
        }

        private static byte Xor(byte[] data)
        {
            return data.Aggregate((byte)0, (x, b) => (byte)(x ^ b));
        }

        private void Send(byte[] data)
        {
            lock (_line)
            {
                _line.Write(data, 0, data.Length);
                _line.Flush();
            }
        }

        /// <summary>Next byte from the line, -1 when it has closed.</summary>
        private int ReadByte()
        {
            if (_offset == _count)
            {
                _offset = 0;
                _count = _line.Read(_buffer, 0, _buffer.Length);
                if (_count <= 0)
                {
                    return -1;
                }
            }
            return _buffer[_offset++];
        }

        private byte[] Read(int count)
        {
            return Enumerable.Range(0, count).Select(i => (byte)ReadByte()).ToArray();
        }
    }
}
