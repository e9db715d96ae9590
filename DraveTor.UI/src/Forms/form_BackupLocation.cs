using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Picks the automatic backup folder. OK is accepted for a folder that exists, or for the
    /// folder offered, which is made; the caller stores BackupLocation and saves the settings.
    /// </summary>
    public partial class form_BackupLocation : XtraForm
    {
        public string BackupLocation { get; private set; }

        private readonly string _offered;

        public form_BackupLocation(string BackupLocation)
        {
            InitializeComponent();
            btnBackupLocation.Text = _offered = BackupLocation;
        }

        private void btnBackupLocation_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = btnBackupLocation.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    btnBackupLocation.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string folder = (btnBackupLocation.Text ?? "").Trim();
            if (folder.Length > 0 && folder == (_offered ?? "").Trim())
                try { Directory.CreateDirectory(folder); } catch { }
            if (folder.Length == 0 || !Directory.Exists(folder))
            {
                WinUtil.ShowErrorMessage(this, "The backup folder '" + folder + "' does not exist. Please select an existing folder.", "Invalid Backup Location...");
                return;
            }
            BackupLocation = folder;
            DialogResult = DialogResult.OK;
        }
    }
}
