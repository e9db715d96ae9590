using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets the open vehicle's distance unit, saves it and applies it to the geometry.
    /// </summary>
    public partial class form_DistanceUnitPreference : XtraForm
    {
        public form_DistanceUnitPreference()
        {
            InitializeComponent();
            // The items are listed in EnumDistanceUnit order, starting at Kilometers (1).
            cboDistanceUnit.SelectedIndex = (int)Geometry.DistanceUnit - 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.Device.DistanceUnit = cboDistanceUnit.SelectedIndex + 1;
                Program.Device.Update();
                Program.InitialiseGeometry();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Distance Preference Error...");
            }
        }
    }
}
