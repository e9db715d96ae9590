/*
 * Stores a named report definition, with its Fields and Filter strings, in the Report table
 * through DataHandler. Insert reads the new ReportId from last_insert_rowid() and accepts only a
 * positive id. Update and Delete address the row by ReportId. Unlike the other tables in these
 * classes, Delete removes the row outright instead of flagging it.
 */
using System.Collections.Generic;

namespace DraveTor.BusinessObjects.Base
{
    public abstract class ReportAbstract
    {
        #region Fields
        public long ReportId { get; set; }
        public string Name { get; set; }
        public string Fields { get; set; }
        public string Filter { get; set; }
        #endregion

        #region Public Methods

        public bool Update()
        {
            return DataHandler.CallSqlText("UPDATE [Report]" +
                                                    " SET Name = @Name, Fields = @Fields, Filter = @Filter" +
                                                    " WHERE ReportId = @ReportID",
                                                new Dictionary<string, object>
							{
								{ "@ReportId", this.ReportId },
								{ "@Name", this.Name },
								{ "@Fields", this.Fields },
								{ "@Filter", this.Filter }
							});
        }
        public bool Insert()
        {
            // The scalar is unboxed directly to long, the type last_insert_rowid() returns.
            var reportId = (long)DataHandler.CallSqlScalar("INSERT INTO [Report] ([Name],[Fields],[Filter]) " +
                                                    "VALUES (@Name, @Fields, @Filter); SELECT last_insert_rowid()", 
                                                    new Dictionary<string, object>
							{
								{ "@Name", this.Name },
								{ "@Fields", this.Fields },
								{ "@Filter", this.Filter }
							});
            // A positive id counts as success; any other value returns false and leaves ReportId
            // untouched.
            if (reportId > 0)
            {
                ReportId = (int)reportId;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hard delete: the row is removed from the table, and ReportId on the object keeps its old
        /// value.
        /// </summary>
        public bool Delete()
        {
            return DataHandler.CallSqlText("DELETE FROM [Report] WHERE ReportId = @ReportId",
                                                new Dictionary<string, object>
							{
								{ "@ReportId", this.ReportId }
							});
        }
  
        #endregion
    }
}
