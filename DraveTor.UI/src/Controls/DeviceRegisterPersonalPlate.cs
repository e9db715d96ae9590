using System;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// Shown when the stick is already registered to a vehicle on this computer: the user confirms
    /// that the personal plate has moved to a new vehicle before Next closes the old record.
    /// </summary>
    public partial class DeviceRegisterPersonalPlate : WizardStepControl
    {
        private readonly DraveTor.BusinessObjects.Device _device;

        public DeviceRegisterPersonalPlate(DraveTor.BusinessObjects.Device Device)
        {
            InitializeComponent();
            _device = Device;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                lblVehicle.Text = string.Format("{0}    {1} ({2})", _device.RegistrationNumber, _device.Make, _device.Year);
            }
            base.OnLoad(e);
        }

        private void chkMoved_CheckedChanged(object sender, EventArgs e)
        {
            SetNextButtonEnabled(chkMoved.Checked);
        }
    }
}
