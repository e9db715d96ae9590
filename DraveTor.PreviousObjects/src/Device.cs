/*
 * Holds one DEVICE row, filled by DataHandler matching column names to these properties, and loads
 * the whole table.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.PreviousObjects
{
    public class Device
    {
        public int UID { get; set; }

        public int VEHICLEUID { get; set; }

        public string DEVPASSWD { get; set; }

        /// <summary>
        /// SERIAL never reads as null: a null backing value becomes empty, and every comma reads as
        /// a period, so 12,34 reads as 12.34 while the stored value keeps its commas.
        /// </summary>
        private string _serial;
        public string SERIAL {
            get
            {
                if (_serial == null)
                {
                    _serial = "";
                }

                return _serial.Replace(",", ".");
            }
            set
            {
                _serial = value;
            }
        }

        public string HDDSERIAL { get; set; }

        public DateTime DATETIME { get; set; }

        public int STATUS { get; set; }

        public int REMEMBERME { get; set; }

        public string EMAIL { get; set; }

#region Statics

        /// <summary>
        /// Any exception during the load returns an empty list instead.
        /// </summary>
        public static List<Device> GetAll()
        {
            try
            {
                return DataHandler.LoadCollectionFromSql<List<Device>, Device>("SELECT * FROM DEVICE;");
            }
            catch
            {
                return new List<Device>();
            }
        }
#endregion
    }
}
