/*
 * Models one row of the TripLink table, which links a trip to a parent trip with an action name.
 * The row is written through an insert-only Save and removed by a hard Delete. Save inserts only a
 * link that has no LinkId yet, and Insert stores the id SQLite returns so the same object can
 * later be deleted.
 */
using System;

namespace DraveTor.BusinessObjects.Base
{
    public abstract class TripLinkAbstract : BaseEntity
    {
        #region --  Private Fields  --

        private int _linkId;
        private int _tripId;
        private int _parentId;
        private string _action;

        #endregion


        #region --  Properties  --

        public int LinkId
        {
            get => _linkId;
            set
            {
                // The equality checks in these setters only skip the assignment; nothing else
                // happens on a change.
                if (_linkId != value)
                {
                    _linkId = value;
                }
            }
        }

        public int TripId
        {
            get => _tripId;
            set
            {
                if (_tripId != value)
                {
                    _tripId = value;
                }
            }
        }

        public int ParentId
        {
            get => _parentId;
            set
            {
                if (_parentId != value)
                {
                    _parentId = value;
                }
            }
        }

        public string Action
        {
            get => _action;
            set
            {
                if (_action != value)
                {
                    _action = value;
                }
            }
        }

        /// <summary>
        /// A LinkId of 0 means the link is not in the database yet.
        /// </summary>
        public bool IsNew => LinkId == 0;

        #endregion

        #region --  CLR Methods --

        /// <summary>
        /// Save the data item
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // An existing link is never updated: with a nonzero LinkId this returns false without
            // calling the database.
            return IsNew && Insert();
        }

        /// <summary>
        /// Inserts a new trip link
        /// </summary>
        /// <returns></returns>
        private bool Insert()
        {
            // Action is upper-cased before storing, so Split saved as "Split" lands as "SPLIT",
            // the form TripLink's queries look for. A null Action throws here.
            var result = DataHandler.CallSqlScalar("INSERT INTO [TripLink] ([TripId], [ParentId], [Action]) VALUES (@TripId, @ParentId, @Action); " +
                                                    "SELECT last_insert_rowid()", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@TripId", TripId },
                                                                                                            { "@ParentId", ParentId },
                                                                                                            { "@Action", Action.ToUpper() },
                                                                                                        });
            if (result != null)
            {
                // Unboxed to long first since SQLite row ids are 64-bit; the new id makes IsNew
                // false.
                LinkId = (int)(long)result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes a trip link
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Removes the row outright by LinkId rather than flagging it.
            return DataHandler.CallSqlText("DELETE FROM [TripLink] WHERE [LinkId] = @LinkId", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@LinkId", LinkId }
                                                                                                        });
        }

        #endregion --  CLR Methods --
    }
}
