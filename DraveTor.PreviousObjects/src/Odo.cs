/*
 * Holds one ODO row (vehicle, time, reading) and loads the whole table through DataHandler,
 * returning an empty list if that fails.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.PreviousObjects
{
    public class Odo
    {
        public int UID { get; set; }

        public int VEHICLEUID { get; set; }

        public DateTime DATETIME { get; set; }

        public Int64 READING { get; set; }

#region Statics

        public static List<Odo> GetAll()
        {
            try
            {
                return DataHandler.LoadCollectionFromSql<List<Odo>, Odo>("SELECT * FROM ODO;");
            }
            catch
            {
                return new List<Odo>();
            }
        }
#endregion
    }
}
