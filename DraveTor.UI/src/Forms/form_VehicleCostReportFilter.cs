using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Asks for the period, the format and whether attachments are printed for the vehicle cost
    /// report. The caller runs the report after OK.
    /// </summary>
    public partial class form_VehicleCostReportFilter : XtraForm
    {
        public form_VehicleCostReportFilter()
        {
            InitializeComponent();
            cboExportType.Properties.Items.AddRange(new object[] { EnumReportExportTypes.Pdf, EnumReportExportTypes.Xls, EnumReportExportTypes.Csv });
            cboExportType.SelectedIndex = 0;
            dtFrom.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtTo.DateTime = DateTime.Today;
        }

        public DateTime SelectedDateFrom { get; private set; }

        /// <summary>
        /// The end of the chosen day, so that its expenses are included.
        /// </summary>
        public DateTime SelectedDateTo { get; private set; }

        public bool ShowAttachments { get; private set; }

        public EnumReportExportTypes SelectedExportType { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dtFrom.EditValue == null || dtTo.EditValue == null || dtFrom.DateTime.Date > dtTo.DateTime.Date)
            {
                WinUtil.ShowErrorMessage(this, "Please select a start date on or before the end date.", "Invalid Report Period...");
                return;
            }

            SelectedDateFrom = dtFrom.DateTime.Date;
            SelectedDateTo = dtTo.DateTime.Date.AddDays(1).AddSeconds(-1);
            ShowAttachments = chkShowAttachments.Checked;
            SelectedExportType = (EnumReportExportTypes)cboExportType.SelectedItem;
            DialogResult = DialogResult.OK;
        }
    }
}
