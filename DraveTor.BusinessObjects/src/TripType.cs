/*
 * Looks up rows of the TripType table by description and device, by id, by device, or all at once.
 * It also exposes the built-in trip type ids used elsewhere, such as TripCost's business test.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using DraveTor.BusinessObjects.Base;
using NLog;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Represents the TripType Object
    /// </summary>
    [Serializable]
    public class TripType : TripTypeAbstract
    {
        #region --  Built-in trip type ids  --

        /// <summary>
        /// A trip not yet marked as any type.
        /// </summary>
        public const int IdNew = 0;
        /// <summary>
        /// Derived from the TripTypes enum, so these constants follow that enum's values.
        /// </summary>
        public const int IdBusiness = (int)TripTypes.Business;
        public const int IdPersonal = (int)TripTypes.Private;
        /// <summary>
        /// The enum value itself, for code that compares TripTypes rather than ids.
        /// </summary>
        public const TripTypes BusinessTrip = TripTypes.Business;

        #endregion
        #region --  Methods to get a specific trip type  --

        /// <summary>
        /// Matches on Description text rather than id, scoped to one device; parameters are passed
        /// as name and value pairs.
        /// </summary>
        public static TripType GetByTripType(string TripType, long DeviceId)
        {
            return DataHandler.LoadFromSql<TripType>("SELECT * FROM TripType WHERE Description = @TripType AND DeviceId = @DeviceId", "@TripType", TripType, "@DeviceId", DeviceId);
        }

        public static TripType GetByTripType(int TripTypeId)
        {
            // No DeviceId filter is applied, so the id is looked up across all devices.
            return DataHandler.LoadFromSql<TripType>("SELECT * FROM TripType WHERE TripTypeId = @TripTypeId", "@TripTypeId", TripTypeId);
        }

        #endregion
        #region --  Methods to get the all the trip types  --

        /// <summary>
        /// Returns all the Trip Types
        /// </summary>
        public static List<TripType> GetAll(int DeviceId)
        {
            return DataHandler.LoadCollectionFromSql<List<TripType>, TripType>("SELECT * FROM TripType WHERE DeviceId = @DeviceId", "@DeviceId", DeviceId);
        }

        /// <summary>
        /// Returns all the Trip Types
        /// </summary>
        public static List<TripType> GetAll()
        {
            return DataHandler.LoadCollectionFromSql<List<TripType>, TripType>("SELECT * FROM TripType");
        }

        /// <summary>
        /// Returns all trip types except the private or business 
        /// </summary>
        public static List<TripType> GetAllOther(int DeviceId)
        {
            // Excludes every TripTypeId up to 2, so only ids 3 and above for the device are
            // returned.
            return DataHandler.LoadCollectionFromSql<List<TripType>, TripType>("SELECT * FROM TripType WHERE DeviceId = @DeviceId AND TripTypeId > 2", "@DeviceId", DeviceId);
        }

        #endregion
    }
}
