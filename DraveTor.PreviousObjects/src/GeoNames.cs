/*
 * Holds one GEONAMES row and loads only the rows with a negative GEONAMEID.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.PreviousObjects
{
    public class GeoNames
    {
        public Int64 GEONAMEID { get; set; }

        public string NAME { get; set; }

        public double LATITUDE { get; set; }

        public double LONGITUDE { get; set; }

        public int TIMEZONE { get; set; }

        public DateTime MODIFICATIONDATE { get; set; }

        public Int16 SHAREABLE { get; set; }

        public int DELETED { get; set; }

        /// <summary>
        /// Rows with a zero or positive id are never returned, and any exception during the load
        /// yields an empty list.
        /// </summary>
        public static List<GeoNames> GetAll()
        {
            try
            {
                return DataHandler.LoadCollectionFromSql<List<GeoNames>, GeoNames>("SELECT * FROM GEONAMES WHERE GEONAMEID < 0;");
            }
            catch
            {
                return new List<GeoNames>();
            }
        }
    }
}
