using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Edits the proxy server settings that Proxy.GetProxy reads, with the user name and password
    /// stored encrypted, saves them and puts the proxy into use.
    /// </summary>
    public partial class form_ProxySettings : XtraForm
    {
        public form_ProxySettings()
        {
            InitializeComponent();
            var settings = Program.ApplicationSettings;
            chkUseProxy.Checked = settings.Proxy_Use;
            chkUseDefaultCredentials.Checked = settings.Proxy_UseDefaultCredentials;
            txtServer.Text = settings.Proxy_Server;
            spnPort.Value = settings.Proxy_Port;
            txtUser.Text = string.IsNullOrEmpty(settings.Proxy_User) ? "" : Cipher.Decrypt(settings.Proxy_User);
            txtPassword.Text = string.IsNullOrEmpty(settings.Proxy_Pass) ? "" : Cipher.Decrypt(settings.Proxy_Pass);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                var settings = Program.ApplicationSettings;
                settings.Proxy_Use = chkUseProxy.Checked;
                settings.Proxy_UseDefaultCredentials = chkUseDefaultCredentials.Checked;
                settings.Proxy_Server = txtServer.Text.Trim();
                settings.Proxy_Port = (int)spnPort.Value;
                settings.Proxy_User = Cipher.Encrypt(txtUser.Text.Trim());
                settings.Proxy_Pass = Cipher.Encrypt(txtPassword.Text);
                settings.Save();
                Program.ResetProxy();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Proxy Settings Error...");
            }
        }
    }
}
