/*
 * Holds one VEHICLE row, filled by DataHandler's column-name matching, and loads every row of the
 * table.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.PreviousObjects
{
    public class Vehicle
    {
        public int UID { get; set; }

        public string MAKE { get; set; }

        public string MODEL { get; set; }

        public int YOM { get; set; }

        public Int64 PURCHASEVALUE { get; set; }

        public int DEVICEUID { get; set; }

        public string REGISTRATION { get; set; }

        public int TAXYEARSTART { get; set; }

        #region Statics
        /// <summary>
        /// Any exception during the load returns an empty list, so callers cannot tell a failure
        /// from an empty table.
        /// </summary>
        public static List<Vehicle> GetAll()
        {
            try
            {
                return DataHandler.LoadCollectionFromSql<List<Vehicle>, Vehicle>("SELECT * FROM VEHICLE;");
            }
            catch
            {
                return new List<Vehicle>();
            }
        }
        #endregion
    }
}
