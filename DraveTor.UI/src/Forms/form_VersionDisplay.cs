using System.Collections.Generic;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Read-only list of the downloaded file versions (and dismissed notices) held in VersionControl.
    /// </summary>
    public partial class form_VersionDisplay : XtraForm
    {
        public form_VersionDisplay(List<VersionControl> Versions)
        {
            InitializeComponent();
            smartGrid1.Columns.Add(new SmartColumn("KEY", "Key", "VersionKey"));
            smartGrid1.Columns.Add(new SmartColumn("VERSION", "Version", "Version"));
            smartGrid1.Columns.Add(new SmartColumn("DOWNLOADED", "Downloaded", "DateTimeDownloaded", EnumDateTimeFormat.Date | EnumDateTimeFormat.Minutes));
            smartGrid1.Columns.Add(new SmartColumn("LENGTH", "File Length", "FileLength") { IsNumeric = true });
            smartGrid1.Columns.Add(new SmartColumn("DELETED", "Deleted", "IsDeleted"));
            smartGrid1.CreateColumns();
            smartGrid1.DataSource = Versions;
        }
    }
}
