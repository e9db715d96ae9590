using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Device;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Downloads the satellite aiding (AGPS) data and loads it onto the stick. Returns OK when the
    /// stick took it, Cancel when the user did not start or the download failed (the error is
    /// shown here), and Abort when the stick is missing or refused the data.
    /// </summary>
    public partial class form_AgpsDownload : XtraForm
    {
        /// <summary>
        /// The ephemeris file is taken from the update server, which serves the program's other
        /// downloaded files. The tree names no other source.
        /// </summary>
        private static string EphemerisUrl => Program.UpdateUrl + "Eph.dat";

        public form_AgpsDownload()
        {
            InitializeComponent();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (Program.Stick == null || !Program.Stick.IsPresent)
            {
                DialogResult = DialogResult.Abort;
                return;
            }

            btnUpdate.Enabled = false;
            btnCancel.Enabled = false;
            Program.Stick.AGPSDownloaded += Stick_AGPSDownloaded;
            Program.Stick.AGPSBytesUploaded += Stick_AGPSBytesUploaded;
            bgwAgps.RunWorkerAsync();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The upload to the stick cannot be stopped part way.
            e.Cancel = bgwAgps.IsBusy;
            base.OnFormClosing(e);
        }

        private void bgwAgps_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = Program.Stick.AGPSUpdate(EphemerisUrl, Program.ApplicationDataFolder);
        }

        private void Stick_AGPSDownloaded(object sender, AGPSDownloadEventArgs e)
        {
            bgwAgps.ReportProgress(e.ProcessedBytes * 100 / Math.Max(1, e.TotalBytes), "Downloading Satellite Data...");
        }

        private void Stick_AGPSBytesUploaded(object sender, AGPSBytesUploadEventArgs e)
        {
            bgwAgps.ReportProgress(e.ProcessedBytes * 100 / Math.Max(1, e.TotalBytes), "Loading Satellite Data onto the Device...");
        }

        private void bgwAgps_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            prgProgress.EditValue = e.ProgressPercentage;
            lblProgress.Text = (string)e.UserState;
        }

        private void bgwAgps_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Program.Stick.AGPSDownloaded -= Stick_AGPSDownloaded;
            Program.Stick.AGPSBytesUploaded -= Stick_AGPSBytesUploaded;

            if (e.Error != null)
            {
                WinUtil.ShowErrorMessage(this, e.Error, "Error Downloading Satellite Data...");
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = (bool)e.Result ? DialogResult.OK : DialogResult.Abort;
            }
        }
    }
}
