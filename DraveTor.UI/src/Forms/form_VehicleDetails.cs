using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// Edits the vehicle's details on the given device object; with OK the caller saves it. The
    /// opening odometer is stored in kilometres and shown in the distance unit.
    /// </summary>
    public partial class form_VehicleDetails : XtraForm
    {
        private readonly Device _device;

        public form_VehicleDetails(Device Device)
        {
            InitializeComponent();
            _device = Device;
            txtRegistration.Text = Device.RegistrationNumber;
            txtMake.Text = Device.Make;
            txtYear.Text = Device.Year;
            lblOdometerStart.Text = string.Format("Opening odometer ({0}):", Geometry.DistanceSymbol);
            spnOdometerStart.Value = (decimal)Geometry.KilometersToDistance(Device.OdometerStart);
            lblPurchaseValue.Text = string.Format("Purchase value ({0}):", Geometry.CurrencySymbol);
            spnPurchaseValue.Value = Device.PurchaseValue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtRegistration.Text.Trim().Length == 0 || txtMake.Text.Trim().Length == 0)
            {
                WinUtil.ShowErrorMessage(this, "Please provide the registration number and the make of the vehicle.", "Vehicle Details Validation Error...");
                return;
            }

            _device.RegistrationNumber = txtRegistration.Text;
            _device.Make = txtMake.Text.Trim();
            _device.Year = txtYear.Text.Trim();
            _device.OdometerStart = (float)Geometry.DistanceToKilometers((double)spnOdometerStart.Value);
            _device.PurchaseValue = (int)spnPurchaseValue.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
