using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Device;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Shows the stick's logging thresholds of time, distance and speed between two logged
    /// points, and writes them back on OK. Default restores the values set at registration.
    /// </summary>
    public partial class form_DeviceLoggingIntervalOptions : XtraForm
    {
        private skytraq_config _config;

        public form_DeviceLoggingIntervalOptions()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _config = Program.Stick.LogConfigureGet();
            if (_config == null)
            {
                WinUtil.ShowErrorMessage(this, "The logging options could not be read from the device.", "Device Error...");
                DialogResult = DialogResult.Cancel;
                return;
            }

            spnMinTime.Value = _config.min_time;
            spnMaxTime.Value = _config.max_time;
            spnMinDistance.Value = _config.min_distance;
            spnMaxDistance.Value = _config.max_distance;
            spnMinSpeed.Value = _config.min_speed;
            spnMaxSpeed.Value = _config.max_speed;
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            foreach (DevExpress.XtraEditors.SpinEdit spin in new[] { spnMinTime, spnMaxTime, spnMinDistance, spnMaxDistance, spnMinSpeed, spnMaxSpeed })
            {
                spin.Value = 3;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.Stick.LogConfigureSet((int)spnMaxTime.Value, (int)spnMinTime.Value, (int)spnMaxDistance.Value, (int)spnMinDistance.Value,
                                                  (int)spnMaxSpeed.Value, (int)spnMinSpeed.Value, true, _config.log_wr_ptr))
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    WinUtil.ShowErrorMessage(this, "The device did not accept the logging options.", "Device Error...");
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Device Error...");
            }
        }
    }
}
