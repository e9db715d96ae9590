using System;
using System.Linq;
using System.Xml.Serialization;
using DraveTor.Geometrics; 
using DraveTor.Utilities;
using Newtonsoft.Json;
using TimeZone = DraveTor.Geometrics.TimeZone;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    ///     Provides data regarding the calculation of the total effective odometer reading.
    /// </summary>
    public class OdoSum
    {
        #region Private members

        /// <summary>
        /// Cached values below are derived from ReadingDate and TimeZoneId and are cleared together
        /// whenever either one changes.
        /// </summary>
        string _dateTimeFormat;
        DateTime _readingDate;
        string _timeZoneId;
        TimeZone _timeZone;
        int? _timeZoneOffset;
        DateTime? _dateLocal;
        string _timeZoneWindowsName;

        #endregion
        #region Non-persisted properties

        /// <summary>
        ///     Gets the date time note, displaying in some predefined format and in the local time zone.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string DateTimeLocalWithUtcOffsetText => TimeZone.GetLocalDateTimeZoneDisplay(ReadingDate, _dateTimeFormat);

        /// <summary>
        ///     Gets the time zone date display.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string DateUtcOffsetText => Util.ConvertMinutesToTime(TimeZoneOffset);

        /// <summary>
        ///     Gets the time zone, managed but not persisted.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public TimeZone TimeZone
        {
            get
            {
                // An unknown or null TimeZoneId falls back to the default zone, so this getter
                // never yields null through the shown code.
                if (_timeZone == null)
                    _timeZone = TimeZone.FindTimeZone(TimeZoneId) ?? TimeZone.Default;

                return _timeZone;
            }
        }

        /// <summary>
        ///     Gets the time zone offset of UTC in minutes, managed but not persisted.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public int TimeZoneOffset
        {
            get
            {
                // The offset depends on ReadingDate as well as the zone, because the same zone can
                // have different offsets at different dates.
                if (_timeZoneOffset == null)
                    _timeZoneOffset = TimeZone.GetOffset(ReadingDate); 

                return _timeZoneOffset.Value;
            }
        }

        /// <summary>
        ///     Gets the date-time in the context of its time zone,  managed but not persisted.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public DateTime DateLocal
        {
            get
            {
                if (_dateLocal == null)
                {
                    // ReadingDate is held as UTC; adding the offset in minutes gives the local
                    // wall time, e.g. 12:00 with an offset of -300 gives 07:00.
                    _dateLocal = ReadingDate.AddMinutes(TimeZoneOffset);
                    // The kind is marked Local only as a label; the value is the zone's local
                    // time, not necessarily the host machine's.
                    _dateLocal = DateTime.SpecifyKind(_dateLocal.Value, DateTimeKind.Local);
                }

                return _dateLocal.Value;
            }
        }

        /// <summary>
        ///     Gets or sets the WindowsTimeZoneName, managed but not persisted.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string TimeZoneWindowsName
        {
            get
            {
                if(_timeZoneWindowsName == null)
                    _timeZoneWindowsName = TimeZone.GetWindowsTimeZone(ReadingDate);

                return _timeZoneWindowsName;
            }
        }

        #endregion
        #region Persisted properties

        /// <summary>
        ///     Gets a value between zero and the amount of diameter of earth, in kilometers.
        /// </summary>
        public double Reading { get; set; }

        /// <summary>
        ///     Gets a value representing whether or not the trip start reading has been estimated.
        /// </summary>
        public bool Estimate { get; set; }

        /// <summary>
        ///     Gets/sets the date recorded <b>but not returned</b> by the device (adjusted to UTC using DeviceLocaleStamp).
        /// </summary>
        public DateTime ReadingDate
        {
            get
            {
                return _readingDate;
            }

            set
            {
                // Setting the same value again keeps the cached derivations instead of clearing
                // them.
                if (_readingDate != value)
                {
                    _readingDate = value;
                    OnChronologyChanged();
                }
            }
        }

        /// <summary>
        ///     Gets a reference value.
        /// </summary>
        public int OdometerId { get; set; }

        /// <summary>
        ///     Gets/sets the device's location time zone.
        /// </summary>
        public string TimeZoneId
        {
            get
            {
                return _timeZoneId;
            }

            set
            {
                if (_timeZoneId != value)
                {
                    _timeZoneId = value;
                    OnChronologyChanged();
                }
            }
        }

        #endregion
        #region Behaviors
        /// <summary>
        /// Class instance constructor.
        /// </summary>
        public OdoSum(string DateTimeFormat)
        {
            _dateTimeFormat = DateTimeFormat;
        }

        /// <summary>
        /// Clears every cached derivation so the next read recomputes it from the current
        /// ReadingDate and TimeZoneId.
        /// </summary>
        void OnChronologyChanged()
        {
            _timeZone = null;
            _timeZoneOffset = null;
            _dateLocal = null;
            _timeZoneWindowsName = null;
        }

        /// <summary>
        ///     Gets the distance from location to nearest odometer reading previous to a specific date or,
        ///     in the absence of such reading, the first reading proximate to/following the date.
        /// </summary>
        /// <param name="DeviceId">the unique identifier of the entity instance that the value should be derived from</param>
        /// <param name="StartDateUtc">the odometer reading date used to estimate start of trip reading</param>
        /// <returns>
        ///     If return value Estimate=false OdometerId value greater than zero then the result is
        ///     a known odometer reading value; otherwise the result is estimated reading value.
        /// </returns>
        public static OdoSum OdoStart(int DeviceId, DateTime StartDateUtc, string DateTimeFormat)
        {
            // Fetch total-effective odometer readings for this device
            var deviceReadings = Odometer.GetByDeviceId(DeviceId);

            // Are there previous dated odometer readings to use?
            if (deviceReadings.Where(c => c.Date <= StartDateUtc).Count() > 0)
            {
                // Fetch most proximate previous odometer reading sorted descending
                var previousReading = deviceReadings.Where(c => c.Date <= StartDateUtc)
                    .OrderByDescending(c => c.Date)
                    .First();

                // Determine the distance from the location of the previous reading and the location recording the start of trip; in kilometers;
                // the distance from the last (time stamped by the device) GPS coordinate of a previous trip to the current locaiton (time stamped
                // by the mobile device on which LLB is hosted.
                var distanceFromLastTripInKm = Trip.GetDistanceFromDateToDate(DeviceId, previousReading.Date, StartDateUtc);

                // Zero travelled distance means the previous reading still holds, so it is
                // returned as a known, non-estimated reading with its own date.
                if (distanceFromLastTripInKm == 0)
                    return new OdoSum(DateTimeFormat)
                    {
                        Estimate = false,
                        ReadingDate = previousReading.Date, 
                        Reading = previousReading.Reading,
                        OdometerId = previousReading.OdometerId,
                        TimeZoneId = previousReading.TimeZoneId
                    };

                // Adds the distance travelled since the previous reading, e.g. 1200.0 km plus 35.5
                // km gives an estimated 1235.5 km at the trip start.
                return new OdoSum(DateTimeFormat)
                {
                    Estimate = true,
                    ReadingDate = StartDateUtc,
                    Reading = (previousReading.Reading + distanceFromLastTripInKm),
                    OdometerId = previousReading.OdometerId,
                    TimeZoneId = previousReading.TimeZoneId
                };
            }

            // Else there are no previous dated readings so we will use the nearest proximate following dated
            // odometer reading to estimate a previous odometer reading.
            //
            // Are there following dated odometer readings to use?
            if (deviceReadings.Where(c => c.Date > StartDateUtc).Count() > 0)
            {
                // Fetch most proximate following odometer reading sorted ascending
                var followingReading = deviceReadings.Where(c => c.Date > StartDateUtc)
                    .OrderBy(c => c.Date)
                    .First();

                // Determine the distance from the location of the start of the trip and the date-time the
                // following reading was recorded
                var distanceFromLastTripInKm = Trip.GetDistanceFromDateToDate(DeviceId, StartDateUtc, followingReading.Date);

                // Zero distance up to the following reading means that reading already applies at
                // the trip start and is returned as known.
                if (distanceFromLastTripInKm == 0)
                    return new OdoSum(DateTimeFormat)
                    {
                        Estimate = false,
                        ReadingDate = followingReading.Date,
                        Reading = followingReading.Reading,
                        OdometerId = followingReading.OdometerId,
                        TimeZoneId = followingReading.TimeZoneId
                    };

                // Estimate the odo distance backwards from the nearest following reading
                return new OdoSum(DateTimeFormat)
                {
                    Estimate = true,
                    ReadingDate = StartDateUtc,
                    Reading = (followingReading.Reading - distanceFromLastTripInKm),
                    OdometerId = followingReading.OdometerId,
                    TimeZoneId = followingReading.TimeZoneId
                };
            }

            // Else there are no dated odometer readings for this device at all, but there are GPS locations recorded
            // for the device. These locations are sorted, preferably by device date-time stamp.  Use these locations
            // to calculate the estimated odometer distance from MIN_DATE to start date-time.

            return new OdoSum(DateTimeFormat)
            {
                Estimate = true,
                Reading = Trip.GetDistanceFromDateToDate(DeviceId, Constants.MIN_DATE, StartDateUtc),
                ReadingDate = StartDateUtc,
                OdometerId = 0,
                TimeZoneId = TimeZone.Default.IanaTimeZone
            };
        }

        #endregion
    }
}
