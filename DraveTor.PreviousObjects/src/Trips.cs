/*
 * Holds one TRIPS row as DataHandler maps it by column name, and loads the whole table, falling
 * back to an empty list when the load throws.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.PreviousObjects
{
    public class Trips
    {
        public Int64 TRIPID { get; set; }

        /// <summary>
        /// DataHandler marks dates read into this property and ENDDT as UTC, without shifting the
        /// clock time.
        /// </summary>
        public DateTime STARTDT { get; set; }

        public DateTime ENDDT { get; set; }

        public Int64 STARTGEOID { get; set; }

        public Int64 ENDGEOID { get; set; }

        public int STARTGEOIDSTATE { get; set; }

        public int ENDGEOIDSTATE { get; set; }

        public int STATUS { get; set; }

        public int POICNT { get; set; }

        /// <summary>
        /// A numeric column reaches this float property through Convert.ChangeType, which narrows
        /// it to single precision.
        /// </summary>
        public float DISTANCE { get; set; }

        public Int64 DURATION { get; set; }

        public string TRIPREASON { get; set; }

        public byte[] TRIPDATA { get; set; }

        public Int16 LINKED { get; set; }

        public int VEHICLEUID { get; set; }

#region Statics

        public static List<Trips> GetAll()
        {
            try
            {
                return DataHandler.LoadCollectionFromSql<List<Trips>, Trips>("SELECT * FROM TRIPS;");
            }
            catch
            {
                return new List<Trips>();
            }
        }
#endregion
    }
}
