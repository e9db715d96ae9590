using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets the stop interval in minutes: a stop longer than this splits a trip. It is saved on
    /// the user settings.
    /// </summary>
    public partial class form_StopInterval : XtraForm
    {
        public form_StopInterval()
        {
            InitializeComponent();
            spnStopInterval.Value = Program.UserSettings.StopInterval;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.UserSettings.StopInterval = (int)spnStopInterval.Value;
                Program.UserSettings.Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Stop Interval...");
            }
        }
    }
}
