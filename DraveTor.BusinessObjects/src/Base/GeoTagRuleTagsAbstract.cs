/*
 * Maps a rule tag onto the RuleTags table, using auto-properties and one DataHandler call per
 * method. Insert writes every property except RuleTagId and then takes the new id from
 * last_insert_rowid(). Update and Delete find the row by RuleTagId, so they depend on that id
 * being set. Delete is a soft delete that sets IsDeleted; Update also writes IsDeleted, so an
 * Update can clear it again.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.BusinessObjects.Base
{
    [Serializable()]
    public abstract class GeoTagRuleTagsAbstract
    {
        #region Fields
        /// <summary>
        /// Zero until Insert succeeds; Update and Delete send whatever value it holds.
        /// </summary>
        public int RuleTagId { get; set; }
        public int RuleId { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDeleted { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// RuleId is not in the SET list, so a tag cannot move to another rule through Update.
        /// </summary>
        public bool Update()
        {
            

            return DataHandler.CallSqlText("UPDATE RuleTags" +
                                                    " SET Description = @Description" +
                                                        ", IsDefault = @IsDefault" +
                                                        ", IsDeleted = @IsDeleted" +
                                                    " WHERE RuleTagId = @RuleTagId",
                                                new Dictionary<string, object>
							{
								{ "@Description", this.Description },
								{ "@IsDefault", this.IsDefault },
								{ "@IsDeleted", this.IsDeleted },
                                { "@RuleTagId", this.RuleTagId }
							});
        }

        public bool Insert()
        {
            object val = DataHandler.CallSqlScalar("INSERT INTO RuleTags (RuleId, Description, IsDefault, IsDeleted) VALUES (@RuleId, @Description, @IsDefault, @IsDeleted); SELECT last_insert_rowid()", 
                                                    new Dictionary<string, object>
							{
								{ "@RuleId", this.RuleId },
								{ "@Description", this.Description },
								{ "@IsDefault", this.IsDefault },
								{ "@IsDeleted", this.IsDeleted }
							});
            if (val != null)
            {
                // Unboxed to long first because last_insert_rowid() yields a 64-bit value; a
                // direct int cast of the object would fail.
                RuleTagId = (int)(long)val;
                return true;
            }

            return false;
        }

        public bool Delete()
        {
            bool isSuccesful;

            isSuccesful = DataHandler.CallSqlText("UPDATE RuleTags SET IsDeleted = 1 WHERE RuleTagId = @RuleTagId",
                                                            new Dictionary<string, object>
							{
								{ "@RuleTagId", this.RuleTagId }
							});

            // The in-memory flag follows the database only when the statement reports success; a
            // failed call leaves it unchanged.
            if (isSuccesful)
                IsDeleted = true;


            return isSuccesful;
        }

        #endregion
    }
}
