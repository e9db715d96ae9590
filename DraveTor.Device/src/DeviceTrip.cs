using System;
using System.Collections.Generic;
using DraveTor.Geometrics;

namespace DraveTor.Device
{
    /// <summary>
    /// Defining a trip that has occurred.   A trip is a series of GeoPoints.
    /// </summary>
    public class DeviceTrip
    {
        /// <summary>
        /// Gets or sets the unique identifier of this trip.
        /// </summary>
        public DateTime UniqueIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        public List<GeoPoint> Points { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Gets the distance.
        /// </summary>
        public float Distance
        {
            get
            {
                // Always returns 0; no distance is computed from Points.
                return 0;
            }
        }
       
        /// <summary>
        /// Gets the number of points for this trip.
        /// </summary>
        public int Length
        {
            get
            {
                // Throws NullReferenceException when Points has not been set, since the class
                // never creates the list.
                return this.Points.Count;
            }
        }

        /// <summary>
        /// Gets the hexadecimal representation of the data.
        /// </summary>
        public String DataString
        {
            get
            {
                // Data is not set by this class, so it may be null when this is read.
                return GTMessages.ByteToHex(this.Data);
            }
        }

        private int _poiCount;
        public int PoiCount
        {
            get
            {
                return _poiCount;
            }
            set
            {
                this._poiCount = value;
            }
        }
    }
}
