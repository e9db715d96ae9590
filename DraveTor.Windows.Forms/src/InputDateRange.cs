using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DraveTor.Windows.Forms
{
    /// <summary>
    /// Modal prompt for a range of days in the given time zone.
    /// </summary>
    public partial class InputDateRange : XtraForm
    {
        public InputDateRange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the first day's midnight and the last day's 23:59:59, or an empty array when the
        /// user cancels. A null Prompt or Caption keeps the form's own text.
        /// </summary>
        public static DateTime[] Show(string Prompt, string Caption, DateTime StartDate, DateTime EndDate, string TimeZoneDisplay)
        {
            using (var form = new InputDateRange())
            {
                form.lblPrompt.Text = Prompt ?? form.lblPrompt.Text;
                form.Text = Caption ?? form.Text;
                form.lblTimeZone.Text = TimeZoneDisplay;
                form.dteStart.DateTime = StartDate;
                form.dteEnd.DateTime = EndDate;
                form.SetScreen();

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return new DateTime[0];
                }

                return new[] { form.dteStart.DateTime.Date, form.dteEnd.DateTime.Date.AddDays(1).AddSeconds(-1) };
            }
        }

        private void SetScreen()
        {
            btnOK.Enabled = dteStart.EditValue != null && dteEnd.EditValue != null && dteEnd.DateTime >= dteStart.DateTime;
        }

        private void dteDate_EditValueChanged(object sender, EventArgs e)
        {
            SetScreen();
        }
    }
}
