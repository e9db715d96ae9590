using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Lists the database backups in the backup folder, newest first, and returns the chosen one
    /// as SelectedItem; the caller restores it.
    /// </summary>
    public partial class form_Restore : XtraForm
    {
        private const string BACKUP_PREFIX = "LittleBackup_";

        public DatabaseBackup SelectedItem { get; private set; }

        public form_Restore()
        {
            InitializeComponent();
            smartGrid1.Columns.Add(new SmartColumn("DATE", "Backup Date", "BackupDate", EnumDateTimeFormat.Date | EnumDateTimeFormat.Seconds));
            smartGrid1.Columns.Add(new SmartColumn("FILE", "File", "Filename"));
            smartGrid1.CreateColumns();
            smartGrid1.DataSource = Directory.GetFiles(Program.ApplicationSettings.BackupLocation, BACKUP_PREFIX + "*.lbk")
                .Select(file => new DatabaseBackup { Filename = file, BackupDate = GetBackupDate(file) })
                .OrderByDescending(item => item.BackupDate)
                .ToList();
        }

        /// <summary>
        /// AppUtil.BackupDatabase puts the backup time in the name (LittleBackup_yyyyMMdd_HHmmss.lbk),
        /// because a copied file keeps the database's own file times. Other names fall back to the
        /// file time.
        /// </summary>
        private static DateTime GetBackupDate(string Filename)
        {
            string stamp = Path.GetFileNameWithoutExtension(Filename).Substring(BACKUP_PREFIX.Length);
            return DateTime.TryParseExact(stamp, "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)
                ? date : File.GetLastWriteTime(Filename);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            object newest = smartGrid1.GetRows().FirstOrDefault();
            if (newest != null)
            {
                smartGrid1.SelectRow(newest);
            }
        }

        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedItem = smartGrid1.GetSelectedRows().FirstOrDefault() as DatabaseBackup;
            if (SelectedItem == null)
            {
                WinUtil.ShowInformationMessage(this, "Please select the backup to restore.", "Database Restore...");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
