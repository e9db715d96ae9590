using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Chooses litres or gallons for the user's fuel quantities, saves and applies it.
    /// </summary>
    public partial class form_QuantityUnitPreference : XtraForm
    {
        public form_QuantityUnitPreference()
        {
            InitializeComponent();
            cboQuantityUnit.SelectedIndex = Program.UserSettings.UseGallons ? 1 : 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.UserSettings.UseGallons = cboQuantityUnit.SelectedIndex == 1;
                Program.UserSettings.Save();
                Program.InitialiseGeometry();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Quantity Preference Error...");
            }
        }
    }
}
