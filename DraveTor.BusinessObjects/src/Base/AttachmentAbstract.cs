/*
 * Holds an attachment's file name, extension, binary content and date, and persists it to the
 * Attachment table. Save chooses Update when AttachmentId is positive and Insert otherwise. Update
 * rewrites name, extension and content for that id, but not Date. The base Insert writes nothing
 * and returns false unless a derived class overrides it.
 */
using System.Collections.Generic;

namespace DraveTor.BusinessObjects.Base
{
    [System.Serializable]
    public abstract class AttachmentAbstract
    {
        public int AttachmentId { get; set; }
        public string AttachmentFilename { get; set; }
        public string AttachmentFileExtension { get; set; }
        public byte[] Content { get; set; }
        public System.DateTime Date { get; set; }

        public bool Save()
        {
            // Ids of zero or below count as new, so an attachment with id 0 is routed to Insert.
            return AttachmentId > 0 ? this.Update() : this.Insert();
        }

        public virtual bool Update()
        {
            return DataHandler.CallSqlText("UPDATE [Attachment] SET [AttachmentFilename] = @AttachmentFilename, [AttachmentFileExtension] = @AttachmentFileExtension, [Content] = @Content " +
                                              "WHERE [AttachmentId] = @AttachmentId",
                                              new Dictionary<string, object> {
                                                  { "@AttachmentFilename", AttachmentFilename },
                                                  { "@AttachmentFileExtension", AttachmentFileExtension },
                                                  { "@Content", Content },
                                                  { "@AttachmentId", AttachmentId },
                                              });
        }

        public virtual bool Insert()
        {
            return false;
        }
    }
}
