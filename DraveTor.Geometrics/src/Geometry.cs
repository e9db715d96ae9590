using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DraveTor.Utilities;

namespace DraveTor.Geometrics
{
    /// <summary>
    /// The user's units, currency and time zone, with the conversions, geodesy and track filters
    /// that depend on them. Distances are kept in kilometres and converted only for display.
    /// </summary>
    public static class Geometry
    {
        /// <summary>
        /// Start of GPS time; week numbers and times of week count from here.
        /// </summary>
        private static readonly DateTime GPS_EPOCH = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Above this speed the step to a point is taken as a jump, not travel.
        /// </summary>
        private const double MAX_SPEED_KMH = 300.0;

        /// <summary>
        /// Douglas-Peucker tolerance in degrees (about 11 m).
        /// </summary>
        private const float DOUGLAS_PEUCKER_ACCURACY = 0.0001f;

        private static string _currencySymbol;
        private static string _currencyIsoSymbol;

        public static event InitialisedHandler Initialised;

        public static EnumDistanceUnit DistanceUnit { get; private set; }

        public static TimeZone TimeZone { get; private set; }

        public static bool UseGallons { get; private set; }

        public static bool SystemIsMetric => RegionInfo.CurrentRegion.IsMetric;

        /// <summary>
        /// Setting null goes back to the system's currency.
        /// </summary>
        public static string CurrencySymbol
        {
            get { return _currencySymbol ?? GetDefaultCurrencySymbol(); }
            set { _currencySymbol = value; }
        }

        public static string CurrencyIsoSymbol
        {
            get { return _currencyIsoSymbol ?? GetDefaultCurrencyIsoSymbol(); }
            set { _currencyIsoSymbol = value; }
        }

        public static string DistanceSymbol
        {
            get
            {
                switch (DistanceUnit)
                {
                    case EnumDistanceUnit.Miles: return "mi";
                    case EnumDistanceUnit.Nautical_Miles: return "nmi";
                    default: return "km";
                }
            }
        }

        public static string DistanceSymbolNamePlural
        {
            get
            {
                switch (DistanceUnit)
                {
                    case EnumDistanceUnit.Miles: return "Miles";
                    case EnumDistanceUnit.Nautical_Miles: return "Nautical Miles";
                    default: return "Kilometers";
                }
            }
        }

        /// <summary>
        /// The system's units, time zone and currency.
        /// </summary>
        public static void Initialise()
        {
            Initialise(EnumDistanceUnit.System, GetDefaultTimeZoneId(), null, null, !SystemIsMetric);
        }

        /// <summary>
        /// System takes the system's unit, an unknown time zone id the machine's zone and a null
        /// currency the system's currency. Raises Initialised.
        /// </summary>
        public static void Initialise(EnumDistanceUnit DistanceUnit, string TimeZoneId, string CurrencySymbol, string CurrencyIsoSymbol, bool UseGallons)
        {
            Geometry.DistanceUnit = DistanceUnit == EnumDistanceUnit.System ? GetDefaultDistanceUnit() : DistanceUnit;
            Geometry.TimeZone = TimeZone.FindTimeZone(TimeZoneId) ?? TimeZone.Default;
            Geometry.CurrencySymbol = CurrencySymbol;
            Geometry.CurrencyIsoSymbol = CurrencyIsoSymbol;
            Geometry.UseGallons = UseGallons;

            Initialised?.Invoke(EventArgs.Empty);
        }

        public static string GetDefaultTimeZoneId()
        {
            return TimeZone.Default.IanaTimeZone;
        }

        public static string GetDefaultCurrencySymbol()
        {
            return RegionInfo.CurrentRegion.CurrencySymbol;
        }

        public static string GetDefaultCurrencyIsoSymbol()
        {
            return RegionInfo.CurrentRegion.ISOCurrencySymbol;
        }

        public static EnumDistanceUnit GetDefaultDistanceUnit()
        {
            return SystemIsMetric ? EnumDistanceUnit.Kilometers : EnumDistanceUnit.Miles;
        }

        #region Conversions and formatting

        public static double KilometersToDistance(double Kilometers)
        {
            switch (DistanceUnit)
            {
                case EnumDistanceUnit.Miles: return Kilometers * Constants.KM2MI;
                case EnumDistanceUnit.Nautical_Miles: return Kilometers * Constants.KM2NMI;
                default: return Kilometers;
            }
        }

        public static double DistanceToKilometers(double Distance)
        {
            switch (DistanceUnit)
            {
                case EnumDistanceUnit.Miles: return Distance * Constants.MI2KM;
                case EnumDistanceUnit.Nautical_Miles: return Distance * Constants.NMI2KM;
                default: return Distance;
            }
        }

        public static double MetersToFeet(double Meters)
        {
            return Meters * Constants.METERS2FEET;
        }

        /// <summary>
        /// Grouped digits with a fixed number of decimals, in the current culture.
        /// </summary>
        public static string FormatDecimal(double Value, int Digits)
        {
            return Value.ToString("N" + Digits, CultureInfo.CurrentCulture);
        }

        #endregion

        #region Distances and bearing

        /// <summary>
        /// Metres between two points (degrees).
        /// </summary>
        public static double GeoDistance(double lat1, double lon1, double lat2, double lon2)
        {
            return Util.GeoDistance(lat1, lon1, lat2, lon2);
        }

        public static double DegToRad(double Degrees)
        {
            return Util.DegToRad(Degrees);
        }

        /// <summary>
        /// Kilometres between two points; 0 for one point taken twice.
        /// </summary>
        public static double CalculateDistance(GeoPoint From, GeoPoint To)
        {
            return CalculateDistance(new[] { From, To });
        }

        /// <summary>
        /// Kilometres along the points in their order.
        /// </summary>
        public static float CalculateDistance(GeoPoint[] Points)
        {
            return (float)Util.CalculateDistance(Points.Select(item => new PointF((float)item.Longitude, (float)item.Latitude)).ToArray());
        }

        /// <summary>
        /// Initial bearing from the first point to the second, 0 to 360 degrees clockwise from north.
        /// </summary>
        public static double DegreeBearing(double lat1, double lng1, double lat2, double lng2)
        {
            var phi1 = Util.DegToRad(lat1);
            var phi2 = Util.DegToRad(lat2);
            var deltaLambda = Util.DegToRad(lng2 - lng1);
            var y = Math.Sin(deltaLambda) * Math.Cos(phi2);
            var x = Math.Cos(phi1) * Math.Sin(phi2) - Math.Sin(phi1) * Math.Cos(phi2) * Math.Cos(deltaLambda);
            return (Util.RadToDeg(Math.Atan2(y, x)) + 360) % 360;
        }

        /// <summary>
        /// The mean of the points on the sphere.
        /// </summary>
        public static GeoPoint GetCentralGeoCoordinate(GeoPoint[] GeoPoints)
        {
            double x = 0, y = 0, z = 0;
            foreach (var item in GeoPoints)
            {
                var latitude = Util.DegToRad(item.Latitude);
                var longitude = Util.DegToRad(item.Longitude);
                x += Math.Cos(latitude) * Math.Cos(longitude);
                y += Math.Cos(latitude) * Math.Sin(longitude);
                z += Math.Sin(latitude);
            }

            return new GeoPoint(EnumFixType.Float, Util.RadToDeg(Math.Atan2(z, Math.Sqrt(x * x + y * y))), Util.RadToDeg(Math.Atan2(y, x)));
        }

        /// <summary>
        /// Kilometres from the origin to the farthest point.
        /// </summary>
        public static double GetMaximumDistanceFromOrigin(GeoPoint[] GeoPoints, GeoPoint Origin)
        {
            return GeoPoints.Max(item => CalculateDistance(Origin, item));
        }

        #endregion

        #region Track filters and smoothing

        /// <summary>
        /// Marks IsSpurious on each point nearer than MinimumDistance metres to the last good point
        /// (standing still) or reached from it faster than MAX_SPEED_KMH (a jump). Points
        /// StopInterval seconds or more apart are not compared, since a stop lies between them.
        /// </summary>
        public static void FilterPointsTooCloseOrTooFar(GeoPoint[] GeoPoints, int StopInterval, double MinimumDistance, ref bool Cancel)
        {
            GeoPoint last = null;
            foreach (var item in GeoPoints.Where(point => !point.IsSpurious))
            {
                if (Cancel)
                {
                    return;
                }

                var seconds = last == null ? StopInterval : (item.Time - last.Time).TotalSeconds;
                if (seconds < StopInterval)
                {
                    var kilometres = CalculateDistance(last, item);
                    if (kilometres * 1000 < MinimumDistance || (seconds > 0 && kilometres / seconds * 3600 > MAX_SPEED_KMH))
                    {
                        item.IsSpurious = true;
                        continue;
                    }
                }

                last = item;
            }
        }

        /// <summary>
        /// Marks IsSpurious on each point where the track turns back on itself: the angle between
        /// the legs to the previous and the next good point is under MinimumAngle degrees. Legs of
        /// StopInterval seconds or more, or of no length, are not judged.
        /// </summary>
        public static void FilterPointsSwitchBackAngles(GeoPoint[] GeoPoints, int StopInterval, double MinimumAngle, ref bool Cancel)
        {
            var points = GeoPoints.Where(point => !point.IsSpurious).ToArray();
            var previous = points.FirstOrDefault();
            for (int i = 1; i < points.Length - 1; i++)
            {
                if (Cancel)
                {
                    return;
                }

                GeoPoint current = points[i], next = points[i + 1];
                if ((current.Time - previous.Time).TotalSeconds < StopInterval && (next.Time - current.Time).TotalSeconds < StopInterval &&
                    CalculateDistance(previous, current) > 0 && CalculateDistance(current, next) > 0)
                {
                    var turn = Math.Abs(DegreeBearing(previous.Latitude, previous.Longitude, current.Latitude, current.Longitude) -
                                        DegreeBearing(current.Latitude, current.Longitude, next.Latitude, next.Longitude)) % 360;
                    if (turn > 180)
                    {
                        turn = 360 - turn;
                    }

                    if (180 - turn < MinimumAngle)
                    {
                        current.IsSpurious = true;
                        continue;
                    }
                }

                previous = current;
            }
        }

        /// <summary>
        /// Runs both filters with the thresholds of the device import (5 m, 35 degrees); Changed is
        /// set when they marked a point.
        /// </summary>
        public static void CleanPoints(GeoPoint[] GeoPoints, int StopInterval, ref bool Changed)
        {
            var spurious = GeoPoints.Count(item => item.IsSpurious);
            var cancel = false;
            FilterPointsTooCloseOrTooFar(GeoPoints, StopInterval, 5d, ref cancel);
            FilterPointsSwitchBackAngles(GeoPoints, StopInterval, 35d, ref cancel);
            if (GeoPoints.Count(item => item.IsSpurious) > spurious)
            {
                Changed = true;
            }
        }

        /// <summary>
        /// Leaves out the spurious points and moves each other one to the mean of itself and its two
        /// neighbours on either side. Returns new points; the given ones are unchanged.
        /// </summary>
        public static GeoPoint[] SmoothPoints(GeoPoint[] GeoPoints)
        {
            var points = GeoPoints.Where(item => !item.IsSpurious).ToArray();
            var result = new GeoPoint[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                int from = Math.Max(0, i - 2), to = Math.Min(points.Length - 1, i + 2);
                double latitude = 0, longitude = 0;
                for (int j = from; j <= to; j++)
                {
                    latitude += points[j].Latitude;
                    longitude += points[j].Longitude;
                }

                result[i] = MovedCopy(points[i], latitude / (to - from + 1), longitude / (to - from + 1));
            }

            return result;
        }

        /// <summary>
        /// A Kalman filter on each coordinate: a GPS error of about 10 m, and an uncertainty of the
        /// position that grows by about 3 m for each second between points. Returns new points.
        /// </summary>
        public static GeoPoint[] SmoothKalmann(GeoPoint[] GeoPoints)
        {
            const double accuracy = 10, metresPerSecond = 3;
            var result = new GeoPoint[GeoPoints.Length];
            double latitude = 0, longitude = 0, variance = accuracy * accuracy;
            for (int i = 0; i < GeoPoints.Length; i++)
            {
                var item = GeoPoints[i];
                if (i == 0)
                {
                    latitude = item.Latitude;
                    longitude = item.Longitude;
                }
                else
                {
                    variance += Math.Max(0, (item.Time - GeoPoints[i - 1].Time).TotalSeconds) * metresPerSecond * metresPerSecond;
                    var gain = variance / (variance + accuracy * accuracy);
                    latitude += gain * (item.Latitude - latitude);
                    longitude += gain * (item.Longitude - longitude);
                    variance *= 1 - gain;
                }

                result[i] = MovedCopy(item, latitude, longitude);
            }

            return result;
        }

        /// <summary>
        /// Only the points the Douglas-Peucker simplification keeps.
        /// </summary>
        public static GeoPoint[] SmoothDouglasPeucker(GeoPoint[] GeoPoints)
        {
            return SimplifiedPolyline.SimplifyPolyline(GeoPoints, DOUGLAS_PEUCKER_ACCURACY);
        }

        /// <summary>
        /// Keeps every point (and its data) but lays the track on the Douglas-Peucker line: the
        /// points between two kept ones are spread evenly along the line between them. Returns new
        /// points.
        /// </summary>
        public static GeoPoint[] MaskDouglasPeucker(GeoPoint[] GeoPoints)
        {
            var kept = SimplifiedPolyline.SimplifyPolyline(GeoPoints, DOUGLAS_PEUCKER_ACCURACY);
            var result = new GeoPoint[GeoPoints.Length];
            var start = 0;
            for (int k = 1; k < kept.Length; k++)
            {
                var end = Array.IndexOf(GeoPoints, kept[k], start);
                for (int i = start; i < end; i++)
                {
                    var fraction = (double)(i - start) / (end - start);
                    result[i] = MovedCopy(GeoPoints[i], GeoPoints[start].Latitude + (GeoPoints[end].Latitude - GeoPoints[start].Latitude) * fraction,
                                          GeoPoints[start].Longitude + (GeoPoints[end].Longitude - GeoPoints[start].Longitude) * fraction);
                }

                start = end;
            }

            result[start] = MovedCopy(GeoPoints[start], GeoPoints[start].Latitude, GeoPoints[start].Longitude);
            return result;
        }

        private static GeoPoint MovedCopy(GeoPoint GeoPoint, double Latitude, double Longitude)
        {
            return new GeoPoint(GeoPoint.FixType, Latitude, Longitude)
            {
                Time = GeoPoint.Time,
                Altitude = GeoPoint.Altitude,
                Speed = GeoPoint.Speed,
                Data = GeoPoint.Data,
                IsSpurious = GeoPoint.IsSpurious
            };
        }

        #endregion

        #region GPS time, ECEF and the device's record

        /// <summary>
        /// GPS week and seconds into the week, as UTC (GPS time, no leap seconds taken off).
        /// </summary>
        public static DateTime GpsTime2DateTime(int WeekNo, int TimeOfWeek)
        {
            return GPS_EPOCH.AddDays(WeekNo * 7.0).AddSeconds(TimeOfWeek);
        }

        /// <summary>
        /// Earth-centred coordinates in metres to longitude and latitude in degrees and height in
        /// metres, on the ellipsoid of ERADM and FLATTENING (iterated to EPS).
        /// </summary>
        public static void Ecef2Geo(double x, double y, double z, ref double Longitude, ref double Latitude, ref double Elevation)
        {
            var e2 = Constants.FLATTENING * (2 - Constants.FLATTENING);
            var p = Math.Sqrt(x * x + y * y);
            var latitude = Math.Atan2(z, p * (1 - e2));
            var height = 0.0;
            for (int i = 0; i < 10; i++)
            {
                var n = Constants.ERADM / Math.Sqrt(1 - e2 * Math.Sin(latitude) * Math.Sin(latitude));
                height = p / Math.Cos(latitude) - n;
                var next = Math.Atan2(z, p * (1 - e2 * n / (n + height)));
                var done = Math.Abs(next - latitude) < Constants.EPS;
                latitude = next;
                if (done)
                {
                    break;
                }
            }

            Longitude = Util.RadToDeg(Math.Atan2(y, x));
            Latitude = Util.RadToDeg(latitude);
            Elevation = height;
        }

        /// <summary>
        /// The 18-byte long record that TripDecode.DecodeLongEntry reads: header 96 for a point of
        /// interest, else 64; speed; GPS week (less 1024, 12 bits) and time of week (20 bits);
        /// ECEF x, y and z in whole metres, each as two big-endian halves, low half first.
        /// </summary>
        public static byte[] EncodeLongPoint(EnumFixType FixType, double Longitude, double Latitude, double Altitude, DateTime Time, double Speed)
        {
            var span = Time - GPS_EPOCH;
            var weekNo = span.Days / 7;
            var timeOfWeek = (int)(span - TimeSpan.FromDays(weekNo * 7)).TotalSeconds;
            var week = (weekNo - 1024) & 0xFFF;

            var e2 = Constants.FLATTENING * (2 - Constants.FLATTENING);
            var latitude = Util.DegToRad(Latitude);
            var longitude = Util.DegToRad(Longitude);
            var n = Constants.ERADM / Math.Sqrt(1 - e2 * Math.Sin(latitude) * Math.Sin(latitude));
            var ecef = new[]
            {
                (int)Math.Round((n + Altitude) * Math.Cos(latitude) * Math.Cos(longitude)),
                (int)Math.Round((n + Altitude) * Math.Cos(latitude) * Math.Sin(longitude)),
                (int)Math.Round((n * (1 - e2) + Altitude) * Math.Sin(latitude))
            };

            var d = new byte[18];
            d[0] = (byte)(FixType == EnumFixType.Poi ? 96 : 64);
            d[1] = (byte)Math.Min(255, Math.Round(Speed));
            d[2] = (byte)(((timeOfWeek & 0x0F) << 4) | (week >> 8));
            d[3] = (byte)week;
            d[4] = (byte)(timeOfWeek >> 12);
            d[5] = (byte)(timeOfWeek >> 4);
            for (int i = 0; i < 3; i++)
            {
                d[6 + i * 4] = (byte)(ecef[i] >> 8);
                d[7 + i * 4] = (byte)ecef[i];
                d[8 + i * 4] = (byte)(ecef[i] >> 24);
                d[9 + i * 4] = (byte)(ecef[i] >> 16);
            }

            return d;
        }

        #endregion
    }
}
