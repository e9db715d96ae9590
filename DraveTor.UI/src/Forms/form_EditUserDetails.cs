using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Asks for the owner of a version 1 vehicle that has no vehicle here yet, with the owner step
    /// of the registration wizard. OK stores the owner, and for a new owner settings that start the
    /// financial year in the vehicle's tax year month, so that the caller can add the vehicle.
    /// </summary>
    public partial class form_EditUserDetails : XtraForm
    {
        private readonly int _taxYearStart;

        public form_EditUserDetails(string Email, string Registration, string Make, int VehicleUid, string Serial, int TaxYearStart)
        {
            InitializeComponent();
            _taxYearStart = TaxYearStart;
            lblVehicle.Text = string.Format("Please enter the owner's details for {0} ({1}), device {2}.", Registration, Make, Serial);
            userDetails.EditUser = new User { Email = Email };
        }

        public User User { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!userDetails.Validate())
                return;

            try
            {
                User user = userDetails.EditUser;
                if (user.UserId == 0)
                    user.Insert();
                else
                    user.Update();

                UserSettings settings = UserSettings.GetSettings(user.UserId);
                if (settings.SettingId == 0)
                {
                    settings.YearStartMonth = _taxYearStart;
                    settings.TimeZoneId = Geometry.GetDefaultTimeZoneId();
                    settings.CurrencySymbol = Geometry.GetDefaultCurrencySymbol();
                    settings.CurrencyIsoSymbol = Geometry.GetDefaultCurrencyIsoSymbol();
                    settings.Save();
                }

                User = user;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving User Details...");
            }
        }
    }
}
