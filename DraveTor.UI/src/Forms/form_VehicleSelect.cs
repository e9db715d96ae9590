using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// Shows the vehicles as tiles (VehicleSelector); clicking one returns it as SelectedDevice
    /// with OK. Without IncludeClosed a closed vehicle cannot be chosen.
    /// </summary>
    public partial class form_VehicleSelect : XtraForm
    {
        private readonly bool _includeClosed;

        public Device SelectedDevice { get; private set; }

        public form_VehicleSelect(bool IncludeClosed, bool IsReplacement)
        {
            InitializeComponent();
            _includeClosed = IncludeClosed;
            if (IsReplacement)
            {
                Text = "Select the vehicle this device replaces...";
            }
        }

        /// <summary>
        /// Decides whether the clicked vehicle closes the dialog with OK; derived forms act on it
        /// here.
        /// </summary>
        protected virtual bool AcceptVehicle(Device Device)
        {
            if (Device.Closed && !_includeClosed)
            {
                WinUtil.ShowInformationMessage(this, "This vehicle is closed and cannot be selected.", "Vehicle Closed...");
                return false;
            }
            return true;
        }

        private void vehicleSelector1_VehicleSelected(object Sender, VehicleSelectedEventArgs e)
        {
            try
            {
                if (AcceptVehicle(e.SelectedDevice))
                {
                    SelectedDevice = e.SelectedDevice;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, Text);
            }
        }
    }
}
