/*
 * Trip adds to TripAbstract a lazily decoded GPS point cache, local-time and time-zone views,
 * display strings, and static operations that load, edit and store trip rows. Points are decoded
 * from GeoData into PointCache on first read and padded so the array spans StartDate to EndDate.
 * Zones, offsets, local dates and zone names are computed on first read and cached until
 * OnChronologyChanged clears them. Combine and Split build new trips from existing GeoData and
 * recompute distance, duration and POI counts, and UpdateTimeZoneGlobalisation fills missing zone
 * ids from coordinates, neighbouring trips or a default. The remaining static methods run SQL
 * through DataHandler, and most clear IsDirty on what they load, so a freshly loaded trip is not
 * treated as changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using LINQtoCSV;
using DraveTor.BusinessObjects.Base;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.Utilities;
using Newtonsoft.Json;
using TimeZone = DraveTor.Geometrics.TimeZone;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Because of [Serializable], serializers that honour this attribute include the private cache
    /// fields below as well as the inherited state.
    /// </summary>
    [Serializable]
    public class Trip : TripAbstract
    {
        /// <summary>
        /// Backing store for PointCache. Null means the points have not been decoded yet; once the
        /// getter or the setter fills it, later reads reuse it until it is set back to null.
        /// </summary>
        private GeoPoint[] _points;

        /// <summary>
        /// These eight caches start null and are filled by the matching property on first read,
        /// from StartDate/EndDate and the zone ids. OnChronologyChanged resets all eight, and
        /// nothing else in this class does.
        /// </summary>
        private TimeZone _startTimeZone;
        private TimeZone _endTimeZone;
        private int?      _startTimeZoneOffset;
        private int?      _endTimeZoneOffset;
        private DateTime? _startDateLocal;
        private DateTime? _endDateLocal;
        private string    _startTimeZoneWindowsName;
        private string    _endTimeZoneWindowsName;

        /// <summary>
        /// When true, CreateTrip keeps points flagged IsSpurious instead of dropping them; Combine
        /// and Split pass the flag on to the trips they create.
        /// </summary>
        private bool _pointsMustRemainUnfiltered;

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public GeoPoint[] PointCache
        {
            get
            {
                // Decoding runs only on the first read after _points is null, so repeated reads of
                // StartGeoPoint, MaxSpeed and similar properties do not decode GeoData again.
                if (_points == null)
                {
                    // LoadGeoPoints can also overwrite missing or out-of-range start and end
                    // coordinates and dates with decoded values. Running it first means that
                    // whenever a first point exists below, StartLatitude and the other coordinates
                    // have values, so the .Value reads in the padding do not meet a null.
                    _points = LoadGeoPoints();
                    //If there are no points load it as an empty array
                    if (_points == null)
                        _points = new GeoPoint[0];

                    // Both are null for an empty array, which skips both padding steps, so a
                    // manual trip or one whose data decodes to nothing ends up with an empty
                    // cache.
                    var firstPoint = _points.FirstOrDefault();
                    var lastPoint  = _points.LastOrDefault();

                    //If the first point is an interpolated point make sure it has the same time as the start of the trip
                    //If a previous trip ended with say at 15:00:10 and this trip starts at 15:00:15 then we need the first couple of
                    //seconds from 15:00:10 to 15:00:15 to ensure that the trip path is rendered correctly

                    if (firstPoint != null && firstPoint.Time != StartDate)
                    {
                        // The added point sits at the trip's stored start coordinates with zero
                        // altitude and zero speed, encoded as a LongFix. For example, if the
                        // decoded points begin at 15:00:20 and StartDate is 15:00:15, a point
                        // stamped 15:00:15 is put at index 0.
                        var startPoint = new GeoPoint(EnumFixType.LongFix, StartLatitude.Value, StartLongitude.Value)
                        {
                            Time = StartDate,
                            Data = Geometry.EncodeLongPoint(EnumFixType.LongFix, StartLongitude.Value, StartLatitude.Value, 0, StartDate, 0)
                        };

                        var newPointsList = _points.ToList();
                        newPointsList.Insert(0, startPoint);
                        _points = newPointsList.ToArray();
                    }
                    // lastPoint was taken before the start point was inserted, so a single decoded
                    // point that matches neither date gets a point added at each end, giving three
                    // in all.
                    if (lastPoint != null && lastPoint.Time != EndDate)
                    {
                        var endPoint = new GeoPoint(EnumFixType.LongFix, EndLatitude.Value, EndLongitude.Value)
                        {
                            Time = EndDate,
                            Data = Geometry.EncodeLongPoint(EnumFixType.LongFix, EndLongitude.Value, EndLatitude.Value, 0, EndDate, 0)
                        };

                        var newPointsList = _points.ToList();
                        newPointsList.Add(endPoint);
                        _points = newPointsList.ToArray();
                    }
                }

                return _points;
            }
            set
            {
                // Assigning bypasses decoding and padding: Split and CreateTrip install their
                // point arrays this way. Assigning null makes the next read decode GeoData again.
                if (_points != value)
                    _points = value;
            }
        }

        /// <summary>
        /// Starts as Color.Blue for every trip; GetTripColour does not change it, so a caller has
        /// to assign a colour from that palette.
        /// </summary>
        private Color _tripColour = Color.Blue;

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public Color TripColour
        {
            get { return _tripColour; }
            set { _tripColour = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public double MaxSpeed
        {
            get
            {
                // Manual trips report -1. Otherwise this is the highest Speed in PointCache, where
                // padded points count with speed 0; an empty cache makes Enumerable.Max throw
                // InvalidOperationException.
                return IsManual
                           ? -1
                           : PointCache.Max(c => c.Speed);
            }
        }

        public double Cost { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string MonthOrder
        {
            // Uses DateTime's default ToString, so the text follows the current culture's general
            // date and time format.
            get { return StartDate.ToString(); }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string MonthSummaryDetail { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string MonthSummary
        {
            // Three-letter month abbreviation, a space and the four-digit year, with
            // MonthSummaryDetail appended directly and no separator; a null detail just adds
            // nothing.
            get { return StartDate.ToString("MMM yyyy") + MonthSummaryDetail; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string DurationText
        {
            get { return GetDurationInDaysText(Duration); }
        }

        /// <summary>
        /// Splits a second count into whole days, hours, minutes and seconds by taking away the
        /// larger units already counted. Example: 90061 gives days 1, hours 25 - 24 = 1, minutes
        /// 1501 - 1440 - 60 = 1, seconds 90061 % 60 = 1, so the text is "1 01:01:01".
        /// </summary>
        public static string GetDurationInDaysText(int DurationInSeconds)
        {
            int days = DurationInSeconds / (3600 * 24);
            int hours = (DurationInSeconds / 3600) - (days * 24);
            int minutes = (DurationInSeconds / 60) - (days * 24 * 60) - (hours * 60);
            int seconds = DurationInSeconds%60;

            // Days are printed at their natural width while hours, minutes and seconds are padded
            // to two digits.
            return string.Format("{0} {1:00}:{2:00}:{3:00}", days, hours, minutes, seconds);
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string StartDateTimeLocalWithUtcOffsetText
        {
            get { return StartDateTimeLocalText + " (" + StartDateUtcOffsetText + ")"; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string StartDateTimeLocalWithWindowsTimeZoneNameText
        {
            get { return StartDateTimeLocalText + " (" + StartTimeZoneWindowsName + ")"; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string StartDateTimeLocalWithFullyQualifiedTimeZoneText
        {
            // Combines the local time, the Windows zone name and the formatted offset, so reading
            // it triggers the zone lookup, the offset computation and the name lookup if they are
            // not cached yet.
            get { return StartDateTimeLocalText + " (" + StartTimeZoneWindowsName + " " + StartDateUtcOffsetText + ")"; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string StartDateUtcOffsetText
        {
            // The offset is held in minutes and formatted by Util.ConvertMinutesToTime; reading
            // this can trigger the zone lookup and offset computation.
            get { return Util.ConvertMinutesToTime(StartTimeZoneOffset); }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public TimeZone StartTimeZone
        {
            get
            {
                if (_startTimeZone == null)
                    _startTimeZone = TimeZone.FindTimeZone(StartTimeZoneId) ?? TimeZone.Default;

                return _startTimeZone;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public int StartTimeZoneOffset
        {
            get
            {
                if (_startTimeZoneOffset == null)
                    _startTimeZoneOffset = StartTimeZone.GetOffset(StartDate);

                return _startTimeZoneOffset.Value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public TimeZone EndTimeZone
        {
            get
            {
                if (_endTimeZone == null)
                    _endTimeZone = TimeZone.FindTimeZone(EndTimeZoneId) ?? TimeZone.Default;

                return _endTimeZone;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public int EndTimeZoneOffset
        {
            get
            {
                if (_endTimeZoneOffset == null)
                    _endTimeZoneOffset = EndTimeZone.GetOffset(EndDate);

                return _endTimeZoneOffset.Value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public DateTime StartDateLocal
        {
            get
            {
                if (!_startDateLocal.HasValue)
                {
                    // StartDate is treated as UTC and shifted by the zone's minute offset.
                    // Example: StartDate 08:30 with an offset of 120 gives 10:30.
                    _startDateLocal = StartDate.AddMinutes(StartTimeZoneOffset);
                    // SpecifyKind only relabels the Kind; no conversion happens. The value is
                    // wall-clock time in the trip's zone, not the machine's own zone, despite the
                    // Local kind.
                    _startDateLocal = DateTime.SpecifyKind(_startDateLocal.Value, DateTimeKind.Local);
                }

                return _startDateLocal.Value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string StartDateTimeLocalText
        {
            // Abbreviated day name, two-digit day, abbreviated month, four-digit year and 24-hour
            // time without seconds, in the current culture's names.
            get { return StartDateLocal.ToString("ddd, dd MMM yyyy HH:mm"); }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public DateTime EndDateLocal
        {
            get
            {
                if (!_endDateLocal.HasValue)
                {
                    // Same UTC-to-local shift as StartDateLocal, but with the end zone's offset at
                    // EndDate.
                    _endDateLocal = EndDate.AddMinutes(EndTimeZoneOffset);
                    _endDateLocal = DateTime.SpecifyKind(_endDateLocal.Value, DateTimeKind.Local);
                }

                return _endDateLocal.Value;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string EndDateTimeLocalText
        {
            get { return EndDateLocal.ToString("ddd, dd MMM yyyy HH:mm"); }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string EndDateTimeLocalWithUtcOffsetText
        {
            get { return EndDateTimeLocalText + " (" + EndDateUtcOffsetText + ")"; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string EndDateTimeLocalWithWindowsTimeZoneNameText
        {
            get { return EndDateTimeLocalText + " (" + EndTimeZoneWindowsName + ")"; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string EndDateTimeLocalWithFullyQualifiedTimeZoneText
        {
            get { return EndDateTimeLocalText + " (" + EndTimeZoneWindowsName + " " + EndDateUtcOffsetText + ")"; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string StartTimeZoneWindowsName
        {
            get
            {
                if (_startTimeZoneWindowsName == null)
                    _startTimeZoneWindowsName = StartTimeZone.GetWindowsTimeZone(StartDate);

                return _startTimeZoneWindowsName;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string EndTimeZoneWindowsName
        {
            get
            {
                if (_endTimeZoneWindowsName == null)
                    _endTimeZoneWindowsName = EndTimeZone.GetWindowsTimeZone(EndDate);

                return _endTimeZoneWindowsName;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public bool PointsMustRemainUnfiltered
        {
            get { return _pointsMustRemainUnfiltered; }
            set { _pointsMustRemainUnfiltered = value; }
        }


        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string OverlayId
        {
            get
            {
                // Prefix "O" followed by start and end as day, month abbreviation, year, hour,
                // minute and second joined by "_". Two trips with the same start and end second
                // get the same id.
                var overlay = "O" + StartDate.ToString("ddMMMyyyHHmmss")+"_"+EndDate.ToString("ddMMMyyyHHmmss");
                return overlay;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string RouteId
        {
            get
            {
                // Built like OverlayId but with prefix "R", so a trip's overlay and route ids
                // differ only in their first character.
                var route = "R" + StartDate.ToString("ddMMMyyyHHmmss") + "_" + EndDate.ToString("ddMMMyyyHHmmss");
                return route;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string EndDateUtcOffsetText
        {
            get { return Util.ConvertMinutesToTime(EndTimeZoneOffset); }
        }

        #region Display Properties

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string DistanceText
        {
            // Distance is passed through Geometry.KilometersToDistance and shown with two
            // decimals.
            get { return Geometry.KilometersToDistance(Distance).ToString("0.00"); }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string TypeText
        {
            get
            {
                // Trips still at TripType.IdNew, or whose type id is not found, show "Unknown".
                // Business trips show the type description, " - " and TripReason; other types show
                // their description alone.
                if (TripTypeId != BusinessObjects.TripType.IdNew)
                {
                    var tripType = DraveTor.BusinessObjects.TripType.GetByTripType(TripTypeId);

                    if (tripType != null)
                    {
                        if (TripTypeId == BusinessObjects.TripType.IdBusiness)
                            return tripType.Description + " - " + TripReason;

                        return tripType.Description;
                    }
                    return "Unknown";
                }
                return "Unknown";
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public bool HasPrivateStartGeoName
        {
            // True for any negative tag id except int.MinValue; zero and positive ids give false.
            get { return StartTagId > int.MinValue && StartTagId < 0; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public bool HasPrivateEndGeoName
        {
            get { return EndTagId > int.MinValue && EndTagId < 0;}
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public bool IsManual
        {
            // A trip counts as manual exactly when it has no recorded trip data; MaxSpeed,
            // Combine, UpdateTimeZoneGlobalisation and the GetTrips coordinate backfill all branch
            // on this.
            get { return !HasTripData; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public GeoPoint StartGeoPoint
        {
            // Reading this decodes the points if needed. It can return the padded point built from
            // the stored start coordinates, and it is null when the cache is empty.
            get { return PointCache.FirstOrDefault(); }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public GeoPoint EndGeoPoint
        {
            get { return PointCache.LastOrDefault(); }
        }

        [XmlIgnore]
        [JsonIgnore]
        [AutoDataPersistOff]
        public string TypeTextReport
        {
            get
            {
                // Business trips show only TripReason without the type description, trips still at
                // IdNew show "Private" where TypeText would say "Unknown", and other types fall
                // back to TypeText.
                string result = "";
                if (TripTypeId == BusinessObjects.TripType.IdBusiness)
                {
                    result = TripReason;
                }
                else if (TripTypeId == BusinessObjects.TripType.IdNew)
                {
                    result = "Private";
                }
                else
                {
                    result = TypeText;
                }

                // Flags are appended in a fixed order: a manual, auto-marked business trip reads
                // "<reason> * **".
                result += (IsManual ? " *" : "") + (IsAutoMarked ? " **" : "");

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Leaves PointsMustRemainUnfiltered false, so CreateTrip-style filtering of spurious
        /// points would apply.
        /// </summary>
        public Trip() { }

        public Trip(bool PointsMustRemainUnfiltered)
        {
            _pointsMustRemainUnfiltered = PointsMustRemainUnfiltered;
        }

        /// <summary>
        /// Used by Combine, Split and CreateTrip so new trips inherit user, device and the
        /// filtering flag.
        /// </summary>
        public Trip(int UserId, int DeviceId, bool PointsMustRemainUnfiltered)
            :base(UserId, DeviceId)
        {
            _pointsMustRemainUnfiltered = PointsMustRemainUnfiltered;
        }

        /// <summary>
        /// Clears every cached zone, offset, local date and zone name so their next read recomputes
        /// from the current dates and zone ids. _points is left alone, so padding added for the old
        /// StartDate and EndDate stays until PointCache is set to null.
        /// </summary>
        protected override void OnChronologyChanged()
        {
            _startTimeZone            = null;
            _startTimeZoneOffset      = null;
            _startDateLocal           = null;
            _startTimeZoneWindowsName = null;

            _endTimeZone            = null;
            _endTimeZoneOffset      = null;
            _endDateLocal           = null;
            _endTimeZoneWindowsName = null;

            base.OnChronologyChanged();
        }

        /// <summary>
        /// Returns null for trips without trip data; PointCache turns that into an empty array. For
        /// recorded trips, GeoData is decoded as a recorded file section starting at StartDate, and
        /// the cancel flag is passed by reference but never set here.
        /// </summary>
        public GeoPoint[] LoadGeoPoints()
        {
            GeoPoint[] result = null;

            if (HasTripData)
            {
                var cancel = false;
                result = TripDecode.ProcessBuffer(EnumBufferType.FileSectionAsRecorded, GeoData, StartDate, ref cancel).ToArray();

                #region Update end trip location or any manual altered loaction...

                // The end location and EndDate are replaced by the last decoded point when the end
                // coordinates are missing or outside ±179 longitude or ±89 latitude; a longitude
                // of 179.5, for example, counts as out of range.
                if (EndLatitude == null || EndLongitude == null || EndLongitude < -179 || EndLongitude > 179 || EndLatitude < -89 || EndLatitude > 89)
                {
                    var endGeoPoint = result.LastOrDefault();

                    if (endGeoPoint != null)
                    {
                        EndLatitude = endGeoPoint.Latitude;
                        EndLongitude = endGeoPoint.Longitude;
                        EndDate = endGeoPoint.Time;
                    }
                }

                // Same repair for the start: coordinates and StartDate are taken from the first
                // decoded point. Both repairs change the trip's own properties, so callers use
                // this method for that side effect as well as for the returned array.
                if (StartLatitude == null || StartLongitude == null || StartLongitude < -179 || StartLongitude > 179 || StartLatitude < -89 || StartLatitude > 89)
                {
                    var startGeoPoint = result.FirstOrDefault();

                    if (startGeoPoint != null)
                    {
                        StartLatitude = startGeoPoint.Latitude;
                        StartLongitude = startGeoPoint.Longitude;
                        StartDate = startGeoPoint.Time;
                    }
                }

                #endregion
            }

            return result;
        }

        /// <summary>
        /// Maps an index onto a seven-colour palette by remainder, so index 9 picks the same colour
        /// as index 2. A negative index gives a negative remainder in C#, matching no case, so the
        /// result stays Color.Blue.
        /// </summary>
        public static Color GetTripColour(int ColourIndex)
        {
            var result = Color.Blue;

            switch (ColourIndex % 7)
            {
                case 0:
                    result = Color.FromArgb(0, 112, 192);
                    break;
                case 1:
                    result = Color.FromArgb(112, 48, 160);
                    break;
                case 2:
                    result = Color.FromArgb(0, 198, 240);
                    break;
                case 3:
                    result = Color.FromArgb(212, 37, 95);
                    break;
                case 4:
                    result = Color.FromArgb(0, 32, 96);
                    break;
                case 5:
                    result = Color.FromArgb(204, 51, 204);
                    break;
                case 6:
                    result = Color.FromArgb(84, 141, 212);
                    break;
                case 7:
                    result = Color.FromArgb(153, 102, 255);
                    break;
            }

            return result;
        }

        public static Trip Combine(List<Trip> Trips)
        {
            // Rejects the whole request before anything is changed if any trip is manual, because
            // the merged trip is built from the trips' recorded point data.
            if (Trips.Where(item => item.IsManual).FirstOrDefault() != null)
                throw new Exception("A manual trip was included in the selected trips.  Manual trips may not be combined since geographical points are not associated with it.");

            // After sorting by StartDate, the earliest trip supplies the start fields and the
            // latest supplies the end fields. An empty list makes First throw
            // InvalidOperationException.
            Trips = Trips.OrderBy(c => c.StartDate).ToList();
            var startTrip = Trips.First();
            var  endTrip   = Trips.Last();

            // The merged trip starts with TripId 0, an empty reason and type "Unknown", so it is
            // stored as a new row by Insert below and carries no classification from its sources.
            var result = new Trip(startTrip.UserId, startTrip.DeviceId, startTrip.PointsMustRemainUnfiltered)
            {
                EndDate = endTrip.EndDate,
                EndDescription = endTrip.EndDescription,
                EndTagId = endTrip.EndTagId,
                StartDate = startTrip.StartDate,
                StartDescription = startTrip.StartDescription,
                StartTagId = startTrip.StartTagId,
                TripReason = "",
                TripType = "Unknown",
                TripId = 0,
                StartLatitude = startTrip.StartLatitude,
                StartLongitude = startTrip.StartLongitude,
                EndLatitude = endTrip.EndLatitude,
                EndLongitude = endTrip.EndLongitude,
                StartTimeZoneId = startTrip.StartTimeZoneId,
                EndTimeZoneId = endTrip.EndTimeZoneId
            };
            
            var tripData = new List<Byte>();

            Trips.ForEach(item => { tripData.AddRange(item.GeoData); });
            
            // The buffer is sized from every trip's GeoData, and the copy loop below appends the
            // bytes in StartDate order so the merged stream stays chronological.
            int tripDataSize = 0;

            foreach (Trip t in Trips)
            {
                tripDataSize += t.GeoData.Length;
            }

            byte[] tripDataSum = new byte[tripDataSize];
            int lengthSoFar = 0;

            foreach (Trip t in Trips)
            {
                if (t.HasTripData)
                {
                    t.GeoData.CopyTo(tripDataSum, lengthSoFar);
                    lengthSoFar += t.GeoData.Length;
                }
            }
                    
            // Distance and duration are plain sums of the sources, so any idle time between
            // consecutive trips is not added to Duration.
            result.GeoData = tripDataSum;
            result.Distance = Trips.Sum(c => c.Distance);
            result.Duration = Trips.Sum(c => c.Duration);
            // Reading PointCache decodes the merged GeoData and pads it to the new start and end;
            // the POI count is the number of ShortFix points in that result.
            result.PoiCount = result.PointCache.Where(item => item.FixType == EnumFixType.ShortFix).Count();

            // Only after Insert succeeds and assigns a TripId is each source linked to the new
            // trip with the Combine action and then deleted. If Insert fails, the method returns
            // null and the source trips are left untouched.
            if (result.Insert())
            {
                foreach (var item in Trips)
                {
                    TripLink.Add(item.TripId, result.TripId, TripLink.LinkAction.Combine);
                    item.Delete();
                }

                return result;
            }

            return null;
        }


        /// <summary>
        /// Cuts the trip at each point's time in turn, always splitting the remaining tail. Example
        /// with times t1 &lt; t2: splitting at t1 gives A and B, A is kept; splitting B at t2 gives
        /// C and D; at the last index D is added too, so the result is A, C, D. An empty array
        /// returns an empty list without this trip.
        /// </summary>
        public List<Trip> Split(GeoPoint[] GeoPoints)
        {
            var result        = new List<Trip>();
            var currentSplit  = this;

            for (int i = 0; i < GeoPoints.Length; i++)
            {
                var splitTrip = Split(GeoPoints[i].Time, currentSplit);

                if (splitTrip != null && splitTrip.Count > 0)
                {
                    currentSplit = splitTrip[0];

                    // The first half is removed from the returned pair so that, if a second half
                    // exists, it is at index 0 and becomes the trip to cut next.
                    splitTrip.Remove(currentSplit);

                    result.Add(currentSplit);

                    currentSplit = null;

                    if (splitTrip.Count <= 0)
                        break;
                    
                    currentSplit = splitTrip[0];

                    // The tail is added only at the last split point; earlier tails are not added
                    // because the next iteration cuts them again.
                    if (i == GeoPoints.Length - 1)
                    {
                        result.Add(currentSplit);
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Instance shortcut for the static overload; nothing is saved and this trip is not
        /// changed.
        /// </summary>
        public List<Trip> Split(DateTime SplitPoint)
        {
            return Split(SplitPoint, this);
        }

        /// <summary>
        /// Builds two unsaved trips from the source's GeoData, one ending and one starting at
        /// SplitPoint. Neither the source trip nor the database is changed, so callers must insert
        /// the halves and handle the source themselves.
        /// </summary>
        public static List<Trip> Split(DateTime SplitPoint, Trip Trip)
        {
            var firstTrip  = new Trip(Trip.UserId, Trip.DeviceId, Trip.PointsMustRemainUnfiltered);
            var secondTrip = new Trip(Trip.UserId, Trip.DeviceId, Trip.PointsMustRemainUnfiltered);

            #region First and second trip basic info updates
            
            // Both halves get TripId 0 and a cleared type and reason; the first keeps the source's
            // start tag and description, while its end description is set to "Unknown".
            firstTrip.TripId            = 0;
            firstTrip.StartDate         = Trip.StartDate;
            firstTrip.StartTimeZoneId   = Trip.StartTimeZoneId;
            firstTrip.EndDate           = SplitPoint;
            firstTrip.TripType          = null;
            firstTrip.TripTypeId        = 0;
            firstTrip.TripReason        = null;
            firstTrip.IsDeleted         = false;
            firstTrip.StartTagState     = Trip.StartTagState;
            firstTrip.StartTagId        = Trip.StartTagId;
            firstTrip.StartDescription  = Trip.StartDescription;
            firstTrip.EndDescription    = "Unknown";

            // The second half keeps the source's end tag, state and description and gets an
            // "Unknown" start description; its zone ids are filled later by
            // UpdateTimeZoneGlobalisation.
            secondTrip.TripId           = 0;
            secondTrip.StartDate        = SplitPoint;
            secondTrip.EndDate          = Trip.EndDate;
            firstTrip.EndTimeZoneId     = Trip.StartTimeZoneId;
            secondTrip.TripType         = null;
            secondTrip.TripTypeId       = 0;
            secondTrip.TripReason       = null;
            secondTrip.IsDeleted        = false;
            secondTrip.EndTagState      = Trip.EndTagState;
            secondTrip.EndTagId         = Trip.EndTagId;
            secondTrip.EndDescription   = Trip.EndDescription;
            secondTrip.StartDescription = "Unknown";

            #endregion

            #region First and second trip point updates

            var cancel     = false;
            // Decoding starts from the source's StartDate, as LoadGeoPoints does, so the point
            // times line up with SplitPoint.
            var allTripPoints   = TripDecode.GetTripPoints(Trip.GeoData, Trip.StartDate, ref cancel);

            // Both comparisons are inclusive, so a point stamped exactly at SplitPoint goes into
            // both lists and the halves meet at the same coordinates. If no point is at or before
            // SplitPoint, or none at or after it, the First and Last calls below throw.
            var firstTripGeoPoints = allTripPoints.Where(item => item.Time <= SplitPoint).ToList();
            var lastTripGeoPoints  = allTripPoints.Where(item => item.Time >= SplitPoint).ToList();

            GeoPoint firstPoint = null;

            // The first and last points of each half are re-encoded as LongFix and their FixType
            // changed. The lists hold references to the same GeoPoint objects, so these edits flow
            // into the byte streams built next; a point shared by both halves is edited twice,
            // once for each role.
            firstPoint                  = firstTripGeoPoints.First();   
            firstPoint.Data = Geometry.EncodeLongPoint(EnumFixType.LongFix, firstPoint.Longitude, firstPoint.Latitude, firstPoint.Altitude, firstPoint.Time, firstPoint.Speed);
            firstPoint.FixType          = EnumFixType.LongFix;

            firstPoint                  = firstTripGeoPoints.Last();
            firstPoint.Data = Geometry.EncodeLongPoint(EnumFixType.LongFix, firstPoint.Longitude, firstPoint.Latitude, firstPoint.Altitude, firstPoint.Time, firstPoint.Speed);
            firstPoint.FixType          = EnumFixType.LongFix;

            firstPoint                  = lastTripGeoPoints.First();
            firstPoint.Data = Geometry.EncodeLongPoint(EnumFixType.LongFix, firstPoint.Longitude, firstPoint.Latitude, firstPoint.Altitude, firstPoint.Time, firstPoint.Speed);
            firstPoint.FixType          = EnumFixType.LongFix;

            firstPoint                  = lastTripGeoPoints.Last();
            firstPoint.Data = Geometry.EncodeLongPoint(EnumFixType.LongFix, firstPoint.Longitude, firstPoint.Latitude, firstPoint.Altitude, firstPoint.Time, firstPoint.Speed);
            firstPoint.FixType          = EnumFixType.LongFix;

            var firstTripGeoData = new List<byte>();
            var lastTripGeoData  = new List<byte>();

            // Each half's GeoData is the concatenation of its points' Data arrays, in time order.
            firstTripGeoPoints.ForEach(item => { firstTripGeoData.AddRange(item.Data); });
            lastTripGeoPoints.ForEach(item => { lastTripGeoData.AddRange(item.Data); });

            firstTrip.GeoData          = firstTripGeoData.ToArray();
            secondTrip.GeoData         = lastTripGeoData.ToArray();

            // Setting PointCache directly skips decoding and padding, so each half's cache holds
            // exactly the split points; PoiCount counts the ShortFix points that remain after the
            // boundary re-encoding.
            firstTrip.PointCache       = firstTripGeoPoints.ToArray();
            firstTrip.PoiCount         = firstTrip.PointCache.Count(item => item.FixType == EnumFixType.ShortFix);
            
            // Coordinates come from the first and last points of each half, not from the source's
            // stored start and end locations.
            firstTrip.StartLatitude    = firstTripGeoPoints.First().Latitude;
            firstTrip.StartLongitude   = firstTripGeoPoints.First().Longitude;
            firstTrip.EndLatitude      = firstTripGeoPoints.Last().Latitude;
            firstTrip.EndLongitude     = firstTripGeoPoints.Last().Longitude;

            secondTrip.PointCache      = lastTripGeoPoints.ToArray();
            secondTrip.PoiCount        = secondTrip.PointCache.Count(item => item.FixType == EnumFixType.ShortFix);
            
            secondTrip.StartLatitude   = lastTripGeoPoints.First().Latitude;
            secondTrip.StartLongitude  = lastTripGeoPoints.First().Longitude;
            secondTrip.EndLatitude     = lastTripGeoPoints.Last().Latitude;
            secondTrip.EndLongitude    = lastTripGeoPoints.Last().Longitude;

            #endregion

            #region First and second trip distance/duration updates

            firstTrip.Distance  = Geometry.CalculateDistance(firstTripGeoPoints.ToArray());
            secondTrip.Distance = Geometry.CalculateDistance(lastTripGeoPoints.ToArray());

            // Durations come from the first and last point times, so the first half's Duration can
            // be shorter than EndDate minus StartDate when no point falls exactly at SplitPoint.
            firstTrip.Duration  = (int)(firstTripGeoPoints.Last().Time - firstTripGeoPoints.First().Time).TotalSeconds;
            secondTrip.Duration = (int)(lastTripGeoPoints.Last().Time - lastTripGeoPoints.First().Time).TotalSeconds;
            #endregion

            // Zone ids are resolved for each half after its coordinates are set, since the lookup
            // by coordinates reads them.
            UpdateTimeZoneGlobalisation(firstTrip);
            UpdateTimeZoneGlobalisation(secondTrip);

            return new List<Trip> { firstTrip, secondTrip };
        }

        /// <summary>
        /// Loads every trip with data whose start or end is before Constants.MIN_DATE, moves those
        /// dates forward, and saves each trip one by one.
        /// </summary>
        public static void FixGpsRollover()
        {
            List<Trip> Trips = GetTripsLessThanMinDate().ToList();

            FixGpsRollover(Trips);

            Trips.ForEach(item =>
            {
                item.Save();
            });
        }

        public static void FixGpsRollover(List<Trip> Trips)
        {
            // ToList iterates over a copy of the list, but the Trip objects themselves are changed
            // in place.
            Trips.ToList().ForEach(item =>
            {
                FixGpsRollover(item);
            });
        }

        public static Trip FixGpsRollover(Trip Trip)
        {
            // Each date is checked and moved on its own by Constants.GPS_ROLL_OVER_WEEKS_IN_DAYS
            // days; GeoData and the cached points are not changed.
            if (Trip.StartDate < Constants.MIN_DATE)
            {
                Trip.StartDate = Trip.StartDate.AddDays(Constants.GPS_ROLL_OVER_WEEKS_IN_DAYS);
            }

            if (Trip.EndDate < Constants.MIN_DATE)
            {
                Trip.EndDate = Trip.EndDate.AddDays(Constants.GPS_ROLL_OVER_WEEKS_IN_DAYS);
            }

            return Trip;
        }

        /// <summary>
        /// Updates each trip in place without saving it.
        /// </summary>
        public static void UpdateTimeZoneGlobalisation(IEnumerable<Trip> Trips)
        {
            foreach (var trip in Trips)
            {
                UpdateTimeZoneGlobalisation(trip);
            }
        }

        /// <summary>
        /// Existing zone ids are kept. Missing ones are resolved, in order, from the trip's
        /// coordinates (recorded trips only), then from neighbouring trips, then from the other end
        /// of this trip, then from TimeZone.Default. Example: a manual trip with no ids whose
        /// previous trip ended in zone X and which has no later trip gets X for both start and end.
        /// Nothing is saved here.
        /// </summary>
        public static Trip UpdateTimeZoneGlobalisation(Trip Trip)
        {
            var startTimeZoneId = Trip.StartTimeZoneId;
            var endTimeZoneId   = Trip.EndTimeZoneId;
            
            if (!Trip.IsManual)
            {
                // Called for its side effect of filling missing or out-of-range coordinates from
                // the decoded points before the .Value reads below; its return value is not used.
                Trip.LoadGeoPoints();

                startTimeZoneId = startTimeZoneId  ?? TimeZone.FindTimeZone(Trip.StartLatitude.Value, Trip.StartLongitude.Value)?.IanaTimeZone;
                endTimeZoneId   = endTimeZoneId    ?? TimeZone.FindTimeZone(Trip.EndLatitude.Value, Trip.EndLongitude.Value)?.IanaTimeZone;
            }

            // The start prefers the previous trip's end zone and the end prefers the next trip's
            // start zone, each falling back to the other neighbour. These are separate database
            // queries, so a trip can cost up to four lookups here.
            startTimeZoneId = startTimeZoneId ?? GetPreviousTripWithEndTimeZoneInfo(Trip)?.EndTimeZoneId ?? GetNextTripWithStartTimeZoneInfo(Trip)?.StartTimeZoneId;
            endTimeZoneId   = endTimeZoneId   ?? GetNextTripWithStartTimeZoneInfo(Trip)?.StartTimeZoneId ?? GetPreviousTripWithEndTimeZoneInfo(Trip)?.EndTimeZoneId;

            // When only one end could be resolved, the other end takes the same zone.
            startTimeZoneId = startTimeZoneId ?? endTimeZoneId;
            endTimeZoneId   = endTimeZoneId   ?? startTimeZoneId;

            Trip.StartTimeZoneId = startTimeZoneId ?? TimeZone.Default.IanaTimeZone;
            Trip.EndTimeZoneId   = endTimeZoneId ?? TimeZone.Default.IanaTimeZone;

            return Trip;
        }

        public static IEnumerable<Trip> GetTripsLessThanMinDate()
        {
            var sql = new StringBuilder();
            // HasTripData is computed in SQL from the TripData length, and only trips that have
            // data are returned, since date shifting is applied to recorded trips.
            sql.Append("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE ");
            sql.Append("(Trip.StartDate < @MinDate OR Trip.EndDate < @MinDate) AND LENGTH(IFNULL(Trip.TripData, '')) > 0");

            return DataHandler.LoadCollectionFromSql<List<Trip>, Trip>(sql.ToString()
                                                                     , new Dictionary<string, object>
                                                                       {
                                                                           {"@MinDate", Constants.MIN_DATE}
                                                                       });
        }

        /// <summary>
        /// Counts how often each zone id appears as a start zone and as an end zone for the device,
        /// merges the two groupings with UNION, adds up the counts per zone, and returns the zone
        /// with the highest total. Null comes back when the device has no zone ids at all.
        /// </summary>
        public static string GetMostUsedTimeZoneIdByDevice(int DeviceId)
        {
            var sql = new StringBuilder();
            sql.Append("SELECT T1.TimeZoneId FROM ");
            sql.Append("( ");
            sql.Append("   SELECT ");
            sql.Append("        StartTimeZoneId AS TimeZoneId, ");
            sql.Append("        COUNT(*) AS TimeZoneCount ");
            sql.Append("    FROM ");
            sql.Append("        TRIP ");
            sql.Append("    WHERE ");
            sql.Append("        DeviceId = @DeviceId ");
            sql.Append("        AND ");
            sql.Append("        StartTimeZoneId IS NOT NULL ");
            sql.Append("    GROUP BY StartTimeZoneId ");
            sql.Append("    UNION ");
            sql.Append("    SELECT ");
            sql.Append("        EndTimeZoneId AS TimeZoneId, ");
            sql.Append("        COUNT(*) AS TimeZoneCount ");
            sql.Append("    FROM ");
            sql.Append("        TRIP ");
            sql.Append("    WHERE ");
            sql.Append("        DeviceId = @DeviceId ");
            sql.Append("        AND ");
            sql.Append("        EndTimeZoneId IS NOT NULL ");
            sql.Append("    GROUP BY EndTimeZoneId ");
            sql.Append(") T1 ");
            sql.Append("GROUP BY T1.TimeZoneId ");
            sql.Append("ORDER BY SUM(T1.TimeZoneCount) DESC ");
            sql.Append("LIMIT 1;");

            var sqlText = sql.ToString();
            return DataHandler.CallSqlScalar(sqlText, new Dictionary<string, object> { { "@DeviceId", DeviceId } })?.ToString();
        }

        public static Trip GetByTripId(int TripId)
        {
            // Unlike the collection loaders, this leaves IsDirty as DataHandler set it.
            return DataHandler.LoadFromSql<Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE TripId = @TripId"
                                               , new Dictionary<string, object>
                                                 {
                                                     {"@TripId", TripId}
                                                 });
        }

        public static List<Trip> GetByDeviceId(int DeviceId)
        {
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND IsDeleted = 0"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@DeviceId", DeviceId}
                                                                                });
            // Trips that claim POIs are decoded and their PoiCount recounted from ShortFix points,
            // then saved. This decodes every such trip's data on each call.
            tripList.Where(item => item.PoiCount > 0).ToList().ForEach(item =>
            {
                item.PoiCount = item.PointCache.Where(item2 => item2.FixType == EnumFixType.ShortFix).Count();
                item.Save();
            });

            // Cleared after the saves so the caller starts with clean objects even when the
            // recount changed nothing.
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return tripList;
        }

        public static List<Trip> GetBySql(string Sql)
        {
            // The SQL text is run as given with no parameters; the second overload runs it on the
            // caller's connection.
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>(Sql, (Parameter)null);
            
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return tripList;
        }

        public static List<Trip> GetBySql(string Sql, System.Data.IDbConnection Connection)
        {
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>(Sql, (Parameter)null, Connection);

            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return tripList;
        }

        public static List<DateTime> GetDistinctYearMonthDates(int DeviceId)
        {
            // Returns the StartDate of every trip of the device whose IsDeleted is not 1. The
            // query has no DISTINCT or grouping, so there is one entry per trip and callers reduce
            // them to year and month themselves.
            return DataHandler.LoadCollectionFromSql<List<DateTime>, DateTime>("SELECT StartDate FROM Trip WHERE DeviceId = @DeviceId AND IsDeleted <> 1"
                , new Dictionary<string, object> { { "@DeviceId", DeviceId } });
        }

        public static List<Trip> GetAll()
        {
            var Trips = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip");

            Trips.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return Trips;
        }

        public static List<Trip> GetByDates(int DeviceId, DateTime StartDate, DateTime EndDate)
        {
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND IsDeleted = 0 AND StartDate >= @StartDate AND StartDate <= @EndDate"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@DeviceId", DeviceId},
                                                                                    {"@StartDate", StartDate},
                                                                                    {"@EndDate", EndDate}
                                                                                });
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return tripList;
        }

        public static List<Trip> GetCombineTrips(int tripId)
        {
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT t.*, LENGTH(IFNULL(t.TripData, '')) > 0 AS HasTripData FROM [Trip] t JOIN [TripLink] tl ON t.[TripId] = tl.[TripId] WHERE tl.[ParentId] = @ParentId AND tl.[Action] = @Action"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@ParentId", tripId},
                                                                                    {"@Action", "COMBINE"}
                                                                                });
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return tripList;
        }

        public static List<Trip> GetSplitTrips(int tripId)
        {
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT t.*, LENGTH(IFNULL(t.TripData, '')) > 0 AS HasTripData FROM [Trip] t JOIN [TripLink] tl ON t.[TripId] = tl.[TripId] WHERE tl.[TripId] = @TripId AND tl.[Action] = @Action"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@TripId", tripId},
                                                                                    {"@Action", "SPLIT"}
                                                                                });
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return tripList;
        }

        public static double GetDistanceFromDateToDate(int DeviceId, DateTime from, DateTime to)
        {
            try
            {
                // Both bounds are inclusive and compared against StartDate only, so a trip that
                // starts inside the range counts fully even if it ends after it.
                var value = DataHandler.CallSqlScalar("SELECT SUM(Distance) FROM Trip WHERE IsDeleted <> 1 AND DeviceId = @DeviceID AND StartDate >= @From AND StartDate <= @To"
                                                     , new Dictionary<string, object>
                                                       {
                                                           {"@DeviceId", DeviceId},
                                                           {"@From", from},
                                                           {"@To", to}
                                                       });

                // SUM over no rows gives null here, which becomes 0.0. Any exception, including an
                // unboxing failure in the cast below, also results in 0.
                if (value == null)
                    value = 0.0;

                return (double)value;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds one parameter set per trip and runs the same INSERT for each through
        /// CallSqlTextList. HasTripData is derived from GeoData instead of being read from the
        /// object, and the new TripIds are not read back into the objects.
        /// </summary>
        public static bool BulkInsert(List<Trip> trips)
        {
            var paramList = new List<Dictionary<string, object>>();

            foreach (var item in trips)
            {
                paramList.Add(new Dictionary<string, object>
                              {
                                  {"@UserId",           item.UserId},
                                  {"@DeviceId",         item.DeviceId},
                                  {"@StartDate",        item.StartDate},
                                  {"@StartTimeZoneId",  item.StartTimeZoneId},
                                  {"@EndDate",          item.EndDate},
                                  {"@EndTimeZoneId",    item.EndTimeZoneId},
                                  {"@StartDescription", item.StartDescription},
                                  {"@EndDescription",   item.EndDescription},
                                  {"@TripTypeId",       item.TripTypeId},
                                  {"@TripType",         item.TripType},
                                  {"@Distance",         item.Distance},
                                  {"@Duration",         item.Duration},
                                  {"@TripData",         item.GeoData},
                                  {"@HasTripData",      item.GeoData != null && item.GeoData.Length > 0},
                                  {"@TripReason",       item.TripReason},
                                  {"@IsDeleted",        item.IsDeleted},
                                  {"@StartTagId",       item.StartTagId},
                                  {"@EndTagId",         item.EndTagId},
                                  {"@StartLatitude",    item.StartLatitude},
                                  {"@StartLongitude",   item.StartLongitude},
                                  {"@EndLatitude",      item.EndLatitude},
                                  {"@EndLongitude",     item.EndLongitude},
                                  {"@StartTagState",    item.StartTagState},
                                  {"@EndTagState",      item.EndTagState},
                                  {"@IsInvalid",        item.IsInvalid},
                                  {"@IsAutoMarked",     item.IsAutoMarked},
                                  {"@PoiCount",         item.PoiCount}
                              }
                              );
            }

            var result = DataHandler.CallSqlTextList("INSERT INTO [Trip] ([UserId],[DeviceId],[StartDate],[StartTimeZoneId],[EndDate],[EndTimeZoneId],[StartDescription],[EndDescription],[TripTypeId],[TripType],[Distance],[Duration],[TripData],[HasTripData],[TripReason],[IsDeleted],[StartTagId],[EndTagId],[StartLatitude],[StartLongitude],[EndLatitude],[EndLongitude],[StartTagState],[EndTagState],[IsInvalid],[IsAutoMarked],[PoiCount]) VALUES (@UserId,@DeviceId,@StartDate,@StartTimeZoneId,@EndDate,@EndTimeZoneId,@StartDescription,@EndDescription,@TripTypeId,@TripType,@Distance,@Duration,@TripData,@HasTripData,@TripReason,@IsDeleted,@StartTagId,@EndTagId,@StartLatitude,@StartLongitude,@EndLatitude,@EndLongitude,@StartTagState,@EndTagState,@IsInvalid,@IsAutoMarked,@PoiCount)", paramList);
            
            // IsDirty is cleared only when the whole call reports success; on failure every trip
            // stays dirty.
            if (result)
            {
                trips.ForEach(item =>
                {
                    item.IsDirty = false;
                });
            }

            return result;
        }

        public static long GetTripCount()
        {
            // COUNT(*) is unboxed as long, so the data provider must return a 64-bit integer for
            // this cast to succeed.
            return (long)DataHandler.CallSqlScalar("SELECT COUNT(*) FROM [Trip] WHERE IsDeleted <> 1");
        }

        public static bool BulkUpdate(List<Trip> Trips)
        {
            var paramList = new List<Dictionary<string, object>>();

            // Only dirty trips are written, and the UPDATE does not touch TripData, UserId or
            // DeviceId.
            Trips = Trips.Where(item => item.IsDirty).ToList();

            foreach (var item in Trips)
            {
                paramList.Add(new Dictionary<string, object>
                              {
                                  {"@TripId",            item.TripId},
                                  {"@StartDate",         item.StartDate},
                                  {"@StartTimeZoneId",   item.StartTimeZoneId},
                                  {"@EndDate",           item.EndDate},
                                  {"@EndTimeZoneId",     item.EndTimeZoneId},
                                  {"@StartDescription",  item.StartDescription},
                                  {"@EndDescription",    item.EndDescription},
                                  {"@TripTypeId",        item.TripTypeId},
                                  {"@TripType",          item.TripType},
                                  {"@Distance",          item.Distance},
                                  {"@Duration",          item.Duration},
                                  {"@TripReason",        item.TripReason},
                                  {"@IsDeleted",         item.IsDeleted},
                                  {"@StartTagId",        item.StartTagId},
                                  {"@EndTagId",          item.EndTagId},
                                  {"@StartLatitude",     item.StartLatitude},
                                  {"@StartLongitude",    item.StartLongitude},
                                  {"@EndLatitude",       item.EndLatitude},
                                  {"@EndLongitude",      item.EndLongitude},
                                  {"@StartTagState",     item.StartTagState},
                                  {"@EndTagState",       item.EndTagState},
                                  {"@IsInvalid",         item.IsInvalid},
                                  {"@IsAutoMarked",      item.IsAutoMarked},
                                  {"@PoiCount",          item.PoiCount}
                              }
                              );
            }

            bool result = true;

            // With nothing dirty, no SQL runs and the result is true.
            if (paramList.Count > 0)
            {
                result = DataHandler.CallSqlTextList("UPDATE [Trip] SET [StartDate] = @StartDate,[StartTimeZoneId] = @StartTimeZoneId,[EndDate] = @EndDate,[EndTimeZoneId] = @EndTimeZoneId,[StartDescription] = @StartDescription,[EndDescription]= @EndDescription,[TripTypeId] = @TripTypeId,[TripType] = @TripType,[Distance] = @Distance,[Duration] = @Duration,[TripReason] = @TripReason,[IsDeleted] = @IsDeleted,[StartTagId] = @StartTagId,[EndTagId]= @EndTagId,[StartLatitude] = @StartLatitude,[StartLongitude] = @StartLongitude,[EndLatitude] = @EndLatitude,[EndLongitude] = @EndLongitude,[StartTagState] = @StartTagState,[EndTagState] = @EndTagState,[IsInvalid] = @IsInvalid,[IsAutoMarked] = @IsAutoMarked,[PoiCount] = @PoiCount WHERE [TripId] = @TripId"
                                                   , paramList);

                if (result)
                {
                    Trips.ForEach(item =>
                    {
                        item.IsDirty = false;
                    });
                }
            }

            return result;
        }

        public static List<string> GetUsedStartDescriptions(int DeviceId)
        {
            try
            {
                // Each distinct StartDescription is loaded into an otherwise empty Trip and then
                // projected out; a query failure gives an empty list.
                var value = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT DISTINCT StartDescription FROM Trip WHERE DeviceId = @DeviceId"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@DeviceId", DeviceId}
                                                                                });
                return value.Select(c => c.StartDescription).ToList();
            }
            catch
            {
                return new List<string>();
            }
        }

        public static List<Trip> GetManualOverlap(Trip newTrip)
        {
            // Finds trips of the device with NULL TripData where the new trip's start or end falls
            // inside an existing trip, or the existing trip strictly contains it; deleted rows are
            // not excluded. Dates are bound as "yyyy-MM-dd HH:mm:ss" text, so comparisons work at
            // whole-second precision on that representation.
            var result = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND TripData IS NULL AND (@StartDate BETWEEN StartDate AND EndDate OR @EndDate BETWEEN StartDate AND EndDate OR (StartDate < @StartDate AND EndDate > @EndDate))"
                                                                            , new Dictionary<string, object>
                                                                              {
                                                                                  {"@StartDate", newTrip.StartDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                                                  {"@EndDate", newTrip.EndDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                                                  {"@DeviceId", newTrip.DeviceId}
                                                                              });
            result.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return result;
        }

        public static bool HasOverlap(Trip Trip, System.Data.IDbConnection Connection)
        {
            // Looks for at most one other non-deleted trip of the device that overlaps this one by
            // the same three conditions; the trip's own row is excluded by TripId. This overload
            // runs on the caller's connection.
            var result = DataHandler.LoadFromSql<Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND IsDeleted = 0 AND Trip.TripId <> @TripId AND (@StartDate BETWEEN StartDate AND EndDate OR @EndDate BETWEEN StartDate AND EndDate OR (StartDate < @StartDate AND EndDate > @EndDate)) LIMIT 1"
                                              , new Dictionary<string, object>
                                                {
                                                    {"@TripId",    Trip.TripId},
                                                    {"@StartDate", Trip.StartDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                    {"@EndDate",   Trip.EndDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                    {"@DeviceId",  Trip.DeviceId}
                                                }
                                              , Connection);

            return result != null;
        }

        public static bool HasOverlap(Trip Trip)
        {
            // Same query as the connection overload, run on DataHandler's default connection.
            var result = DataHandler.LoadFromSql<Trip>("" +
                                                       "SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData " +
                                                       "FROM Trip " +
                                                       "WHERE DeviceId = @DeviceId " +
                                                         "AND IsDeleted = 0 " +
                                                         "AND Trip.TripId <> @TripId " +
                                                         "AND (@StartDate BETWEEN StartDate AND EndDate OR " +
                                                              "@EndDate   BETWEEN StartDate AND EndDate OR " +
                                                              "(StartDate < @StartDate AND " +
                                                               "EndDate   > @EndDate)) " +
                                                       "LIMIT 1"
                                              , new Dictionary<string, object>
                                                {
                                                    {"@TripId",    Trip.TripId},
                                                    {"@StartDate", Trip.StartDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                    {"@EndDate",   Trip.EndDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                    {"@DeviceId",  Trip.DeviceId}
                                                });

            return result != null;
        }

        public static Trip FindDuplicate(long DeviceId, DateTime StartDate, DateTime EndDate)
        {
            // Matches start and end exactly, including deleted rows, and returns the first
            // matching trip or null.
            var result = DataHandler.LoadFromSql<Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND @StartDate = StartDate AND EndDate = @EndDate"
                                               , new Dictionary<string, object>
                                                 {
                                                     {"@DeviceId", DeviceId},
                                                     {"@StartDate", StartDate},
                                                     {"@EndDate", EndDate}
                                                 });
            if (result != null)
            {
                result.IsDirty = false;
            }

            return result;
        }

		public static List<Trip> GetTripsForExport(int DeviceId)
		{
            // Selects TripData a second time under the alias GeoData, and includes deleted trips
            // because there is no IsDeleted filter.
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, Trip.TripData AS GeoData, LENGTH(Trip.TripData) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@DeviceId", DeviceId}
                                                                                });
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return tripList;
        }

        public static List<Trip> GetTrips(int DeviceId)
        {
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, LENGTH(Trip.TripData) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND IsDeleted <> 1"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@DeviceId", DeviceId}
                                                                                });
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            // Recorded trips loaded without a start latitude have their coordinates backfilled.
            // Reading PointCache runs LoadGeoPoints, which itself fills missing coordinates; the
            // assignments here then set them from the first and last cached points, and only trips
            // left dirty are written back.
            foreach (var trip in tripList.Where(c => (!c.StartLatitude.HasValue && !c.IsManual)))
            {
                var startGeoPoint = trip.PointCache.FirstOrDefault();
                var endGeoPoint = trip.PointCache.LastOrDefault();

                if (startGeoPoint != null)
                {
                    trip.StartLatitude = startGeoPoint.Latitude;
                    trip.StartLongitude = startGeoPoint.Longitude;
                }

                if (endGeoPoint != null)
                {
                    trip.EndLatitude = endGeoPoint.Latitude;
                    trip.EndLongitude = endGeoPoint.Longitude;
                }

                if (trip.IsDirty)
                    trip.Update();
            }

            // Costs are computed after the coordinate backfill, over the whole loaded list.
            TripCost.UpdateCosts(tripList, DeviceId);

            return tripList;
        }

        public bool HasTrips()
        {
            // Instance method, but it only uses this trip's DeviceId to check whether the device
            // has any non-deleted trip.
            if ((long)DataHandler.CallSqlScalar("SELECT COUNT(*) FROM [Trip] WHERE [DeviceId] = @DeviceId AND [IsDeleted] <> 1"
                                               , new Dictionary<string, object>
                                                 { {"@DeviceId", DeviceId} }) > 0)
            {
                return true;
            }

            return false;
        }

        public static bool CheckExist(int DeviceId, DateTime StartDate, DateTime EndDate)
        {
            // Counts trips of the device that are not deleted, or are deleted but still hold
            // recorded data, and overlap the range in any way; BETWEEN is inclusive, so trips that
            // only touch count. Example: an existing 10:00–11:00 trip matches a new 11:00–12:00
            // range through @StartDate BETWEEN StartDate AND EndDate.
            var result = DataHandler.CallSqlScalar("SELECT COUNT(*) FROM Trip WHERE DeviceId = @DeviceId AND (IsDeleted = 0 OR (LENGTH(Trip.TripData) > 0 AND IsDeleted = 1)) AND ((@StartDate BETWEEN StartDate AND EndDate) OR (@EndDate BETWEEN StartDate AND EndDate) OR (StartDate BETWEEN @StartDate AND @EndDate) OR (EndDate BETWEEN @StartDate AND @EndDate))"
                                                  , new Dictionary<string, object>
                                                    {
                                                        {"@DeviceId",  DeviceId},
                                                        {"@StartDate", StartDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                        {"@EndDate",   EndDate.ToString("yyyy-MM-dd HH:mm:ss")}
                                                    });

            return (long)result > 0;
        }

        public static List<Trip> GetTrips(int DeviceId, DateTime StartDate, DateTime EndDate)
        {
            // Uses the same overlap and deletion rules as CheckExist, then applies the same
            // coordinate backfill and cost update as GetTrips(DeviceId).
            var tripList = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, LENGTH(Trip.TripData) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND (IsDeleted = 0 OR (LENGTH(Trip.TripData) > 0 AND IsDeleted = 1)) AND ((@StartDate BETWEEN StartDate AND EndDate) OR (@EndDate BETWEEN StartDate AND EndDate) OR (StartDate BETWEEN @StartDate AND @EndDate) OR (EndDate BETWEEN @StartDate AND @EndDate))"
                                                                              , new Dictionary<string, object>
                                                                                {
                                                                                    {"@DeviceId",  DeviceId},
                                                                                    {"@StartDate", StartDate.ToString("yyyy-MM-dd HH:mm:ss")},
                                                                                    {"@EndDate",   EndDate.ToString("yyyy-MM-dd HH:mm:ss")}
                                                                                });
            tripList.ForEach(item =>
            {
                item.IsDirty = false;
            });

            foreach (var trip in tripList.Where(c => (!c.StartLatitude.HasValue && !c.IsManual)))
            {
                var startGeoPoint = trip.PointCache.FirstOrDefault();
                var endGeoPoint   = trip.PointCache.LastOrDefault();

                if (startGeoPoint != null)
                {
                    trip.StartLatitude = startGeoPoint.Latitude;
                    trip.StartLongitude = startGeoPoint.Longitude;
                }
                if (endGeoPoint != null)
                {
                    trip.EndLatitude = endGeoPoint.Latitude;
                    trip.EndLongitude = endGeoPoint.Longitude;
                }
                if (trip.IsDirty)
                    trip.Update();
            }

            TripCost.UpdateCosts(tripList, DeviceId);

            return tripList;
        }

        public static Trip CreateTrip(bool PointsMustRemainUnfiltered, DeviceTrip DeviceTrip, int UserId, int DeviceId, bool HasInternetConnection)
        {
            // Returns null when the device trip has no points, or later when too few points pass
            // filtering; no trip is stored in either case.
            if (DeviceTrip.Points == null)
                return null;

            var validGeoPoints = DeviceTrip.Points.ToArray();

            // Unless unfiltered points were requested, points flagged IsSpurious are dropped
            // before the size check, distance and endpoints are worked out.
            if (!PointsMustRemainUnfiltered)
                validGeoPoints = validGeoPoints.Where(item => !item.IsSpurious).ToArray();

            // More than 10 valid points are needed: exactly 10 returns null.
            if (validGeoPoints.Length > 10)
            {
                // Distance and the end time come from the filtered points, but PointCache keeps
                // every device point, spurious ones included, and GeoData is the device's raw
                // data. HasTripData needs more than two raw points.
                var trip = new Trip(UserId, DeviceId, PointsMustRemainUnfiltered)
                    {
                        StartDate = DeviceTrip.UniqueIdentifier,
                        EndDate = validGeoPoints.Last().Time,
                        Distance = System.Convert.ToSingle(Geometry.CalculateDistance(validGeoPoints)),
                        Duration = 0,
                        EndDescription = "",
                        StartDescription = "",
                        GeoData = DeviceTrip.Data,
                        TripType = "Unknown",
                        PoiCount = DeviceTrip.PoiCount,
                        PointCache = DeviceTrip.Points.ToArray(),
                        HasTripData = DeviceTrip.Points.Count > 2,
                        PointsMustRemainUnfiltered = PointsMustRemainUnfiltered
                    };

				GeoPoint firstTripGeoPoint = null;
				GeoPoint lastTripGeoPoint  = null;

				firstTripGeoPoint = validGeoPoints.First();
				lastTripGeoPoint = validGeoPoints.Last();

				trip.StartLatitude = firstTripGeoPoint.Latitude;
                trip.StartLongitude = firstTripGeoPoint.Longitude;
                trip.EndLatitude = lastTripGeoPoint.Latitude;
                trip.EndLongitude = lastTripGeoPoint.Longitude;

                GeoName geoName = null;

                // The finally blocks set the description and tag even when a lookup throws:
                // "Unknown" and tag 0 on failure or no match. There is no catch, so the exception
                // still leaves CreateTrip after the finally block runs.
                try
                {
                    geoName = Proximity.GetClosestGeoName(true, firstTripGeoPoint.Latitude, firstTripGeoPoint.Longitude, trip.DeviceId, HasInternetConnection);
                }
                finally
                {
                    trip.StartDescription = geoName?.Description ?? "Unknown";
                    trip.StartTagId = geoName != null ? geoName.GeoNameId : 0;

                    geoName = null;
                }

                try
                {
                    geoName = Proximity.GetClosestGeoName(true, lastTripGeoPoint.Latitude, lastTripGeoPoint.Longitude, trip.DeviceId, HasInternetConnection);
                }
                finally
                {
                    trip.EndDescription = geoName?.Description ?? "Unknown";
                    trip.EndTagId = geoName != null ? geoName.GeoNameId : 0;
                    geoName = null;
                }

                // Duration is recalculated from the dates here, replacing the 0 set in the
                // initialiser.
                trip.Duration = (int)(trip.EndDate - trip.StartDate).TotalSeconds;
				// Resolves zone ids before the trip is returned; because HasTripData is true for
				// trips with more than two points, this decodes GeoData and may look up zones from
				// the coordinates just set.
				UpdateTimeZoneGlobalisation(trip);
				return trip;
            }

            return null;
        }

        public static Trip GetNextTripWithStartTimeZoneInfo(int DeviceId, DateTime AfterDateUtc)
        {
            // Earliest trip of the device starting strictly after the given time with a start zone
            // set; deleted trips are not excluded.
            var result =  DataHandler.LoadFromSql<Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE StartTimeZoneId IS NOT NULL AND DeviceId = @DeviceId AND StartDate > @StartDate ORDER BY StartDate ASC LIMIT 1"
                                                      , new Parameter("@DeviceId", DeviceId)
                                                      , new Parameter("@StartDate", AfterDateUtc));

            if (result != null)
            {
                result.IsDirty = false;
            }

            return result;
        }

        public static Trip GetPreviousTripWithEndTimeZoneInfo(int DeviceId, DateTime BeforeDateUtc)
        {
            // Latest trip of the device ending strictly before the given time with an end zone
            // set; deleted trips are not excluded.
            var result = DataHandler.LoadFromSql<Trip>("SELECT Trip.*, LENGTH(IFNULL(Trip.TripData, '')) > 0 AS HasTripData FROM Trip WHERE DeviceId = @DeviceId AND EndTimeZoneId IS NOT NULL AND EndDate < @EndDate ORDER BY EndDate DESC LIMIT 1"
                                                      , new Parameter("@DeviceId", DeviceId)
                                                      , new Parameter("@EndDate", BeforeDateUtc));

            if (result != null)
            {
                result.IsDirty = false;
            }

            return result;
        }

        public static Trip GetNextTripWithStartTimeZoneInfo(Trip Trip)
        {
            // The search starts from this trip's EndDate, so trips that begin during this trip are
            // skipped.
            var result = GetNextTripWithStartTimeZoneInfo(Trip.DeviceId, Trip.EndDate);

            if (result != null)
                result.IsDirty = false;

            return result;
        }

        public static Trip GetPreviousTripWithEndTimeZoneInfo(Trip Trip)
        {
            // The search starts from this trip's StartDate, so only trips that ended before this
            // one began are considered.
            var result = GetPreviousTripWithEndTimeZoneInfo(Trip.DeviceId, Trip.StartDate);

            if (result != null)
                result.IsDirty = false;

            return result;
        }

        public static List<Trip> GetAllNonManualWithoutTimeZoneInfo()
        {
            // Recorded trips missing either zone id but with all four coordinates set; HasTripData
            // is forced to 1, matching the length filter.
            var trips = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, 1 AS HasTripData FROM Trip WHERE LENGTH(IFNULL(Trip.TripData, '')) > 0 AND (StartTimeZoneId IS NULL OR EndTimeZoneId IS NULL)  AND StartLatitude IS NOT NULL AND StartLongitude IS NOT NULL AND EndLatitude IS NOT NULL AND EndLongitude IS NOT NULL");

            trips.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return trips;
        }

        public static List<Trip> GetAllManualWithoutTimeZoneInfo()
        {
            // Trips with no recorded data that miss either zone id; HasTripData is forced to 0, so
            // these are treated as manual.
            var trips = DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, 0 AS HasTripData FROM Trip WHERE LENGTH(IFNULL(Trip.TripData, '')) = 0 AND (StartTimeZoneId IS NULL OR EndTimeZoneId IS NULL)");

            trips.ForEach(item =>
            {
                item.IsDirty = false;
            });

            return trips;
        }

        /// <summary>
        /// Fills zone ids for every stored trip that lacks them, recorded trips first and then
        /// manual ones, saving each trip as it is updated. Either delegate may be null.
        /// </summary>
        public static void UpdateTimeZoneGlobalisation(Action<int, string> Progress
                                                     , Action<CancelEventArgs> BeforeLongProcessUpgradeDelegate)
        {
            var nonManualTrips = GetAllNonManualWithoutTimeZoneInfo();
            var manualTrips    = GetAllManualWithoutTimeZoneInfo();

            int count      = nonManualTrips.Count + manualTrips.Count;
            int startCount = 0;

            if (count > 0)
            {
                bool cancelled = false;

                // Only batches of more than 30 trips give the caller a chance to cancel, and only
                // before any trip is changed.
                if (BeforeLongProcessUpgradeDelegate != null && count > 30)
                {
                    CancelEventArgs cea = new CancelEventArgs();
                    InvokeBeforeLongProcessUpgradeDelegate(BeforeLongProcessUpgradeDelegate, cea);
                    cancelled = cea.Cancel;
                }

                //Start
                if (!cancelled)
                {
                    for (int tripIndex = 0; tripIndex < nonManualTrips.Count; tripIndex++)
                    {
                        // Progress is reported when the running count is a multiple of 10, so the
                        // first trip always reports 0%.
                        if (startCount % 10 == 0)
                        {
                            // Percentage of the combined count done so far, truncated. Example: 20
                            // trips done out of 50 gives 40.
                            int percent = (int)(((double)startCount / (double)count) * 100.0);
                            InvokeProgressDelegate(Progress, percent, string.Format("Updating Trips for Globalisation: ({0} of {1})", tripIndex, count));
                        }

                        // Recorded trips are resolved first, so manual trips processed afterwards
                        // can take zones from neighbours saved earlier in this run.
                        UpdateTimeZoneGlobalisation(nonManualTrips[tripIndex]).Save();
                        startCount++;
                    }

                    for (int tripIndex = 0; tripIndex < manualTrips.Count; tripIndex++)
                    {
                        if (startCount % 10 == 0)
                        {
                            int percent = (int)(((double)startCount / (double)count) * 100.0);
                            InvokeProgressDelegate(Progress, percent, string.Format("Updating Trips for Globalisation: ({0} of {1})", tripIndex, count));
                        }

                        UpdateTimeZoneGlobalisation(manualTrips[tripIndex]).Save();
                        startCount++;
                    }

                    // Reported only when the run was not cancelled and there was at least one trip
                    // to update.
                    InvokeProgressDelegate(Progress, 100, "Finished Updating Trips for Globalisation");
                }
            }
        }

        #region Helpers
        /// <summary>
        /// Null delegates are skipped, so callers may pass null for progress.
        /// </summary>
        private static void InvokeProgressDelegate(Action<int, string> ProgressDelegate, int ProgressPercentage, string Message)
        {
            if (ProgressDelegate != null)
            {
                ProgressDelegate(ProgressPercentage, Message);
            }
        }

        private static void InvokeBeforeLongProcessUpgradeDelegate(Action<CancelEventArgs> BeforeLongProcessUpgradeDelegate, CancelEventArgs e)
        {
            if (BeforeLongProcessUpgradeDelegate != null)
            {
                BeforeLongProcessUpgradeDelegate(e);
            }
        }

        #endregion

        #region Caching
        /// <summary>
        /// Static, so a single dictionary is shared by every Trip in the process.
        /// </summary>
        private static Dictionary<string, object> Cache = new Dictionary<string, object>();

        #endregion
    }
}
