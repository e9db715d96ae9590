/*
 * Collects sector data strings: each assignment to SectorData also appends that value to Trips, so
 * Trips grows on every set, including repeats and null.
 */
using System.Collections;

namespace DraveTor.Device
{
    public class TripData
    {
        private string m_SectorData;
        private ArrayList m_Trips;

        public string SectorData
        {
            get
            {
                return this.m_SectorData;
            }
            set
            {
                this.m_SectorData = value;
                this.AddTripEntry(value);
            }
        }

        public ArrayList Trips
        {
            get
            {
                return this.m_Trips;
            }
        }

        public TripData()
        {
            this.m_Trips = new ArrayList();
        }

        /// <summary>
        /// Calling this directly adds to Trips without changing SectorData.
        /// </summary>
        public void AddTripEntry(string SData)
        {
            this.m_Trips.Add(SData);
        }
    }
}
