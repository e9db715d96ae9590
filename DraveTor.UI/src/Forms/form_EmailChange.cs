using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Controls;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Changes the owner's recovery email (typed twice), saves it and registers it online. A
    /// username that was the old email follows the new one.
    /// </summary>
    public partial class form_EmailChange : XtraForm
    {
        private readonly User _user;

        public form_EmailChange(User User)
        {
            InitializeComponent();
            _user = User;
            lblCurrentEmail.Text = User.Email;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string email = txtEmail.Text.Trim();
                if (!DeviceRegisterUser.IsEmail(email) || email != txtConfirmEmail.Text.Trim())
                {
                    lblError.Visible = true;
                    return;
                }

                if (_user.Username == _user.Email)
                {
                    _user.Username = email;
                }
                _user.Email = email;
                _user.Update();
                var device = Program.Device;
                ThreadPool.QueueUserWorkItem(x => AppUtil.RegisterUserOnline(false, _user, device));
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Changing Email...");
            }
        }
    }
}
