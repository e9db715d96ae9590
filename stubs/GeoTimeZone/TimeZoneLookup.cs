// Stand-in for the GeoTimeZone package (TimeZoneLookup.GetTimeZone and TimeZoneResult.Result only).
// It picks the zone of the nearest city in NodaTime's zone.tab locations, as the canonical id the city's id
// links to (Maseru's is Africa/Johannesburg, so Cape Town, nearer Maseru than Johannesburg, is in South African
// time); no land lies 2,000 km from all of them, so farther out (open sea) it answers the nautical zone
// Etc/GMT±N of the longitude.
using System;
using System.Linq;
using NodaTime.TimeZones;

namespace GeoTimeZone
{
    /// <summary>
    /// The answer of a lookup: an IANA time zone id.
    /// </summary>
    public class TimeZoneResult
    {
        public string Result { get; internal set; }
    }

    public static class TimeZoneLookup
    {
        private const double EARTH_RADIUS_KM = 6371.0;
        private const double MAX_CITY_DISTANCE_KM = 2000.0;

        public static TimeZoneResult GetTimeZone(double latitude, double longitude)
        {
            var nearest = TzdbDateTimeZoneSource.Default.ZoneLocations
                .Select(item => new { item.ZoneId, Distance = DistanceKm(latitude, longitude, item.Latitude, item.Longitude) })
                .OrderBy(item => item.Distance)
                .First();

            if (nearest.Distance <= MAX_CITY_DISTANCE_KM)
            {
                return new TimeZoneResult { Result = TzdbDateTimeZoneSource.Default.CanonicalIdMap[nearest.ZoneId] };
            }

            // Etc zones carry the inverted sign: 150 degrees east is Etc/GMT-10.
            var hours = (int)Math.Round(longitude / 15.0);
            return new TimeZoneResult { Result = hours == 0 ? "Etc/GMT" : "Etc/GMT" + (hours > 0 ? "-" : "+") + Math.Abs(hours) };
        }

        /// <summary>
        /// Great-circle distance in km by the haversine formula.
        /// </summary>
        private static double DistanceKm(double lat1, double lon1, double lat2, double lon2)
        {
            var dLat = (lat2 - lat1) * Math.PI / 180.0;
            var dLon = (lon2 - lon1) * Math.PI / 180.0;
            var a = Math.Pow(Math.Sin(dLat / 2), 2) +
                    Math.Cos(lat1 * Math.PI / 180.0) * Math.Cos(lat2 * Math.PI / 180.0) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * EARTH_RADIUS_KM * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
        }
    }
}
