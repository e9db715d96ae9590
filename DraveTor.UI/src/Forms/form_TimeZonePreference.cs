using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Sets the time zone trips are shown in. It is stored on the user settings and on the open
    /// vehicle, because the vehicle's zone wins when the geometry is set up. No zone means this
    /// computer's zone.
    /// </summary>
    public partial class form_TimeZonePreference : XtraForm
    {
        public form_TimeZonePreference()
        {
            InitializeComponent();
            tzsTimeZone.SelectedTimeZone = Geometry.TimeZone;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string timeZoneId = tzsTimeZone.SelectedTimeZone?.IanaTimeZone ?? Geometry.GetDefaultTimeZoneId();
                Program.UserSettings.TimeZoneId = timeZoneId;
                Program.UserSettings.Save();
                Program.Device.TimeZoneId = timeZoneId;
                Program.Device.Update();
                Program.InitialiseGeometry();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Time Zone Preference Error...");
            }
        }
    }
}
