using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DraveTor.Geometrics;
using System.Globalization;

namespace DraveTor.Device
{
    /// <summary>
    /// Packet broken out from a bytearray.
    /// </summary>
    public class BlePacket
    {
        /// <summary>
        /// Packet Prefix W Byte.
        /// </summary>
        public const Byte PACKET_PREFIX_W = 0x57;

        /// <summary>
        /// Packet Prefix B Byte.
        /// </summary>
        public const Byte PACKET_PREFIX_B = 0x42;

        /// <summary>
        /// Packet Prefix G Byte.
        /// </summary>
        public const Byte PACKET_PREFIX_G = 0x47;

        /// <summary>
        /// Packet Prefix Index.
        /// </summary>
        private const int PACKET_PREFIX_INDEX = 0;

        /// <summary>
        /// Packet Latitude Index.
        /// </summary>
        private const int PACKET_LATITUDE_INDEX = 1;

        /// <summary>
        /// Packet Longitude Index.
        /// </summary>
        private const int PACKET_LONGITUDE_INDEX = 5;

        /// <summary>
        /// Packet Speed Index.
        /// </summary>
        private const int PACKET_SPEED_INDEX = 9;

        /// <summary>
        /// Packet UTC Time Index.
        /// </summary>
        private const int PACKET_UTC_TIME_INDEX = 12;

        /// <summary>
        /// Packet UTC Date Index.
        /// </summary>
        private const int PACKET_UTC_DATE_INDEX = 15;

        /// <summary>
        /// Packet Postfix Index.
        /// </summary>
        private const int PACKET_POSTFIX_INDEX = 18;

        /// <summary>
        /// Packet Prefix Length.
        /// </summary>
        public const int PACKET_PREFIX_LENGTH = 1;

        /// <summary>
        /// Packet Latitude Length.
        /// </summary>
        public const int PACKET_LATITUDE_LENGTH = 4;

        /// <summary>
        /// Packet Longitude Length.
        /// </summary>
        public const int PACKET_LONGITUDE_LENGTH = 4;

        /// <summary>
        /// Packet Speed Length.
        /// </summary>
        public const int PACKET_SPEED_LENGTH = 3;

        /// <summary>
        /// Packet UTC Time Length.
        /// </summary>
        public const int PACKET_UTC_TIME_LENGTH = 3;

        /// <summary>
        /// Packet UTC Date Length.
        /// </summary>
        public const int PACKET_UTC_DATE_LENGTH = 3;

        /// <summary>
        /// Packet Postfix Length.
        /// </summary>
        public const int PACKET_POSTFIX_LENGTH = 1;

        /// <summary>
        /// Total Length of a BLE Packet.
        /// </summary>
        public const int PACKET_LENGTH = 19;

        /// <summary>
        /// The overall packet of bytes.
        /// </summary>
        public Byte[] Data { get; private set; }

        /// <summary>
        /// The PREFIX byte.
        /// </summary>
        public Byte[] Prefix { get; private set; }

        /// <summary>
        /// Array of bytes representing the latitude.
        /// </summary>
        public Byte[] Latitude { get; private set; }

        /// <summary>
        /// Array of bytes representing the longitude.
        /// </summary>
        public Byte[] Longitude { get; private set; }

        /// <summary>
        /// Array of bytes representing the speed.
        /// </summary>
        public Byte[] Speed { get; private set; }

        /// <summary>
        /// Array of bytes representing the the Universal UTC Time.
        /// </summary>
        public Byte[] UtcTime { get; private set; }

        /// <summary>
        /// Array of bytes representing the Universal UTC Date
        /// </summary>
        public Byte[] UtcDate { get; private set; }

        /// <summary>
        /// Array of bytes representing the PostFix.
        /// </summary>
        public Byte[] PostFix { get; private set; }

        /// <summary>
        /// Parse an array of bytes into a packet instance object.
        /// </summary>
        /// <param name="PacketBytes"></param>
        /// <exception cref="ArgumentException">Bytes array must be size BlePacket.PACKET_LENGTH</exception>
        public BlePacket(byte[] PacketBytes)
        {
            // A null array throws NullReferenceException here rather than ArgumentException.
            if (PacketBytes.Length != PACKET_LENGTH)
            {
                throw new ArgumentException(
                    String.Format("The bytes parameter length is invalid.  It is {0} when it should have been {1}.", PacketBytes.Length, PACKET_LENGTH),
                    "PacketBytes");
            }

            //set the data
            this.Data = PacketBytes;

            //convert the bytes into the appropriate fields.
            this.Prefix = PacketBytes
                .Skip(PACKET_PREFIX_INDEX)
                .Take(PACKET_PREFIX_LENGTH)
                .ToArray();

            // The fields cover indexes 0 to 18 with no gap or overlap: 1+4+4+3+3+3+1 = 19, so
            // changing any index or length means changing PACKET_LENGTH too.
            this.Latitude = PacketBytes
                .Skip(PACKET_LATITUDE_INDEX)
                .Take(PACKET_LATITUDE_LENGTH)
                .ToArray();

            this.Longitude = PacketBytes
                .Skip(PACKET_LONGITUDE_INDEX)
                .Take(PACKET_LONGITUDE_LENGTH)
                .ToArray();

            this.Speed = PacketBytes
                .Skip(PACKET_SPEED_INDEX)
                .Take(PACKET_SPEED_LENGTH)
                .ToArray();

            this.UtcTime = PacketBytes
                .Skip(PACKET_UTC_TIME_INDEX)
                .Take(PACKET_UTC_TIME_LENGTH)
                .ToArray();

            this.UtcDate = PacketBytes
                .Skip(PACKET_UTC_DATE_INDEX)
                .Take(PACKET_UTC_DATE_LENGTH)
                .ToArray();

            this.PostFix = PacketBytes
                .Skip(PACKET_POSTFIX_INDEX)
                .Take(PACKET_POSTFIX_LENGTH)
                .ToArray();
        }

        /// <summary>
        /// Output the packet bytes as a string of their decimal values.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The capacity is only a starting size; the decimal text of the 19 bytes is longer
            // than 19 characters and the builder grows to fit.
            StringBuilder Result = new StringBuilder(BlePacket.PACKET_LENGTH);

            // A null separator joins with nothing, so the byte values run together, e.g. bytes 87
            // and 5 give "875", and the string cannot be split back into bytes.
            Result.Append(String.Join((String)null, this.Prefix));
            Result.Append(String.Join((String)null, this.Latitude));
            Result.Append(String.Join((String)null, this.Longitude));
            Result.Append(String.Join((String)null, this.Speed));
            Result.Append(String.Join((String)null, this.UtcTime));
            Result.Append(String.Join((String)null, this.UtcDate));
            Result.Append(String.Join((String)null, this.PostFix));

            return Result.ToString();
        }

        /// <summary>
        /// Convert a byte array indicating latitude into a double.
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns></returns>
        private Double ToLatitude(Byte[] Bytes)
        {
            // The sign is bit 7 of the second byte; when it is set the value stays positive and
            // when it is clear it is negated.
            Boolean IsPositive = ((Int32)Bytes[1] & 0x80) == 0x80;

            // The first byte is the whole degrees as a plain decimal value, 0 to 255.
            String whole = Bytes[0].ToString();
            String fraction = BitConverter.ToString(
                Bytes
                .Skip(1)
                .ToArray())
                .Replace("-", "");

            // Substring(1) drops the first hex digit, which carries the sign bit, leaving 20 bits
            // of fraction. Example: bytes 0x2A 0x81 0x23 0x45 give "812345", then 0x12345 = 74565,
            // padded to "074565", so the value is 42.074565. Values above 999999 give more than
            // six digits after the point.
            String sFraction = Int32.Parse("0" + fraction.Substring(1), System.Globalization.NumberStyles.HexNumber)
                .ToString("000000");

            // Invariant culture keeps the decimal point as '.', so parsing does not depend on the
            // machine's locale.
            Double Value = Double.Parse(whole + "." + sFraction, CultureInfo.InvariantCulture);

            if (IsPositive == false)
            {
                Value *= -1;
            }

            return Value;
        }

        /// <summary>
        /// Convert a byte array indicating longitude into a double.
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns></returns>
        private Double ToLongitude(Byte[] Bytes)
        {
            // Same layout as latitude: bit 7 of the second byte set means positive, and the first
            // byte is whole degrees.
            Boolean IsPositive = ((Int32)Bytes[1] & 0x80) == 0x80;

            String whole = Bytes[0].ToString();
            String fraction = BitConverter.ToString(
                Bytes
                .Skip(1)
                .ToArray())
                .Replace("-", "");

            // Example: bytes 0x05 0x01 0x00 0x10 give "010010", then 0x10010 = 65552, so the value
            // is -5.065552 because the sign bit is clear.
            String sFraction = Int32.Parse("0" + fraction.Substring(1), System.Globalization.NumberStyles.HexNumber)
                .ToString("000000");

            Double Value = Double.Parse(whole + "." + sFraction, CultureInfo.InvariantCulture);

            if (IsPositive == false)
            {
                Value *= -1;
            }

            return Value;
        }

        /// <summary>
        /// Convert a byte[] into a speed value.
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns></returns>
        private Double ToSpeed(Byte[] Bytes)
        {
            // first 2 bytes are whole digits.  last byte is the decimal portion.
            String whole = BitConverter.ToString(
                Bytes.Take(2)
                .ToArray())
                .Replace("-", "");

            // The third byte becomes the fractional digits as its decimal value, unpadded, so 0x05
            // reads as .5 and 0x32 (50) as .50; the scale of the fraction depends on how many
            // digits the value has.
            String fraction = BitConverter.ToString(
                Bytes.Skip(2)
                .ToArray())
                .Replace("-", "");

            // The first two bytes form a big-endian whole part: 0x00 0x3C is 60, so 0x00 0x3C 0x05
            // gives 60.5.
            String wholeS = Int32.Parse(whole, System.Globalization.NumberStyles.HexNumber)
                .ToString(CultureInfo.InvariantCulture);
            fraction = Int32.Parse(fraction, System.Globalization.NumberStyles.HexNumber)
                .ToString(CultureInfo.InvariantCulture);

            Double Value = Double.Parse(wholeS + "." + fraction, CultureInfo.InvariantCulture);

            return Value;
        }

        /// <summary>
        /// Convert a byteArray into a time.
        /// </summary>
        /// <param name="DateBytes"></param>
        /// <param name="TimeBytes"></param>
        /// <returns></returns>
        private DateTime ToDateTimeUtc(Byte[] DateBytes, Byte[] TimeBytes)
        {
            // Date bytes are day, month and two-digit year counted from 2000; time bytes are hour,
            // minute and second. Out-of-range values, such as month 0 or hour 24, throw
            // ArgumentOutOfRangeException.
            return new DateTime(
                DateBytes[2] + 2000,
                (Int32)DateBytes[1],
                (Int32)DateBytes[0],
                (Int32)TimeBytes[0],
                (Int32)TimeBytes[1],
                (Int32)TimeBytes[2],
                DateTimeKind.Utc);
        }

        /// <summary>
        /// Generates a GeoSpatial GeoPoint object for this point in time based on its latitude, longitude.
        /// The GeoPoint references the byte data. 
        /// </summary>
        /// <returns></returns>
        public GeoPoint ToGeoPoint()
        {
            // Each call can throw on malformed field bytes, so one bad packet stops the whole
            // conversion.
            var Lat = this.ToLatitude(this.Latitude);
            var Lon = this.ToLongitude(this.Longitude);
            var Speed = this.ToSpeed(this.Speed);
            var Time = this.ToDateTimeUtc(this.UtcDate, this.UtcTime);

            // Altitude is not in the packet, so it is always set to 0. Data is this packet's own
            // array, not a copy.
            return new GeoPoint(EnumFixType.FacSTest, Lat, Lon)
            {
                Speed = Speed,
                Time = Time,
                Data = this.Data,
                Altitude = 0
            };
        }

        /// <summary>
        /// Batch a set of byte[] into seperate packets.
        /// </summary>
        /// <param name="Bytes"></param>
        public static BlePacket[] FromBytes(byte[] Bytes)
        {
            // Returns an empty array for input shorter than one packet or with no prefix byte; a
            // null array throws.
            List<BlePacket> Result = new List<BlePacket>();

            for (int i = 0; i < Bytes.Length; i++)
            {
                // check if loop ended while there are packets that could not be parsed.
                if (i + BlePacket.PACKET_LENGTH > Bytes.Length)
                {
                    // A trailing partial packet is dropped, not carried over, so the caller loses
                    // any bytes it splits across reads.
                    break;
                }

                //setup a byte representing a possible prefix.
                Byte Prefix = Bytes[i];

                //if this is a valid prefix then let's parse the data.
                if (Prefix == BlePacket.PACKET_PREFIX_W || Prefix == BlePacket.PACKET_PREFIX_G || Prefix == BlePacket.PACKET_PREFIX_B)
                {
                    // Only the prefix byte is checked; the postfix is not checked, so a stray W, B
                    // or G in other data can start a misaligned packet.
                    var Packet = new BlePacket(Bytes.Skip(i).Take(BlePacket.PACKET_LENGTH).ToArray());

                    // Adding 18 plus the loop's own increment moves i exactly one packet length,
                    // to the byte after the postfix.
                    Result.Add(Packet);

                    //skip the postfix index
                    i += BlePacket.PACKET_POSTFIX_INDEX;
                }
            }

            return Result.ToArray();
        }
    }


}
