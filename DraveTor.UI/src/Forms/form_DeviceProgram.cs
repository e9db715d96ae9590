using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Device;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Support's console for the stick: each command button sends one GT730New call, with the
    /// user data, password and baud rate typed here, and adds the reply to the log. Calls run off
    /// the screen's thread, so a Close() while one runs (the stick was pulled out) closes the
    /// screen once the call has returned.
    /// </summary>
    public partial class form_DeviceProgram : XtraForm
    {
        private readonly GT730New _stick;
        private bool _closeRequested;
        private string _command;
        private UserData _userData;
        private string _password;
        private int _baudRate;

        public form_DeviceProgram(GT730New Stick)
        {
            InitializeComponent();
            _stick = Stick;
            cboBaudRate.SelectedIndex = cboBaudRate.Properties.Items.Count - 1;

            AddCommand("Firmware Version", () => _stick.GetFirmwareVersion());
            AddCommand("Read User Data", () => _stick.UserDataGet());
            AddCommand("Write User Data", () => _stick.UserDataSet(_userData));
            AddCommand("Clear Registration", () => _stick.UserDataClear(_userData.DeviceSerial, _userData.RegistrationDate));
            AddCommand("Login", () => _stick.Login(_password));
            AddCommand("Logout", () => _stick.Logout());
            AddCommand("Set Password", () => _stick.PasswordSet(_password));
            AddCommand("Clear Password", () => _stick.PasswordClear());
            AddCommand("Log Status", () => _stick.LogConfigureGet());
            AddCommand("Clear Log", () => _stick.LogDataClear());
            AddCommand("AGPS Hours Left", () => _stick.AGPSStatus());
            AddCommand("Set Baud Rate", () => _stick.DeviceBaudRateSet(_baudRate));
            AddCommand("NMEA On", () => _stick.NMEAEnable());
            AddCommand("NMEA Off", () => _stick.NMEADisable());
            AddCommand("Reset", () => _stick.DeviceReset());
            AddCommand("Cold Start", () => _stick.ColdStart());
        }

        private void AddCommand(string Caption, Func<object> Command)
        {
            var button = new SimpleButton { Text = Caption, Size = new Size(130, 23) };
            button.Click += (sender, e) => RunCommand(Caption, Command);
            pnlCommands.Controls.Add(button);
        }

        private void RunCommand(string Caption, Func<object> Command)
        {
            _command = Caption;
            _userData = new UserData { DeviceSerial = txtSerial.Text, RegistrationDate = txtRegistrationDate.Text, RegistrationNumber = txtRegistrationNumber.Text, SpareField = txtSpareField.Text };
            _password = txtPassword.Text;
            _baudRate = Convert.ToInt32(cboBaudRate.SelectedItem);
            pnlCommands.Enabled = false;
            bgwCommand.RunWorkerAsync(Command);
        }

        private void bgwCommand_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ((Func<object>)e.Argument)();
        }

        private void bgwCommand_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pnlCommands.Enabled = true;
            if (e.Error == null && e.Result is UserData userData)
            {
                txtSerial.Text = userData.DeviceSerial;
                txtRegistrationDate.Text = userData.RegistrationDate;
                txtRegistrationNumber.Text = userData.RegistrationNumber;
                txtSpareField.Text = userData.SpareField;
            }
            memLog.Text += _command + ": " + (e.Error != null ? "Error: " + e.Error.Message : e.Result ?? "No reply") + Environment.NewLine;

            if (_closeRequested)
            {
                Close();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (bgwCommand.IsBusy)
            {
                _closeRequested = true;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void btnLoggingOptions_Click(object sender, EventArgs e)
        {
            new form_DeviceLoggingIntervalOptions().ShowDialog(this);
        }
    }
}
