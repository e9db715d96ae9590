using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Controls;
using DraveTor.UI.SupportDeskService;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sends a ticket to the support desk and keeps a local record of it (SupportTicket). The
    /// sender's details are set by the caller; a suggestion has no category or priority to choose.
    /// </summary>
    public partial class form_SupportDesk : XtraForm
    {
        private readonly EnumContactType _contactType;

        public form_SupportDesk(EnumContactType ContactType)
        {
            InitializeComponent();
            _contactType = ContactType;
            cboPriority.Properties.Items.AddRange(Enum.GetValues(typeof(EnumTicketPriority)).Cast<object>().ToArray());
            if (ContactType == EnumContactType.Suggestion)
            {
                cboType.Properties.Items.Add("Suggestion");
                cboPriority.SelectedItem = EnumTicketPriority.Low;
                cboType.Enabled = false;
                cboPriority.Enabled = false;
            }
            else
            {
                cboType.Properties.Items.AddRange(Program.SupportDeskConfig.SupportTypes.ToArray<object>());
                cboPriority.SelectedItem = EnumTicketPriority.Medium;
            }
            cboType.SelectedIndex = 0;
        }

        public string FromEmailAddress
        {
            get { return txtEmail.Text; }
            set { txtEmail.Text = value; }
        }

        public string FirstName
        {
            get { return txtFirstName.Text; }
            set { txtFirstName.Text = value; }
        }

        public string LastName
        {
            get { return txtLastName.Text; }
            set { txtLastName.Text = value; }
        }

        public string ContactNumber
        {
            get { return txtContactNumber.Text; }
            set { txtContactNumber.Text = value; }
        }

        /// <summary>
        /// Hands the ticket to the desk and returns it as the desk keeps it.
        /// </summary>
        protected virtual SupportDeskTicket Send(supportDeskServiceSoapClient Client, SupportDeskTicket Ticket)
        {
            return Client.CreateTicket(Ticket);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string message = null;
            if (txtFirstName.Text.Trim().Length == 0)
                message = "Please enter your name.";
            else if (!DeviceRegisterUser.IsEmail(txtEmail.Text.Trim()))
                message = "Please enter a valid email address.";
            else if (txtSubject.Text.Trim().Length == 0 || memMessage.Text.Trim().Length == 0)
                message = "Please enter a subject and a message.";
            if (message != null)
            {
                WinUtil.ShowWarningMessage(this, message, "Support Desk...");
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                var ticket = new SupportDeskTicket
                {
                    InstallationId = Program.ApplicationSettings.InstallationId,
                    DateCreated = DateTime.UtcNow,
                    DateModified = DateTime.UtcNow,
                    Subject = txtSubject.Text.Trim(),
                    Message = memMessage.Text.Trim(),
                    EmailAddress = txtEmail.Text.Trim(),
                    Name = (txtFirstName.Text.Trim() + " " + txtLastName.Text.Trim()).Trim(),
                    Phone = txtContactNumber.Text.Trim(),
                    Type = (string)cboType.SelectedItem,
                    ProductId = Application.ProductName + " " + Application.ProductVersion,
                    Priority = (EnumTicketPriority)cboPriority.SelectedItem
                };
                var client = Program.GetSupportDeskClient();
                // Mono's WCF may hand the reply to this thread's synchronization context, which is
                // waiting here; the call is made on a thread of its own, which has none.
                var sending = ticket;
                ticket = Task.Factory.StartNew(() => Send(client, sending), TaskCreationOptions.LongRunning).GetAwaiter().GetResult();
                client.Close();

                SupportTicket local = SupportTicket.GetSupportTicketByExternalId(ticket.ExternalTicketId) ?? new SupportTicket { ExternalReferenceId = ticket.ExternalTicketId };
                local.Subject = ticket.Subject;
                local.Message = ticket.Message;
                local.EmailAddress = ticket.EmailAddress;
                local.Name = ticket.Name;
                local.Phone = ticket.Phone;
                local.Type = ticket.Type;
                local.ProductId = ticket.ProductId;
                local.Priority = (int)ticket.Priority;
                local.Status = (int)ticket.Status;
                local.Save();

                Cursor = Cursors.Default;
                WinUtil.ShowInformationMessage(this, "Thank you. Your message was received as ticket " + ticket.ExternalTicketId + ".", "Support Desk...");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                WinUtil.ShowErrorMessage(this, ex, "Error Contacting the Support Desk...");
            }
        }
    }
}
