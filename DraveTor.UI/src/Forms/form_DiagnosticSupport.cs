using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.UI.SupportDeskService;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Answers the support desk's request for diagnostics on an open ticket: the user's note and
    /// a description of this installation are added to that ticket. With no ticket they are sent
    /// as a new one.
    /// </summary>
    public partial class form_DiagnosticSupport : form_SupportDesk
    {
        private readonly string _externalTicketId;

        public form_DiagnosticSupport(string ExternalTicketId, EnumContactType ContactType)
            : base(ContactType)
        {
            InitializeComponent();
            _externalTicketId = ExternalTicketId;
            txtSubject.Text = ExternalTicketId == null ? "Diagnostics" : "Diagnostics for ticket " + ExternalTicketId;
        }

        /// <summary>
        /// The ticket keeps its number, and the subject, message, type, priority, phone and creation
        /// date kept of it here; the desk
        /// refuses a number it does not know.
        /// </summary>
        protected override SupportDeskTicket Send(supportDeskServiceSoapClient Client, SupportDeskTicket Ticket)
        {
            Ticket.Message += Environment.NewLine + Environment.NewLine + GetDiagnostics();
            if (_externalTicketId == null)
                return base.Send(Client, Ticket);
            SupportTicket kept = SupportTicket.GetSupportTicketByExternalId(_externalTicketId);
            if (kept != null)
            {
                Ticket.Subject = kept.Subject;
                Ticket.Message = kept.Message + Environment.NewLine + Environment.NewLine + Ticket.Message;
                Ticket.Type = kept.Type;
                Ticket.Priority = (EnumTicketPriority)kept.Priority;
                Ticket.Phone = kept.Phone;
                Ticket.DateCreated = kept.DateCreated;
            }
            Ticket.ExternalTicketId = _externalTicketId;
            Ticket.Status = EnumTicketStatus.Pending;
            if (!Client.UpdateTicket(Ticket))
                throw new Exception("The support desk has no ticket " + _externalTicketId + ".");
            return Ticket;
        }

        private static string GetDiagnostics()
        {
            var diagnostics = new StringBuilder("Diagnostics:");
            diagnostics.AppendLine();
            diagnostics.AppendLine("Version: " + Application.ProductVersion);
            diagnostics.AppendLine("Operating system: " + Environment.OSVersion + " (" + (Environment.Is64BitOperatingSystem ? "64" : "32") + " bit), runtime " + Environment.Version);
            diagnostics.AppendLine("Installation: " + Program.ApplicationSettings.InstallationId);
            diagnostics.AppendLine("Database: " + new FileInfo(DataHandler.DatabasePath).Length + " bytes, " + BusinessObjects.Device.GetDeviceCount() + " vehicles, " + Trip.GetTripCount() + " trips");
            if (Program.Device != null)
                diagnostics.AppendLine("Open vehicle: " + Program.Device.RegistrationNumber + ", device " + Program.Device.DeviceSerial);
            return diagnostics.ToString();
        }
    }
}
