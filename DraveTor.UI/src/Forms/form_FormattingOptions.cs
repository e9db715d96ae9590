using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets how many decimals mileage costs are shown with, and saves it.
    /// </summary>
    public partial class form_FormattingOptions : XtraForm
    {
        public form_FormattingOptions()
        {
            InitializeComponent();
            spnMileageCostDecimalDigits.Value = Program.UserSettings.MileageCostDecimalDigits;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.UserSettings.MileageCostDecimalDigits = (int)spnMileageCostDecimalDigits.Value;
                Program.UserSettings.Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Formatting Options Error...");
            }
        }
    }
}
