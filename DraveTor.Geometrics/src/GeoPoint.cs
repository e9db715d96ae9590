/*
 * A serializable point record holding time, coordinates, altitude, speed, raw bytes and fix type,
 * with read-only local-time and time-zone views derived from it. The time zone is looked up from
 * Latitude and Longitude, its offset and Windows name are taken at Time, and local time is Time
 * shifted by that offset. Each derived value is computed on first read and cached in a private
 * field, so Time and the coordinates must be set before any of them is first read. The derived
 * members are marked to be skipped by XML and JSON serialization.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using DraveTor.Utilities;
using Newtonsoft.Json;

namespace DraveTor.Geometrics
{
    [Serializable]
    public class GeoPoint
    {
        /// <summary>
        /// Applied with the current culture, since DateTimeLocalText passes no culture, so day and
        /// month names follow it.
        /// </summary>
        public const string REPORT_DATETIME_FORMAT = "ddd, dd MMM yyyy HH:mm:ss";

        private DateTime? _dateTimeLocal;
        private TimeZone _timeZone;
        private int? _timeZoneOffset;
        private string _timeZoneWindowsName;

        public DateTime Time { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Altitude { get; set; }
        public double Speed { get; set; }
        /// <summary>
        /// A null buffer or one of 8 bytes or fewer counts as short.
        /// </summary>
        public bool IsLongFix => Data != null && Data.Length > 8;
        public byte[] Data { get; set; }
        public EnumFixType FixType { get; set; }
        public bool IsSpurious { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public DateTime DateTimeLocal
        {
            get
            {
                if (!_dateTimeLocal.HasValue)
                {
                    // Offset is in minutes: a Time of 12:00 with an offset of 120 gives 14:00,
                    // then tagged as Local kind.
                    _dateTimeLocal = Time.AddMinutes(TimeZoneOffset);
                    _dateTimeLocal = DateTime.SpecifyKind(_dateTimeLocal.Value, DateTimeKind.Local);
                }

                return _dateTimeLocal.Value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string GoogleMapsMarkerUrl =>
            $"https://www.google.com/maps?q={Latitude.ToString(CultureInfo.InvariantCulture)},{Longitude.ToString(CultureInfo.InvariantCulture)}";

        [XmlIgnore]
        [JsonIgnore]
        public string DateTimeLocalText => DateTimeLocal.ToString(REPORT_DATETIME_FORMAT);

        [XmlIgnore]
        [JsonIgnore]
        public string DateTimeLocalWithUtcOffsetText => $"{DateTimeLocalText} ({DateUtcOffsetText})";

        [XmlIgnore]
        [JsonIgnore]
        public string DateTimeLocalWithWindowsTimeZoneNameText => $"{DateTimeLocalText} ({TimeZoneWindowsName})";

        [XmlIgnore]
        [JsonIgnore]
        public string DateTimeLocalWithFullyQualifiedTimeZoneText =>
            $"{DateTimeLocalText} ({TimeZoneWindowsName} {DateUtcOffsetText})";

        [XmlIgnore]
        [JsonIgnore]
        public string DateUtcOffsetText => Util.ConvertMinutesToTime(TimeZoneOffset);

        [XmlIgnore]
        [JsonIgnore]
        public TimeZone TimeZone
        {
            get
            {
                // Uses Default when no zone is found for the coordinates.
                if (_timeZone == null) _timeZone = Geometrics.TimeZone.FindTimeZone(Latitude, Longitude) ?? Geometrics.TimeZone.Default;

                return _timeZone;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int TimeZoneOffset
        {
            get
            {
                // The offset taken at Time, so it can differ between points in the same zone.
                if (!_timeZoneOffset.HasValue) _timeZoneOffset = TimeZone.GetOffset(Time);

                return _timeZoneOffset.Value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public string TimeZoneWindowsName
        {
            get
            {
                if (_timeZoneWindowsName == null) _timeZoneWindowsName = TimeZone.GetWindowsTimeZone(Time);

                return _timeZoneWindowsName;
            }
        }

        public GeoPoint()
        {
        }

        /// <summary>
        /// Parameters share the property names, hence the this. qualifiers; Time keeps its default
        /// value.
        /// </summary>
        public GeoPoint(EnumFixType FixType, double Latitude, double Longitude)
        {
            this.Longitude = Longitude;
            this.Latitude = Latitude;
            Altitude = 0;
            Speed = 0;
            Data = null;
            this.FixType = FixType;
        }

        public GeoPoint(EnumFixType FixType)
        {
            Longitude = 0;
            Latitude = 0;
            Altitude = 0;
            Speed = 0;
            Data = null;
            this.FixType = FixType;
        }
    }
}
