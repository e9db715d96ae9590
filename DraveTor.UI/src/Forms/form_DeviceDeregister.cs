using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Device;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Takes the stick off the open vehicle in the DeregisterStep order: explain, ask the
    /// password (checked against the vehicle and the stick), confirm, then blank the registration
    /// number on the stick and close the vehicle. Returns OK once done.
    /// </summary>
    public partial class form_DeviceDeregister : XtraForm
    {
        private DeregisterStep _step;

        public form_DeviceDeregister()
        {
            InitializeComponent();
            ShowStep(DeregisterStep.Start);
        }

        private void ShowStep(DeregisterStep Step)
        {
            _step = Step;
            txtPassword.Visible = Step == DeregisterStep.Security;
            chkConfirm.Visible = Step == DeregisterStep.Confirm;
            btnNext.Enabled = Step == DeregisterStep.Start || Step == DeregisterStep.Security;
            btnNext.Text = Step == DeregisterStep.Confirm ? "&Deregister" : "&Next";
            switch (Step)
            {
                case DeregisterStep.Start:
                    lblMessage.Text = "Deregistering removes this device from the vehicle '" + Program.Device.RegistrationNumber + "' and closes the vehicle." + Environment.NewLine +
                                      "The vehicle's trips stay in the logbook, and the device can then be registered to another vehicle.";
                    break;
                case DeregisterStep.Security:
                    lblMessage.Text = "Please enter the device password:";
                    txtPassword.Focus();
                    break;
                case DeregisterStep.Confirm:
                    lblMessage.Text = "Please confirm that the device must be deregistered from '" + Program.Device.RegistrationNumber + "'.";
                    break;
                case DeregisterStep.Process:
                    lblMessage.Text = "Deregistering the device...";
                    btnCancel.Enabled = false;
                    break;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                switch (_step)
                {
                    case DeregisterStep.Start:
                        ShowStep(DeregisterStep.Security);
                        break;
                    case DeregisterStep.Security:
                        if (txtPassword.Text == Program.Device.Password && Program.Stick.Login(txtPassword.Text))
                        {
                            ShowStep(DeregisterStep.Confirm);
                        }
                        else
                        {
                            WinUtil.ShowErrorMessage(this, "Incorrect password.", "Device Deregistration...");
                        }
                        break;
                    case DeregisterStep.Confirm:
                        ShowStep(DeregisterStep.Process);
                        Deregister();
                        break;
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Deregistering Device...");
                DialogResult = DialogResult.Abort;
            }
        }

        private void chkConfirm_CheckedChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = chkConfirm.Checked;
        }

        /// <summary>
        /// The stick keeps its serial and registration date; only the registration number is
        /// blanked, which marks it as free to register again.
        /// </summary>
        private void Deregister()
        {
            UserData userData = Program.Stick.UserDataGet();
            if (!Program.Stick.CommandSuccess || !Program.Stick.UserDataClear(userData.DeviceSerial, userData.RegistrationDate))
            {
                throw new Exception("The registration could not be removed from the device.");
            }

            Program.Device.Closed = true;
            Program.Device.Update();
            Program.UserData = null;
            DialogResult = DialogResult.OK;
        }
    }
}
