using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.Windows.Forms
{
    /// <summary>
    /// Modal message with an icon and a details box (debug information) that opens on request.
    /// </summary>
    public partial class form_ErrorMessage : XtraForm
    {
        private bool _detailsShown;

        public form_ErrorMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the message modally over Owner.
        /// </summary>
        public DialogResult Show(string Message, string Title, MessageBoxIcon Icon, string DebugInformation)
        {
            Text = Title;
            lblMessage.Text = Message;
            picIcon.Image = GetIconImage(Icon);
            memDetails.Text = DebugInformation;
            btnDetails.Visible = !string.IsNullOrEmpty(DebugInformation);

            return ShowDialog(Owner);
        }

        private static Image GetIconImage(MessageBoxIcon Icon)
        {
            switch (Icon)
            {
                case MessageBoxIcon.Error:
                    return Properties.Resources.error;
                case MessageBoxIcon.Warning:
                    return Properties.Resources.warning;
                case MessageBoxIcon.Question:
                    return Properties.Resources.question;
                case MessageBoxIcon.Information:
                    return Properties.Resources.information;
                default:
                    return null;
            }
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            // The form grows by the height of the details box when it opens and shrinks back when
            // it closes.
            _detailsShown = !_detailsShown;
            memDetails.Visible = _detailsShown;
            btnDetails.Image = _detailsShown ? Properties.Resources.down : Properties.Resources.right;
            Height += (_detailsShown ? 1 : -1) * (memDetails.Height + 12);
        }
    }
}
