/*
 * Shows a device's registration number, registration date, serial number, a date worked out from
 * that serial, and its firmware version, and lets the user reset the device. The caller passes in
 * the device, which OnLoad reads through RefreshData. Writing the serial into its text box fires a
 * TextChanged handler that turns the serial into a date. The reset handler asks first, then runs a
 * fixed chain of device calls. Each failed step adds a line to one message, and the fields are
 * read again at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraveTor.Device;
using DraveTor.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Text;
using System.Globalization;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// A tool-window dialog whose only state beyond its controls is the device and the password
    /// used to log in during a reset.
    /// </summary>
    public class form_DeviceClear : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The device is passed in by the caller; this form never disposes it.
        /// </summary>
        private GT730New _stick;
        /// <summary>
        /// Set to an empty string only when the user data write succeeds during a reset. Otherwise
        /// the login after ColdStart passes whatever it held before, which is null on a first
        /// reset.
        /// </summary>
        private string _devicePassword;

        private IContainer components;
        private Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.TextEdit txtDeviceRegistrationNumber;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtDeviceRegistrationDate;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtDeviceSerialNumber;
        private DevExpress.XtraEditors.TextEdit txtDeviceSerialNumberDate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtFirmwareNumber;
        private DevExpress.XtraEditors.SimpleButton btnFactoryReset;

        /// <summary>
        /// The device is only stored here, and nothing is read from it until OnLoad.
        /// </summary>
        public form_DeviceClear(GT730New Stick)
        {
            _stick = Stick;
            InitializeComponent();
        }

        #region Form Load

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so any Load event handlers run before the first device read.
            RefreshData();
        }

        #endregion Form Load

        #region Data

        /// <summary>
        /// Errors are shown in a dialog and not rethrown, so a field whose read fails keeps its
        /// previous text.
        /// </summary>
        private void RefreshData()
        {
            // The user data and firmware reads are tried apart, so one failing still lets the
            // other fill its field.
            try
            {
                var tempUserData = _stick.UserDataGet();
                // This assignment raises txtDeviceSerialNumber_TextChanged, which fills the serial
                // date field from the new text.
                txtDeviceSerialNumber.Text = tempUserData.DeviceSerial;
                txtDeviceRegistrationDate.Text = tempUserData.RegistrationDate;
                txtDeviceRegistrationNumber.Text = tempUserData.RegistrationNumber;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, "There was an error getting user information from the device.", ex, "Device Error...");
            }

            try
            {
                txtFirmwareNumber.Text = _stick.GetFirmwareVersion();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, "There was an error getting the firmware version from the device.", ex, "Device Error...");
            }

        } 
        #endregion Data

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel and is the form's CancelButton, so
            // pressing Escape closes the form the same way.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Also wired to txtFirmwareNumber.TextChanged, but it always reads txtDeviceSerialNumber,
        /// so a firmware change just recomputes the same date.
        /// </summary>
        private void txtDeviceSerialNumber_TextChanged(object sender, EventArgs e)
        {
            //convert the serial number to a date...
            DateTime? tempDate = null;
            try
            {
                double serialNumberValue = 0;
                // Before parsing, "43831,5" and "43831.5" both become "43831.5".
                var tempSerialNumber = txtDeviceSerialNumber.Text.Trim().Replace(",", ".");
                if (tempSerialNumber.Length > 0)
                {
                    // Commas were first turned into dots, so any separator becomes the current
                    // culture's decimal separator before double.Parse, which reads that culture.
                    // Parse or FromOADate failures are swallowed and leave the date blank.
                    tempSerialNumber = tempSerialNumber.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    // Text such as letters throws here, which the empty catch below turns into a
                    // blank date.
                    serialNumberValue = double.Parse(tempSerialNumber);
                    // The serial is read as an OLE Automation date, days since 30 Dec 1899 with
                    // the fraction as time of day, so 2.5 gives 1 Jan 1900 12:00.
                    tempDate = DateTime.FromOADate(serialNumberValue);
                }
            }
            catch
            { }
            // The date stays null when the trimmed serial is empty or cannot be converted.
            if (tempDate != null)
            {
                // Day and month names come from the current culture, so 2.5 shows as "Mon, 01 Jan
                // 1900" under English names.
                txtDeviceSerialNumberDate.Text = tempDate.Value.ToString("ddd, dd MMM yyyy");
            }
            else
            {
                // Both the value and the text are cleared, so no earlier date is left showing.
                txtDeviceSerialNumberDate.EditValue = null;
                txtDeviceSerialNumberDate.Text = "";
            }
        }

        /// <summary>
        /// A full reset in a fixed order: write user data, clear the password, log in, clear the
        /// log, cold start, and log in again.
        /// </summary>
        private void btnFactoryReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer other than Yes skips straight to the finally block, which still reads
                // the device again.
                if (WinUtil.ShowQuestionMessage(this, "Please confirm that you would like to reset this device?", "Confirm Device Reset...") == DialogResult.Yes)
                {
                    //try and clear things down
                    StringBuilder tempMessage = new StringBuilder();
                    //register.
                    var tempUserData = _stick.UserDataGet();
                    // Only the registration number is blanked; the other user data fields are
                    // written back as read.
                    tempUserData.RegistrationNumber = "";
                    // UserDataSet reports failure by returning false, and this result is reused by
                    // the password check below.
                    var tempBool = _stick.UserDataSet(tempUserData);
                    if (!tempBool)
                    {
                        tempMessage.AppendLine("The user data was not successfully set.");
                    }

                    //clear the password
                    _stick.PasswordClear();
                    // This tests the UserDataSet result again; PasswordClear returns nothing, so
                    // the password message and the login attempt both follow whether the user data
                    // was written.
                    if (!tempBool)
                    {
                        tempMessage.AppendLine("The password was not able to be set.");
                    }
                    else
                    {
                        // The device should accept an empty password once it is cleared; the field
                        // keeps it for the login after ColdStart.
                        _devicePassword = "";
                        if (!_stick.Login(_devicePassword))
                        {
                            tempMessage.AppendLine("The password was cleared, however it failed to log in.");
                        }
                    }

                    //clear the log data from the device...
                    if (!_stick.LogDataClear())
                    {
                        // This result is checked on its own, whatever the earlier steps returned.
                        tempMessage.AppendLine("The clearing of the device was unsuccessful.");
                    }

                    //perform a reset as well
                    _stick.ColdStart();

                    // Logs in again after the restart; this result is not checked, so it adds no
                    // message.
                    _stick.Login(_devicePassword);

                    // Each failed step only appends a line, so every step still runs; any text at
                    // the end is raised as one exception and shown by the catch.
                    if (tempMessage.Length == 0)
                    {
                        WinUtil.ShowInformationMessage(this, "The device log was successfully factory reset.", "Device Successfully Factory Reset...");
                    }
                    else
                    {
                        // Thrown so the failure goes through the same error dialog as a device
                        // exception.
                        throw new Exception(tempMessage.ToString());

                    }
                }
            }
            catch (Exception ex)
            {
                // A device exception thrown partway stops the chain, so later steps such as
                // ColdStart do not run in that case.
                WinUtil.ShowErrorMessage(this, ex, "Device Reset Error...");
            }
            finally
            {
                // Runs on cancel, success or failure, so the fields show what the device now
                // reports.
                RefreshData();
            }
        }

        /// <summary>
        /// Disposes only components and the base form, and leaves the device alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 7-column table with a fixed 140-pixel label column, and each text box spans the
        /// other six columns. It has five 33-pixel rows plus a filler row. Every text box is
        /// read-only, and the registration number is limited to 10 characters. Both the serial and
        /// firmware boxes are wired to the serial TextChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(form_DeviceClear));
            this.panel1 = new Panel();
            this.btnFactoryReset = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.txtDeviceRegistrationNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtDeviceRegistrationDate = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtDeviceSerialNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtDeviceSerialNumberDate = new DevExpress.XtraEditors.TextEdit();
            this.txtFirmwareNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.txtDeviceRegistrationNumber.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtDeviceRegistrationDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtDeviceSerialNumber.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtDeviceSerialNumberDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtFirmwareNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFactoryReset);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 195);
            this.panel1.Margin = new Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(437, 38);
            this.panel1.TabIndex = 2;
            // 
            // btnFactoryReset
            // 
            this.btnFactoryReset.Dock = DockStyle.Right;
            this.btnFactoryReset.Image = ((Image)(resources.GetObject("btnFactoryReset.Image")));
            this.btnFactoryReset.Location = new Point(231, 0);
            this.btnFactoryReset.Margin = new Padding(3, 4, 3, 4);
            this.btnFactoryReset.Name = "btnFactoryReset";
            this.btnFactoryReset.Size = new Size(119, 38);
            this.btnFactoryReset.TabIndex = 4;
            this.btnFactoryReset.TabStop = false;
            this.btnFactoryReset.Text = "Reset Device";
            this.btnFactoryReset.Click += new EventHandler(this.btnFactoryReset_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Location = new Point(350, 0);
            this.btnCancel.Margin = new Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 38);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl2.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl2.Controls.Add(this.tableLayoutPanel2);
            this.groupControl2.Dock = DockStyle.Fill;
            this.groupControl2.Location = new Point(0, 0);
            this.groupControl2.Margin = new Padding(2, 0, 0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(437, 195);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.Text = "Device Information";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.66667F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.66667F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.36782F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.96552F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.66667F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.66667F));
            this.tableLayoutPanel2.Controls.Add(this.txtDeviceRegistrationNumber, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControl6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControl9, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDeviceRegistrationDate, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl10, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelControl4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtDeviceSerialNumber, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDeviceSerialNumberDate, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtFirmwareNumber, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 0, 4);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(2, 21);
            this.tableLayoutPanel2.Margin = new Padding(3, 4, 3, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(433, 172);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // txtDeviceRegistrationNumber
            // 
            this.txtDeviceRegistrationNumber.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtDeviceRegistrationNumber, 6);
            this.txtDeviceRegistrationNumber.Location = new Point(143, 6);
            this.txtDeviceRegistrationNumber.Margin = new Padding(3, 4, 3, 4);
            this.txtDeviceRegistrationNumber.Name = "txtDeviceRegistrationNumber";
            this.txtDeviceRegistrationNumber.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtDeviceRegistrationNumber.Properties.MaxLength = 10;
            this.txtDeviceRegistrationNumber.Properties.ReadOnly = true;
            this.txtDeviceRegistrationNumber.Size = new Size(287, 20);
            this.txtDeviceRegistrationNumber.TabIndex = 0;
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = AnchorStyles.Right;
            this.labelControl6.Location = new Point(35, 10);
            this.labelControl6.Margin = new Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(102, 13);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "Registration Number:";
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = AnchorStyles.Right;
            this.labelControl9.Location = new Point(67, 76);
            this.labelControl9.Margin = new Padding(3, 4, 3, 4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new Size(70, 13);
            this.labelControl9.TabIndex = 8;
            this.labelControl9.Text = "Serial Number:";
            // 
            // txtDeviceRegistrationDate
            // 
            this.txtDeviceRegistrationDate.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtDeviceRegistrationDate, 6);
            this.txtDeviceRegistrationDate.Location = new Point(143, 39);
            this.txtDeviceRegistrationDate.Margin = new Padding(3, 4, 3, 4);
            this.txtDeviceRegistrationDate.Name = "txtDeviceRegistrationDate";
            this.txtDeviceRegistrationDate.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtDeviceRegistrationDate.Properties.MaxLength = 255;
            this.txtDeviceRegistrationDate.Properties.ReadOnly = true;
            this.txtDeviceRegistrationDate.Size = new Size(287, 20);
            this.txtDeviceRegistrationDate.TabIndex = 1;
            // 
            // labelControl10
            // 
            this.labelControl10.Anchor = AnchorStyles.Right;
            this.labelControl10.Location = new Point(49, 43);
            this.labelControl10.Margin = new Padding(3, 4, 3, 4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new Size(88, 13);
            this.labelControl10.TabIndex = 8;
            this.labelControl10.Text = "Registration Date:";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = AnchorStyles.Right;
            this.labelControl4.Location = new Point(41, 109);
            this.labelControl4.Margin = new Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(96, 13);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "Serial Number Date:";
            // 
            // txtDeviceSerialNumber
            // 
            this.txtDeviceSerialNumber.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtDeviceSerialNumber, 6);
            this.txtDeviceSerialNumber.Location = new Point(143, 72);
            this.txtDeviceSerialNumber.Margin = new Padding(3, 4, 3, 4);
            this.txtDeviceSerialNumber.Name = "txtDeviceSerialNumber";
            this.txtDeviceSerialNumber.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtDeviceSerialNumber.Properties.MaxLength = 255;
            this.txtDeviceSerialNumber.Properties.ReadOnly = true;
            this.txtDeviceSerialNumber.Size = new Size(287, 20);
            this.txtDeviceSerialNumber.TabIndex = 2;
            this.txtDeviceSerialNumber.TextChanged += new EventHandler(this.txtDeviceSerialNumber_TextChanged);
            // 
            // txtDeviceSerialNumberDate
            // 
            this.txtDeviceSerialNumberDate.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtDeviceSerialNumberDate, 6);
            this.txtDeviceSerialNumberDate.Location = new Point(143, 105);
            this.txtDeviceSerialNumberDate.Margin = new Padding(3, 4, 3, 4);
            this.txtDeviceSerialNumberDate.Name = "txtDeviceSerialNumberDate";
            this.txtDeviceSerialNumberDate.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtDeviceSerialNumberDate.Properties.MaxLength = 255;
            this.txtDeviceSerialNumberDate.Properties.ReadOnly = true;
            this.txtDeviceSerialNumberDate.Size = new Size(287, 20);
            this.txtDeviceSerialNumberDate.TabIndex = 3;
            // 
            // txtFirmwareNumber
            // 
            this.txtFirmwareNumber.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtFirmwareNumber, 6);
            this.txtFirmwareNumber.Location = new Point(143, 138);
            this.txtFirmwareNumber.Margin = new Padding(3, 4, 3, 4);
            this.txtFirmwareNumber.Name = "txtFirmwareNumber";
            this.txtFirmwareNumber.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtFirmwareNumber.Properties.MaxLength = 255;
            this.txtFirmwareNumber.Properties.ReadOnly = true;
            this.txtFirmwareNumber.Size = new Size(287, 20);
            this.txtFirmwareNumber.TabIndex = 4;
            this.txtFirmwareNumber.TextChanged += new EventHandler(this.txtDeviceSerialNumber_TextChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = AnchorStyles.Right;
            this.labelControl1.Location = new Point(49, 142);
            this.labelControl1.Margin = new Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(88, 13);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Firmware Number:";
            // 
            // form_DeviceClear
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 237);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "form_DeviceClear";
            this.Padding = new Padding(0, 0, 3, 4);
            this.Text = "Reset Device";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.txtDeviceRegistrationNumber.Properties)).EndInit();
            ((ISupportInitialize)(this.txtDeviceRegistrationDate.Properties)).EndInit();
            ((ISupportInitialize)(this.txtDeviceSerialNumber.Properties)).EndInit();
            ((ISupportInitialize)(this.txtDeviceSerialNumberDate.Properties)).EndInit();
            ((ISupportInitialize)(this.txtFirmwareNumber.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
