using System;
using System.Collections.Generic;

namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// Used to categorize trips. This is a rating system that can be set to be used manually or programatically. Ie. you may create categories like Work, Vacation, Leisure, Business.
    /// </summary>
    [Serializable]
    public abstract class TripTypeAbstract
    {
        #region FIELDS // -------------------------------------------------------------------------

        #endregion

        #region PROPERTIES // -------------------------------------------------------------------------

        /// <summary>
        /// Primary key.
        /// </summary>
        public int TripTypeId { get; set; }

        /// <summary>
        /// References the Device table.
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// References the User table.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// The description text.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// An index of an icon used to represent this type.
        /// </summary>
        public int IconIndex { get; set; }

        /// <summary>
        /// Indicates whether the TripType instance has been deleted from the DB.
        /// </summary>
        public bool IsDeleted { get; set; }

        #endregion

        #region CONSTRUCTORS // -------------------------------------------------------------------------

        /// <summary>
        /// Parameterless constructor must be defined for serialization.
        /// </summary>
        protected TripTypeAbstract()
        {
        }

        #endregion

        #region METHODS // -------------------------------------------------------------------------

        /// <summary>
        /// Executes UPDATE command on TripType table.
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Trip types have no dirty tracking, so every call writes the row. DeviceId and UserId
            // are set only by Insert and never change afterwards.
            return DataHandler.CallSqlText("UPDATE [TripType] SET [Description] = @Description, [IconIndex] = @IconIndex, [IsDeleted] = @IsDeleted WHERE [TripTypeId] = @TripTypeId", new Dictionary<string, object>
                {
                    {"@Description", Description},
                    {"@IconIndex", IconIndex},
                    {"@IsDeleted", IsDeleted},
                    {"@TripTypeId", TripTypeId}
                });

               
        }

        /// <summary>
        /// Executes INSERT statement.
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        {
            // The insert and the id lookup run in one command. The result is the new row's id as a
            // 64-bit integer.
            var result = DataHandler.CallSqlScalar("INSERT INTO [TripType] ([DeviceId], [UserId], [Description], [IconIndex], [IsDeleted]) VALUES (@DeviceId, @UserId, @Description, @IconIndex, @IsDeleted); SELECT last_insert_rowid()",

                new Dictionary<string, object>
                {
                    {"@DeviceId", DeviceId},
                    {"@UserId", UserId},
                    {"@Description", Description},
                    {"@IconIndex", IconIndex},
                    {"@IsDeleted", IsDeleted}
                });

            if (result != null)
            {
                // The id is assigned only when a result came back. A failed insert leaves
                // TripTypeId unchanged.
                TripTypeId = (int)(Int64)result;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Executes UPDATE statement, thus the trip type gets deleted from the database.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // This is a soft delete: the row remains with IsDeleted = 1. It is equivalent to
            // setting IsDeleted and calling Update, but it leaves Description and IconIndex as
            // they are.
            bool success = DataHandler.CallSqlText("UPDATE [TripType] SET [IsDeleted] = 1 WHERE [TripTypeId] = @TripTypeId",
                        new Dictionary<string, object> { { "@TripTypeId", TripTypeId } });

            if (success) IsDeleted = true;
            return success;
        }


        #endregion
    }
}
