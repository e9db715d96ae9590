/*
 * Shared numeric constants: angle conversion factors, Earth radius values in kilometres and
 * metres, a flattening factor, distance, volume and length conversion ratios, time and size units,
 * and a minimum UTC date.
 */
using System;

namespace DraveTor.Geometrics
{
    /// <summary>
    /// A set of constants for various uses
    /// </summary>
    public class Constants
    {
        public static DateTime MIN_DATE = new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        
        internal const Double PI = 3.14159265359;
        /// <summary>
        /// The PI literal is repeated here rather than taken from PI, so the two must be edited
        /// together.
        /// </summary>
        internal const Double TWOPI = (2.0 * 3.14159265359);
        internal const Double DE2RA = (0.01745329252);
        internal const Double RA2DE = (57.2957795129);
        internal const Double ERAD = (6378.135);
        internal const Double ERADM = (6378135.0);
        internal const Double AVG_ERAD = (6371.0);
        internal const Double FLATTENING = (1.0 / 298.26);
        internal const Double EPS = (0.000000000005);
        internal const Double KM2MI = (0.621371192);
        internal const Double MI2KM = (1.60934);
        internal const Double KM2NMI = (0.539957);
        internal const Double NMI2KM = (1.852);
        internal const Double GEOSTATIONARY_ALT = (35786.0);  /* geostationary satellite altitude (in km) */
        internal const Double METERS2FEET = (3.28084);

        /// <summary>
        /// 1024 weeks times 7 days gives 7168 days.
        /// </summary>
        public const int GPS_ROLL_OVER_WEEKS_IN_DAYS = 7168; // 1024 X 7 

        public const int MEGABYTE = 1048576;
        public const double GALLON_2_LITRES_RATIO = 3.785411784;
        public const int ONE_HOUR_IN_MILLISECONDS = 3600000;
        public const double LITRES_2_GALLON_RATIO = .264172052;
    }
}
