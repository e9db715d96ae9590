namespace DraveTor.UI.Forms
{
    partial class form_DeviceSynchronise
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblVehicle = new DevExpress.XtraEditors.LabelControl();
            this.lblDevice = new DevExpress.XtraEditors.LabelControl();
            this.lblSerial = new DevExpress.XtraEditors.LabelControl();
            this.lblRegistrationDate = new DevExpress.XtraEditors.LabelControl();
            this.lblRegistrationNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtSerial = new DevExpress.XtraEditors.TextEdit();
            this.txtDeviceSerial = new DevExpress.XtraEditors.TextEdit();
            this.txtRegistrationDate = new DevExpress.XtraEditors.TextEdit();
            this.txtDeviceRegistrationDate = new DevExpress.XtraEditors.TextEdit();
            this.txtRegistrationNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtDeviceRegistrationNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.btnUseDeviceValues = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceRegistrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceRegistrationNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVehicle
            // 
            this.lblVehicle.Location = new System.Drawing.Point(130, 12);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.TabIndex = 0;
            this.lblVehicle.Text = "Vehicle";
            // 
            // lblDevice
            // 
            this.lblDevice.Location = new System.Drawing.Point(310, 12);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.TabIndex = 1;
            this.lblDevice.Text = "Device";
            // 
            // lblSerial
            // 
            this.lblSerial.Location = new System.Drawing.Point(12, 37);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.TabIndex = 2;
            this.lblSerial.Text = "Serial Number:";
            // 
            // lblRegistrationDate
            // 
            this.lblRegistrationDate.Location = new System.Drawing.Point(12, 63);
            this.lblRegistrationDate.Name = "lblRegistrationDate";
            this.lblRegistrationDate.TabIndex = 3;
            this.lblRegistrationDate.Text = "Registration Date:";
            // 
            // lblRegistrationNumber
            // 
            this.lblRegistrationNumber.Location = new System.Drawing.Point(12, 89);
            this.lblRegistrationNumber.Name = "lblRegistrationNumber";
            this.lblRegistrationNumber.TabIndex = 4;
            this.lblRegistrationNumber.Text = "Registration Number:";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 115);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password:";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(130, 34);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(170, 20);
            this.txtSerial.TabIndex = 6;
            // 
            // txtDeviceSerial
            // 
            this.txtDeviceSerial.Location = new System.Drawing.Point(310, 34);
            this.txtDeviceSerial.Name = "txtDeviceSerial";
            this.txtDeviceSerial.Properties.ReadOnly = true;
            this.txtDeviceSerial.Size = new System.Drawing.Size(170, 20);
            this.txtDeviceSerial.TabIndex = 7;
            // 
            // txtRegistrationDate
            // 
            this.txtRegistrationDate.Location = new System.Drawing.Point(130, 60);
            this.txtRegistrationDate.Name = "txtRegistrationDate";
            this.txtRegistrationDate.Size = new System.Drawing.Size(170, 20);
            this.txtRegistrationDate.TabIndex = 8;
            // 
            // txtDeviceRegistrationDate
            // 
            this.txtDeviceRegistrationDate.Location = new System.Drawing.Point(310, 60);
            this.txtDeviceRegistrationDate.Name = "txtDeviceRegistrationDate";
            this.txtDeviceRegistrationDate.Properties.ReadOnly = true;
            this.txtDeviceRegistrationDate.Size = new System.Drawing.Size(170, 20);
            this.txtDeviceRegistrationDate.TabIndex = 9;
            // 
            // txtRegistrationNumber
            // 
            this.txtRegistrationNumber.Location = new System.Drawing.Point(130, 86);
            this.txtRegistrationNumber.Name = "txtRegistrationNumber";
            this.txtRegistrationNumber.Size = new System.Drawing.Size(170, 20);
            this.txtRegistrationNumber.TabIndex = 10;
            // 
            // txtDeviceRegistrationNumber
            // 
            this.txtDeviceRegistrationNumber.Location = new System.Drawing.Point(310, 86);
            this.txtDeviceRegistrationNumber.Name = "txtDeviceRegistrationNumber";
            this.txtDeviceRegistrationNumber.Properties.ReadOnly = true;
            this.txtDeviceRegistrationNumber.Size = new System.Drawing.Size(170, 20);
            this.txtDeviceRegistrationNumber.TabIndex = 11;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 112);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(170, 20);
            this.txtPassword.TabIndex = 12;
            // 
            // btnUseDeviceValues
            // 
            this.btnUseDeviceValues.Location = new System.Drawing.Point(12, 146);
            this.btnUseDeviceValues.Name = "btnUseDeviceValues";
            this.btnUseDeviceValues.Size = new System.Drawing.Size(130, 23);
            this.btnUseDeviceValues.TabIndex = 13;
            this.btnUseDeviceValues.Text = "Use &Device Values";
            this.btnUseDeviceValues.Click += new System.EventHandler(this.btnUseDeviceValues_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(324, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_DeviceSynchronise
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(492, 181);
            this.Controls.Add(this.lblVehicle);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.lblRegistrationDate);
            this.Controls.Add(this.lblRegistrationNumber);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.txtDeviceSerial);
            this.Controls.Add(this.txtRegistrationDate);
            this.Controls.Add(this.txtDeviceRegistrationDate);
            this.Controls.Add(this.txtRegistrationNumber);
            this.Controls.Add(this.txtDeviceRegistrationNumber);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnUseDeviceValues);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_DeviceSynchronise";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Synchronise Device...";
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceRegistrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeviceRegistrationNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblVehicle;
        private DevExpress.XtraEditors.LabelControl lblDevice;
        private DevExpress.XtraEditors.LabelControl lblSerial;
        private DevExpress.XtraEditors.LabelControl lblRegistrationDate;
        private DevExpress.XtraEditors.LabelControl lblRegistrationNumber;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtSerial;
        private DevExpress.XtraEditors.TextEdit txtDeviceSerial;
        private DevExpress.XtraEditors.TextEdit txtRegistrationDate;
        private DevExpress.XtraEditors.TextEdit txtDeviceRegistrationDate;
        private DevExpress.XtraEditors.TextEdit txtRegistrationNumber;
        private DevExpress.XtraEditors.TextEdit txtDeviceRegistrationNumber;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.SimpleButton btnUseDeviceValues;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
