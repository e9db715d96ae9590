/*
 * Keeps a latitude/longitude box around a centre point and a distance, for use in filters. Setting
 * Latitude, Longitude or Distance to a new value reruns Calculate, which rebuilds all four bounds.
 * The constructors that take values write the backing fields directly and call Calculate once.
 * After the parameterless constructor every bound stays zero until a setter receives a different
 * value.
 */
using System;

namespace DraveTor.Geometrics
{
    /// <summary>
	///circle bounded with lat/long and distance for filters... 
	/// </summary>
	public class CoordinateBoundaries
	{
		private double _latitude; 
		public double Latitude 
        {
            get
            {
                return _latitude;
            }
            set 
            {
                // Assigning the current value skips the recalculation.
                if (_latitude != value)
                {
                    _latitude = value;
                    Calculate();
                }
            }
        }

		private double _longitude; 
		public double Longitude 
        {
            get 
            {
                return _longitude;
            }
            set
            {
                if (_longitude != value)
                {
                    _longitude = value;
                    Calculate();
                }
            }
        }

        private double _distance;
		public double Distance 
        {
            get
            {
                return _distance;
            }
            set
            {
                if (_distance != value)
                {
                    _distance = value;
                    Calculate();
                }
            }
        }

		public double MaxLatitude
        {
            get;
            private set;
        }

		public double MinLatitude
        {
            get;
            private set;
        }

		public double MaxLongitude
        {
            get;
            private set;
        }
		public double MinLongitude
        {
            get;
            private set;
        }

		/// used fixed distance model
		private void Calculate()
		{
			// Both deltas divide the distance by 69 per degree; the longitude delta also divides
			// by the absolute cosine of the latitude. For example, Distance 69 at Latitude 60
			// gives a latitude delta of 1 and a longitude delta of 2. Near the poles the cosine
			// nears zero and the longitude delta grows very large.
			double latitudeDelta = Distance/69D;
			double longitudeDelta = Distance/69D/Math.Abs(Math.Cos(Geometry.DegToRad(this.Latitude)));
			MinLatitude = Latitude - latitudeDelta;
			MaxLatitude = Latitude + latitudeDelta;
			MinLongitude = Longitude - longitudeDelta;
			MaxLongitude = Longitude + longitudeDelta;
            
			// Bounds past a limit wrap to the other side. For example, MaxLongitude 185 becomes
			// -175. After wrapping, a minimum can exceed its maximum: centre longitude 178 with
			// delta 4 gives MinLongitude 174 and MaxLongitude -178.
			if (MinLatitude < -90) MinLatitude = 90 - (-90 - MinLatitude);
            if (MaxLatitude > 90) MaxLatitude = -90 + (MaxLatitude - 90);
			if(MinLongitude < -180) MinLongitude = 180 - (-180 - MinLongitude);
            if (MaxLongitude > 180) MaxLongitude = -180 + (MaxLongitude - 180);
		}

		public CoordinateBoundaries()
		{
		}

		public CoordinateBoundaries(GeoPoint OriginCoordinate, double distance)
        {
            // The backing fields are set so that Calculate runs once, not once per setter.
            this._latitude = OriginCoordinate.Latitude;
            this._longitude = OriginCoordinate.Longitude;
            this._distance = distance;
            Calculate();
        }

		public CoordinateBoundaries(double Latitude, double Longitude, double distance)
		{
            this._latitude = Latitude;
            this._longitude = Longitude;
            this._distance = distance;
            Calculate();
		}
	}
}
