using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Shows the installation id, install date, Windows user and version, which support asks for,
    /// and copies them to the clipboard.
    /// </summary>
    public partial class form_InstallationDetails : XtraForm
    {
        public form_InstallationDetails()
        {
            InitializeComponent();
            txtInstallationId.Text = Program.ApplicationSettings.InstallationId.ToString();
            txtInstallDate.Text = Program.ApplicationSettings.InstallDate.ToLocalTime().ToString(Constants.REPORT_DATETIME_FORMAT);
            txtUserIdentity.Text = Program.UserIdentity;
            txtVersion.Text = Application.ProductVersion;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText("Installation Id: " + txtInstallationId.Text + Environment.NewLine +
                "Install Date: " + txtInstallDate.Text + Environment.NewLine +
                "User: " + txtUserIdentity.Text + Environment.NewLine +
                "Version: " + txtVersion.Text);
        }
    }
}
