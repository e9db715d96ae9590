using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Changes the owner's security questions and answers with the registration wizard's step,
    /// and saves them.
    /// </summary>
    public partial class form_SecurityQuestionChange : XtraForm
    {
        private readonly User _user;

        public form_SecurityQuestionChange(User User)
        {
            InitializeComponent();
            _user = User;
            ctlSecurity.EditUser = User;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctlSecurity.Validate())
                {
                    _user.Update();
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Changing Security Question...");
            }
        }
    }
}
