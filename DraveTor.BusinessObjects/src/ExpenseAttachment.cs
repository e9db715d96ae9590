/*
 * Stores an expense attachment in two tables: the file itself (name, extension, content, date) in
 * Attachment, and a link row in ExpenseAttachment that pairs it with an expense. Insert writes the
 * Attachment row first, takes its generated id, and then writes the link. Delete removes the link
 * first and removes the Attachment row only if that worked. Both static loaders join the two
 * tables, so each loaded object carries its ExpenseId as well as the attachment columns.
 */
using System;
using System.Collections.Generic;
using DraveTor.BusinessObjects.Base;

namespace DraveTor.BusinessObjects
{
  [Serializable]
    public class ExpenseAttachment : AttachmentAbstract
    {
        public int ExpenseId { get; set; }

        public DateTime DateLocal
        {
            // ToLocalTime converts Date using the server's local time zone.
            get { return Date.ToLocalTime(); }
        }

        public override bool Insert()
        {
            var result = false;
            // Both statements run in one call, and the trailing SELECT returns the new row id. A
            // null result means nothing was inserted, so no link row is written and Insert returns
            // false.
            var newId =
                DataHandler.CallSqlScalar(
                    "INSERT INTO [Attachment] ([AttachmentFilename], [AttachmentFileExtension], [Content], [Date]) VALUES (@AttachmentFilename, @AttachmentFileExtension, @Content, @Date); SELECT last_insert_rowid()",
                    new Dictionary<string, object>
                    {
                        {"@AttachmentFilename", AttachmentFilename},
                        {"@AttachmentFileExtension", AttachmentFileExtension},
                        {"@Date", Date},
                        {"@Content", Content}
                    });
            if (newId != null)
            {
                // last_insert_rowid comes back as a boxed long, so it must be unboxed as long
                // before narrowing to int; casting the object straight to int would throw
                // InvalidCastException.
                AttachmentId = (int) (long) newId;

                //Globalisation
                Date = DateTime.UtcNow;

                // result becomes true only when the Attachment insert and this link insert both
                // succeed.
                if (DataHandler.CallSqlText("INSERT INTO ExpenseAttachment (ExpenseId, AttachmentId) VALUES (@ExpenseId, @AttachmentId)", new Dictionary<string, object> {{"@ExpenseId", ExpenseId}, {"@AttachmentId", AttachmentId}}))
                {
                    result = true;
                }
            }
            return result;
        }

        public bool Delete()
        {
            var result = false;
            // The link row is deleted first. The Attachment row is deleted only when that reports
            // success, and the second delete decides the return value.
            if (DataHandler.CallSqlText("DELETE FROM [ExpenseAttachment] WHERE ExpenseId = @ExpenseId AND AttachmentId = @AttachmentId", new Dictionary<string, object> {{"@ExpenseId", ExpenseId}, {"@AttachmentId", AttachmentId}}))
            {
                result = DataHandler.CallSqlText("DELETE FROM [Attachment] WHERE AttachmentId = @AttachmentId", new Dictionary<string, object> { { "@AttachmentId", AttachmentId } });
            }
            return result;
        }

        public static List<ExpenseAttachment> GetByExpenseId(int ExpenseId)
        {
            // The inner join drops link rows whose Attachment row no longer exists.
            return DataHandler.LoadCollectionFromSql<List<ExpenseAttachment>, ExpenseAttachment>("SELECT ExpenseAttachment.ExpenseId, Attachment.* FROM [ExpenseAttachment] INNER JOIN [Attachment] ON Attachment.AttachmentId = ExpenseAttachment.AttachmentId WHERE ExpenseAttachment.ExpenseId = @ExpenseId", new Dictionary<string, object> {{"@ExpenseId", ExpenseId}});
        }

        public static ExpenseAttachment GetById(int AttachmentId)
        {
            // Returns a single object for the attachment id, with its ExpenseId filled in from the
            // link row.
            return DataHandler.LoadFromSql<ExpenseAttachment>("SELECT ExpenseAttachment.ExpenseId, Attachment.* FROM [ExpenseAttachment] INNER JOIN [Attachment] ON Attachment.AttachmentId = ExpenseAttachment.AttachmentId WHERE ExpenseAttachment.AttachmentId = @AttachmentId", new Dictionary<string, object> {{"@AttachmentId", AttachmentId}});
        }
    }
}
