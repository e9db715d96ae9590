using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets the vehicle's reports folder (required) and alternative reports folder (optional);
    /// both must exist, except the reports folder offered, which is made. Saves the settings and
    /// returns OK only then, because the vehicle does not open without them.
    /// </summary>
    public partial class form_UserReportFolders : XtraForm
    {
        private readonly UserSettings _userSettings;
        private readonly string _offered;

        public form_UserReportFolders(BusinessObjects.Device Device, UserSettings UserSettings)
        {
            InitializeComponent();
            _userSettings = UserSettings;
            Text = "Report Folders - " + Device.RegistrationNumber;
            btnReportsFolder.Text = _offered = UserSettings.ReportsFolder;
            btnAlternativeReportsFolder.Text = UserSettings.AlternativeReportsFolder;
        }

        private void btnFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var folderEdit = (ButtonEdit)sender;
            using (var dialog = new FolderBrowserDialog { SelectedPath = folderEdit.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    folderEdit.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string reportsFolder = (btnReportsFolder.Text ?? "").Trim();
            string alternativeReportsFolder = (btnAlternativeReportsFolder.Text ?? "").Trim();
            if (reportsFolder.Length > 0 && reportsFolder == (_offered ?? "").Trim())
                try { Directory.CreateDirectory(reportsFolder); } catch { }
            if (reportsFolder.Length == 0 || !Directory.Exists(reportsFolder))
            {
                WinUtil.ShowErrorMessage(this, "The reports folder '" + reportsFolder + "' does not exist. Please select an existing folder.", "Invalid Reports Folder...");
                return;
            }
            if (alternativeReportsFolder.Length > 0 && !Directory.Exists(alternativeReportsFolder))
            {
                WinUtil.ShowErrorMessage(this, "The alternative reports folder '" + alternativeReportsFolder + "' does not exist. Please select an existing folder or leave it blank.", "Invalid Reports Folder...");
                return;
            }

            try
            {
                _userSettings.ReportsFolder = reportsFolder;
                _userSettings.AlternativeReportsFolder = alternativeReportsFolder;
                _userSettings.Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Report Folder Configuration...");
            }
        }
    }
}
