using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Prompt for a due reminder: the user marks it completed, postpones it or dismisses it.
    /// Closing the window any other way counts as Postpone, so the reminder comes up again.
    /// </summary>
    public partial class form_ReminderAction : XtraForm
    {
        private EnumReminderAction _action = EnumReminderAction.Postpone;

        private form_ReminderAction(string Text, string Caption)
        {
            InitializeComponent();
            lblMessage.Text = Text;
            this.Text = Caption;
        }

        public static EnumReminderAction Show(string Text, string Caption)
        {
            using (var form = new form_ReminderAction(Text, Caption))
            {
                form.ShowDialog();
                return form._action;
            }
        }

        private void btnCompleted_Click(object sender, EventArgs e)
        {
            _action = EnumReminderAction.Completed;
            Close();
        }

        private void btnDismiss_Click(object sender, EventArgs e)
        {
            _action = EnumReminderAction.Dismiss;
            Close();
        }
    }
}
