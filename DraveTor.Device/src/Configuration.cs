using System;

namespace DraveTor.Device
{
    /// <summary>
    /// Configuration for the microcontroller
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Configuration() { }

        /// <summary>
        /// Get or set the maximum time in seconds that is allowed before logging a position.
        /// </summary>
        public Int32 MaxTime { get; set; }

        /// <summary>
        /// Get or set the minimum time in seconds that is allowed before logging a position.
        /// </summary>
        public Int32 MinTime { get; set; }

        /// <summary>
        /// Get or set the maximum distance in meters that is allowed before logging a position.
        /// </summary>
        public Int32 MaxDistance { get; set; }

        /// <summary>
        /// Get or set the minimum distance in meters that is allowed before logging a position.
        /// </summary>
        public Int32 MinDistance { get; set; }
        
        /// <summary>
        /// Get or set the maximum speed allowed before logging a position. (Km/h)
        /// </summary>
        public Int32 MaxSpeed { get; set; }

        /// <summary>
        /// Get or set the minimum speed allowed before logging a position. (km/h)
        /// </summary>
        public Int32 MinSpeed { get; set; }

        /// <summary>
        /// True/False.  True if logging is active.
        /// </summary>
        public Boolean LogEnabled { get; set; }
    }
}
