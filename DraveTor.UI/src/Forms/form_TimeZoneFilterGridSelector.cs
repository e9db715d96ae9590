using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;
using TimeZone = DraveTor.Geometrics.TimeZone;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Filterable grid of all time zones, the default picker of TimeZoneSelector. It opens on the
    /// given zone and returns the chosen one as SelectedTimeZone (null when no row is chosen).
    /// </summary>
    public partial class form_TimeZoneFilterGridSelector : XtraForm
    {
        private readonly TimeZone _initialTimeZone;

        public TimeZone SelectedTimeZone { get; private set; }

        public form_TimeZoneFilterGridSelector(string SelectedIanaTimeZoneId)
        {
            InitializeComponent();
            smartGrid1.Columns.Add(new SmartColumn("TIMEZONE", "Time Zone", "IanaTimeZoneExtendedDisplay"));
            smartGrid1.Columns.Add(new SmartColumn("OFFSET", "Offset", "OffsetDisplay") { ColumnWidth = 80 });
            smartGrid1.CreateColumns();
            smartGrid1.DataSource = TimeZone.Instances;
            _initialTimeZone = TimeZone.FindTimeZone(SelectedIanaTimeZoneId);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_initialTimeZone != null)
            {
                smartGrid1.SelectRow(_initialTimeZone);
            }
        }

        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedTimeZone = smartGrid1.GetSelectedRows().FirstOrDefault() as TimeZone;
            DialogResult = DialogResult.OK;
        }
    }
}
