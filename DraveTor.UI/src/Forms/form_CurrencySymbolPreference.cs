using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets the user's currency symbol and ISO code, saves and applies them. A blank value goes
    /// back to the currency of this computer.
    /// </summary>
    public partial class form_CurrencySymbolPreference : XtraForm
    {
        public form_CurrencySymbolPreference()
        {
            InitializeComponent();
            txtCurrencySymbol.Text = Geometry.CurrencySymbol;
            txtCurrencyIsoSymbol.Text = Geometry.CurrencyIsoSymbol;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.UserSettings.CurrencySymbol = txtCurrencySymbol.Text.Trim().Length > 0 ? txtCurrencySymbol.Text.Trim() : Geometry.GetDefaultCurrencySymbol();
                Program.UserSettings.CurrencyIsoSymbol = txtCurrencyIsoSymbol.Text.Trim().Length > 0 ? txtCurrencyIsoSymbol.Text.Trim() : Geometry.GetDefaultCurrencyIsoSymbol();
                Program.UserSettings.Save();
                Program.InitialiseGeometry();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Currency Preference Error...");
            }
        }
    }
}
