/*
 * Stores a rule in the Rules table through DataHandler; each rule links a start tag and an end tag
 * for a device and a user. Insert writes every property except RuleId and reads the new RuleId
 * back from last_insert_rowid(). Update and Delete then find the row by that RuleId. Delete only
 * sets IsDeleted = 1 in the row, and copies that to the object once the call succeeds.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.BusinessObjects.Base
{
    [Serializable()]
    public abstract class GeoTagRulesAbstract
    {
        #region Fields
        /// <summary>
        /// Zero until Insert succeeds; Update and Delete send whatever value it holds.
        /// </summary>
        public int RuleId { get; set; }
        public int UserId { get; set; }
        public int DeviceId { get; set; }
        public int TripTypeId { get; set; }
        public int StartTagId { get; set; }
        public int EndTagId { get; set; }
        public bool IsDeleted { get; set; }
        public bool Reverse { get; set; }
        #endregion

        #region Public Methods



        /// <summary>
        /// The SET list covers StartTagId, EndTagId, IsDeleted, TripTypeId and Reverse but not
        /// UserId or DeviceId, so a rule's owner is fixed once inserted. Writing IsDeleted here
        /// also means an Update with it false brings a soft-deleted rule back.
        /// </summary>
        public bool Update()
        {
            return DataHandler.CallSqlText("UPDATE Rules" +
                                               " SET StartTagId = @StartTagId" +
                                               ", EndTagId = @EndTagId" +
                                               ", IsDeleted = @IsDeleted" +
                                               ", TripTypeId = @TripTypeId" +
                                                    ", Reverse = @Reverse" +
                                               " WHERE RuleId = @RuleId"
                                                    ,
                                                   new Dictionary<string, object>
							{
								{ "@RuleId", this.RuleId },
								{ "@StartTagId", this.StartTagId },
								{ "@EndTagId", this.EndTagId },
								{ "@IsDeleted", this.IsDeleted },
                                { "@TripTypeId", this.TripTypeId },
                                {"Reverse", this.Reverse}
							}
                                                ); 
        }

        public bool Insert()
        {
            object val = DataHandler.CallSqlScalar(
                                    "INSERT INTO Rules (DeviceId, UserId, StartTagId, EndTagId, IsDeleted, TripTypeId, Reverse) VALUES (@DeviceId, @UserId, @StartTagId, @EndTagId, @IsDeleted, @TripTypeId, @Reverse); SELECT last_insert_rowid()",
                                                    new Dictionary<string, object>
							{
								{ "@DeviceId", this.DeviceId },
								{ "@UserId", this.UserId },
								{ "@StartTagId", this.StartTagId },
								{ "@EndTagId", this.EndTagId },
								{ "@IsDeleted", this.IsDeleted },
                                { "@TripTypeId", this.TripTypeId },
                                { "@Reverse", this.Reverse}
							});

            if (val != null)
            {
                // The scalar is a boxed long, so it is unboxed to long before being narrowed to
                // int.
                RuleId = (int) (long) val;

                return true;
            }
            return false;
        }

        public bool Delete()
        {
            bool isSuccesful;
           

             isSuccesful = DataHandler.CallSqlText("UPDATE Rules SET IsDeleted = 1 WHERE RuleId = @RuleId",
                                                                    new Dictionary<string, object>
							{
								{ "@RuleId", this.RuleId }
							});

            // IsDeleted changes on the object only on success, so after a failed call the object
            // still shows the rule as active.
            if (isSuccesful)
                IsDeleted = true;


            return isSuccesful;
        }

        #endregion
    }
}
