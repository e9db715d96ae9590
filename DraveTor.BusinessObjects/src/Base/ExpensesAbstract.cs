/*
 * Models one expense row for a device and user and persists it to the Expenses table. Save chooses
 * Insert when ExpenseId is 0 and Update otherwise. Insert reads back the new row id, so a later
 * Save updates the same row. DateIncurred and TimeZoneId call the inherited OnChronologyChanged
 * hook only when their value really changes. Delete marks the row as deleted instead of removing
 * it.
 */
using System;

namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// This abstract class represents the expenses object
    /// </summary>
    public abstract class ExpensesAbstract : BaseEntity
    {
        #region --  Private Fields  --

        /// <summary>
        /// Backing fields for the two chronology properties, so their setters can detect a real
        /// change before firing the hook.
        /// </summary>
        private DateTime _dateIncurred;
        private string _timeZoneId;

        #endregion --  Private Fields  --

        #region --  CLR Properties --

        public int ExpenseId { get; set; }
        public int ItemTypeId { get; set; }
        public int DeviceId { get; set; }
        public int UserId { get; set; }
        public int TypeId { get; set; }
        public string Description { get; set; }
        public float Value { get; set; }
        public byte[] Attachment { get; set; }

        public DateTime DateIncurred
        {
            get => _dateIncurred;
            set
            {
                // DateTime equality ignores Kind, so the Kind test is also needed: a Utc 10:00
                // replaced by a Local 10:00 still counts as a change and fires the hook.
                if (_dateIncurred != value || _dateIncurred.Kind != value.Kind)
                {
                    _dateIncurred = value;
                    OnChronologyChanged();
                }
            }
        }

        public string TimeZoneId
        {
            get => _timeZoneId;
            set
            {
                // Strings compare by value, so assigning the same id again, or null over null,
                // fires nothing.
                if (_timeZoneId != value)
                {
                    _timeZoneId = value;
                    OnChronologyChanged();
                }
            }
        }

        public bool IsDeleted { get; set; }
        /// <summary>
        /// Zero marks a row not yet stored; Insert replaces it with the database id.
        /// </summary>
        public bool IsNew => ExpenseId == 0;
        public float Volume { get; set; }

        #endregion --  CLR Properties --

        #region --  Public CLR Methods  --

        public bool Save()
        {
            // Any nonzero id, negative ones included, is treated as stored and goes to Update.
            return ExpenseId != 0 ? Update() : Insert();
        }

        public virtual bool Update()
        {
            // DeviceId and UserId are not in the SET list, so an update never moves an expense to
            // another device or user; only the listed columns change.
            return DataHandler.CallSqlText("UPDATE Expenses SET ItemTypeId = @ItemTypeId, TypeId = @TypeId, Description = @Description, Value = @Value, Attachment = @Attachment, " +
                                            "DateIncurred = @DateIncurred, TimeZoneId = @TimeZoneId, IsDeleted = @IsDeleted, Volume = @Volume " +
                                            "WHERE ExpenseId = @ExpenseId", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@ExpenseId", ExpenseId },
                                                                                                            { "@ItemTypeId", ItemTypeId },
                                                                                                            { "@TypeId", TypeId },
                                                                                                            { "@Description", Description },
                                                                                                            { "@Value", Value },
                                                                                                            { "@Attachment", Attachment },
                                                                                                            { "@DateIncurred", DateIncurred },
                                                                                                            { "@TimeZoneId", TimeZoneId },
                                                                                                            { "@IsDeleted", IsDeleted },
                                                                                                            { "@Volume", Volume }
                                                                                                        });
        }

        public virtual bool Insert()
        {
            // Both statements run in one call, and the trailing SELECT last_insert_rowid() returns
            // the row id SQLite assigned to this insert as the scalar result.
            var result = DataHandler.CallSqlScalar("INSERT INTO Expenses (DeviceId, UserId, ItemTypeId, TypeId, Description, Value, Attachment, DateIncurred, TimeZoneId, IsDeleted, Volume) " +
                                                    "VALUES (@DeviceId, @UserId, @ItemTypeId, @TypeId, @Description, @Value, @Attachment, @DateIncurred, @TimeZoneId, @IsDeleted, @Volume); " +
                                                    "SELECT last_insert_rowid()", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@DeviceId", DeviceId },
                                                                                                            { "@UserId", UserId },
                                                                                                            { "@ItemTypeId", ItemTypeId },
                                                                                                            { "@TypeId", TypeId },
                                                                                                            { "@Description", Description },
                                                                                                            { "@Value", Value },
                                                                                                            { "@Attachment", Attachment },
                                                                                                            { "@DateIncurred", DateIncurred },
                                                                                                            { "@TimeZoneId", TimeZoneId },
                                                                                                            { "@IsDeleted", IsDeleted },
                                                                                                            { "@Volume", Volume }
                                                                                                        });
            // A null scalar means no id came back; ExpenseId is then left as it was and the method
            // returns false.
            if (result != null)
            {
                // SQLite returns the row id as a boxed 64-bit integer, so it must be unboxed to
                // long before narrowing to int; unboxing straight to int would throw an
                // InvalidCastException.
                ExpenseId = (int)(long)result;
                return true;
            }
            return false;
        }

        #endregion --  Public CLR Methods  --

        public bool Delete()
        {
            // Soft delete: the row stays in the table with IsDeleted set to 1, and the result is
            // whatever CallSqlText reports.
            return DataHandler.CallSqlText("UPDATE Expenses SET IsDeleted = 1 WHERE ExpenseId = @ExpenseId", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@ExpenseId", ExpenseId }
                                                                                                        });
        }
    }
}
