/*
 * Loads SupportTicket rows through DataHandler with parameterized SQL, returning a single ticket
 * by id or by status, or lists of all tickets or only open ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Web.UI;
using DraveTor.Utilities;






namespace DraveTor.BusinessObjects
{
    public class SupportTicket : Base.SupportTicketAbstract
    {
        public SupportTicket() { }


        #region Database Operations

        public static SupportTicket GetSupportTicket(int SupportTicketId)
        {
            return DataHandler.LoadFromSql<SupportTicket>("SELECT * FROM SupportTicket WHERE SupportTicketId=@SupportTicketId", new Parameter("@SupportTicketId", SupportTicketId));
        }

        public static SupportTicket GetSupportTicketByStatus(int StatusId)
        {
            return DataHandler.LoadFromSql<SupportTicket>("SELECT * FROM SupportTicket WHERE Status=@StatusId", new Parameter("@StatusId", StatusId));
        }

        public static List<SupportTicket> GetAll()
        {
            return DataHandler.LoadCollectionFromSql<List<SupportTicket>, SupportTicket>("SELECT SupportTicket.* FROM SupportTicket").ToList<SupportTicket>();
        }

        public static List<SupportTicket> GetAllOpen()
        {
            // Status 0 is what this query treats as open.
            return DataHandler.LoadCollectionFromSql<List<SupportTicket>, SupportTicket>("SELECT * FROM SupportTicket WHERE Status=0").ToList<SupportTicket>();
        }

        public static SupportTicket GetSupportTicketByExternalId(string ExternalReferenceId)
        {

            // Loads every open ticket and filters in memory, so tickets with any other status are
            // never matched; returns null when nothing matches, and the first match if several
            // share the reference.
            return (from item in GetAllOpen()  where item.ExternalReferenceId == ExternalReferenceId select item).FirstOrDefault(); 
        }

    
        #endregion

    }     
}
