/*
 * Models a support ticket and persists it to the SupportTicket table. A ticket holds contact
 * details, subject, message, type, product, status and priority. Save routes a positive
 * SupportTicketId to Update and anything else to Insert. Insert stores the row id read back from
 * SQLite, so later saves update that row. Both writes stamp their timestamp column with the
 * current UTC time at the moment of the call, not with the matching property.
 */
using System;
using System.Data.SQLite;
using DraveTor.BusinessObjects.Base;
using NLog;

namespace DraveTor.BusinessObjects.Base
{
    /// <summary>
    /// Represents the Support Ticket Object
    /// </summary>
    [Serializable]
    public abstract class SupportTicketAbstract : BaseEntity
    {
        #region --  CLR Properties  --

        /// <summary>
        /// Protected setter: outside code cannot choose an id; it is set here by Insert from the
        /// database, or by a derived class.
        /// </summary>
        public int SupportTicketId { get; protected set; }
        /// <summary>
        /// Written only on insert; Update does not include this column, so changing it after the
        /// first save has no effect in the database.
        /// </summary>
        public string ExternalReferenceId { get; set; }
        /// <summary>
        /// Neither DateCreated nor DateModified is read by Insert or Update. The columns are filled
        /// from DateTime.UtcNow, and these properties are not refreshed afterwards.
        /// </summary>
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Message { get; set; }
        public string Subject { get; set; }
        public string EmailAddress { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string ProductId { get; set; }
        /// <summary>
        /// Status and Priority are plain integers passed straight to the database; no range check
        /// is applied here.
        /// </summary>
        public int Status { get; set; }
        public int Priority { get; set; }

        #endregion --  CLR Properties --

        #region --  CLR Methods  --

        public bool Save()
        {
            // Ids of 0 or below count as new; a ticket created in code starts at the int default
            // of 0 and therefore inserts.
            if (SupportTicketId > 0) return Update();
            return Insert();
        }

        public bool Update()
        {
            // Rewrites every editable column of the row matching SupportTicketId and leaves
            // ExternalReferenceId and DateCreated unchanged. The result is CallSqlText's success
            // flag.
            return DataHandler.CallSqlText("UPDATE [SupportTicket] SET [DateModified] = @DateModified, [Message] = @Message, [Subject] = @Subject, [EmailAddress] = @EmailAddress, " +
                                           "[Type] = @Type, [Name] = @Name, [Phone] = @Phone, [Priority] = @Priority, [ProductId] = @ProductId, [Status] = @Status " + 
                                           "WHERE [SupportTicketId] = @SupportTicketId ", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@SupportTicketId", SupportTicketId },
                                                                                                            { "@DateModified", DateTime.UtcNow },
                                                                                                            { "@Message", Message },
                                                                                                            { "@Subject", Subject },
                                                                                                            { "@EmailAddress", EmailAddress },
                                                                                                            { "@Type", Type },
                                                                                                            { "@Name", Name },
                                                                                                            { "@Priority", Priority },
                                                                                                            { "@Status", Status },
                                                                                                            { "@Phone", Phone },
                                                                                                            { "@ProductId", ProductId },
                                                                                                        });
        }

        public bool Insert()
        {
            // The trailing SELECT last_insert_rowid() returns the new row id as the scalar in the
            // same call.
            var result = DataHandler.CallSqlScalar("INSERT INTO [SupportTicket] ([ExternalReferenceId], [DateCreated], [Message], [Subject], [EmailAddress], " +
                                                    "[Type], [Name], [Phone], [Priority], [Status], [ProductId]) " +
                                                    "VALUES (@ExternalReferenceId, @DateCreated, @Message, @Subject, @EmailAddress, @Type, @Name, @Phone, @Priority, @Status, @ProductId); " +
                                                    "SELECT last_insert_rowid()", new System.Collections.Generic.Dictionary<string, object> {
                                                                                                            { "@ExternalReferenceId", ExternalReferenceId },
                                                                                                            { "@DateCreated", DateTime.UtcNow },
                                                                                                            { "@Message", Message },
                                                                                                            { "@Subject", Subject },
                                                                                                            { "@EmailAddress", EmailAddress },
                                                                                                            { "@Type", Type },
                                                                                                            { "@Name", Name },
                                                                                                            { "@Phone", Phone },
                                                                                                            { "@Priority", Priority },
                                                                                                            { "@Status", Status },
                                                                                                            { "@ProductId", ProductId },
                                                                                                        });
            // Null means no id came back; SupportTicketId keeps its old value and the ticket is
            // still treated as new.
            if (result != null)
            {
                // Unboxed to long first because SQLite returns row ids as 64-bit integers; a
                // direct unbox to int would throw.
                SupportTicketId = (int)(long)result;
                return true;
            }
            return false;
        }

        #endregion --  CLR Methods  --
    }
}
