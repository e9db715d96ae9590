using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets the month the financial (report) year starts in, and saves it on the user settings.
    /// </summary>
    public partial class form_ReportPeriod : XtraForm
    {
        public form_ReportPeriod()
        {
            InitializeComponent();
            cboYearStartMonth.Properties.Items.AddRange(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames.Take(12).ToArray<object>());
            cboYearStartMonth.SelectedIndex = Program.UserSettings.YearStartMonth - 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.UserSettings.YearStartMonth = cboYearStartMonth.SelectedIndex + 1;
                Program.UserSettings.Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Report Period...");
            }
        }
    }
}
