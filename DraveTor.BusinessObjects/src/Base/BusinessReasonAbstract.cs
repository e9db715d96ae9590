/*
 * Persists a business reason to the BusinessReason table through DataHandler, with one SQL
 * statement per call, and keeps its id, dirty flag and deleted flag in step with what the database
 * reports. Insert fills the id from SQLite's last_insert_rowid(). That turns IsNew false and gives
 * Update and Delete a row to target. Delete marks the row IsDeleted = 1 instead of removing it.
 */
using System.Collections.Generic;



namespace DraveTor.BusinessObjects.Base
{
    public abstract class BusinessReasonAbstract
    {

        #region Fields
        private int _businessReasonId;
        private bool _isDirty;
        private int _deviceId;
        private string _businessReason;
        private bool _isDeleted;

        /// <summary>
        /// Has no setter, and only a successful Insert assigns the backing field, so it stays 0
        /// until the row exists.
        /// </summary>
        public int BusinessReasonId { get { return _businessReasonId; } }
        public int DeviceId { get { return _deviceId; } set { _deviceId = value; } }
        public string BusinessReason { get { return _businessReason; } set { _businessReason = value; } }
        public bool IsDirty { get { return _isDirty; } set { _isDirty = value; } }
        public bool IsNew { get { return _businessReasonId == 0; } }
        public bool IsDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        #endregion
        #region Constructors

        /// <summary>
        /// Leaves DeviceId at 0 and BusinessReason null; Insert sends them exactly as they stand.
        /// </summary>
        public BusinessReasonAbstract()
        {

        }
        /// <summary>
        /// The parameters share the property names, so the this. qualifier is what sends each value
        /// to the property rather than back to the parameter.
        /// </summary>
        public BusinessReasonAbstract(int DeviceId, string BusinessReason)
        {
            this.DeviceId = DeviceId;
            this.BusinessReason = BusinessReason;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Changes only the BusinessReason text, so DeviceId is fixed once inserted. Nothing in the
        /// class sets IsDirty to true, so callers mark changes themselves; Update clears the flag
        /// only when DataHandler reports success.
        /// </summary>
        public bool Update()
        {
            

            var isSuccesful = DataHandler.CallSqlText("UPDATE BusinessReason SET BusinessReason = @BusinessReason " +
                                                        "WHERE BusinessReasonId = @BusinessReasonId",
                                                    new Dictionary<string, object>
							{
								{ "@BusinessReason", this.BusinessReason },
								{ "@BusinessReasonId", this.BusinessReasonId },
							});

            if (isSuccesful)
                _isDirty = false;

            return isSuccesful;

        }

        public bool Insert()
        {
            // last_insert_rowid() comes back as a boxed 64-bit integer, so it is unboxed to long
            // first; casting the object straight to int would throw an InvalidCastException.
            object val = DataHandler.CallSqlScalar("INSERT INTO BusinessReason (DeviceId, BusinessReason) VALUES (@DeviceId, @BusinessReason); SELECT last_insert_rowid()", 
                                                    new Dictionary<string, object>
							{
								{ "@DeviceId", this.DeviceId },
								{ "@BusinessReason", this.BusinessReason },
							});
            if (val != null)
            {
              _businessReasonId = (int)(long)val;
              _isDirty = false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Soft delete: the row stays in the table. The local deleted flag is set only after the
        /// update succeeds, and IsDirty is left as it was.
        /// </summary>
        public bool Delete()
        {
            bool isSuccesful = DataHandler.CallSqlText("UPDATE BusinessReason SET IsDeleted = 1 WHERE BusinessReasonId=@BusinessReasonId",
                                                            new Dictionary<string, object>
							{
								{ "@BusinessReasonId", this.BusinessReasonId },
							});


            if(isSuccesful)
                _isDeleted = true;

            return isSuccesful;
        }




        #endregion

    }

}
