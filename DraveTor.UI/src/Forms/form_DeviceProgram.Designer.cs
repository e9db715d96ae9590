namespace DraveTor.UI.Forms
{
    partial class form_DeviceProgram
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
            this.lblSerial = new DevExpress.XtraEditors.LabelControl();
            this.txtSerial = new DevExpress.XtraEditors.TextEdit();
            this.lblRegistrationDate = new DevExpress.XtraEditors.LabelControl();
            this.txtRegistrationDate = new DevExpress.XtraEditors.TextEdit();
            this.lblRegistrationNumber = new DevExpress.XtraEditors.LabelControl();
            this.txtRegistrationNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblSpareField = new DevExpress.XtraEditors.LabelControl();
            this.txtSpareField = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblBaudRate = new DevExpress.XtraEditors.LabelControl();
            this.cboBaudRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlCommands = new System.Windows.Forms.FlowLayoutPanel();
            this.memLog = new DevExpress.XtraEditors.MemoEdit();
            this.btnLoggingOptions = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.bgwCommand = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpareField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memLog.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSerial
            // 
            this.lblSerial.Location = new System.Drawing.Point(12, 15);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Text = "Serial Number:";
            this.lblSerial.TabIndex = 0;
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(130, 12);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(150, 20);
            this.txtSerial.TabIndex = 1;
            // 
            // lblRegistrationDate
            // 
            this.lblRegistrationDate.Location = new System.Drawing.Point(12, 41);
            this.lblRegistrationDate.Name = "lblRegistrationDate";
            this.lblRegistrationDate.Text = "Registration Date:";
            this.lblRegistrationDate.TabIndex = 2;
            // 
            // txtRegistrationDate
            // 
            this.txtRegistrationDate.Location = new System.Drawing.Point(130, 38);
            this.txtRegistrationDate.Name = "txtRegistrationDate";
            this.txtRegistrationDate.Size = new System.Drawing.Size(150, 20);
            this.txtRegistrationDate.TabIndex = 3;
            // 
            // lblRegistrationNumber
            // 
            this.lblRegistrationNumber.Location = new System.Drawing.Point(12, 67);
            this.lblRegistrationNumber.Name = "lblRegistrationNumber";
            this.lblRegistrationNumber.Text = "Registration Number:";
            this.lblRegistrationNumber.TabIndex = 4;
            // 
            // txtRegistrationNumber
            // 
            this.txtRegistrationNumber.Location = new System.Drawing.Point(130, 64);
            this.txtRegistrationNumber.Name = "txtRegistrationNumber";
            this.txtRegistrationNumber.Size = new System.Drawing.Size(150, 20);
            this.txtRegistrationNumber.TabIndex = 5;
            // 
            // lblSpareField
            // 
            this.lblSpareField.Location = new System.Drawing.Point(12, 93);
            this.lblSpareField.Name = "lblSpareField";
            this.lblSpareField.Text = "Spare Field:";
            this.lblSpareField.TabIndex = 6;
            // 
            // txtSpareField
            // 
            this.txtSpareField.Location = new System.Drawing.Point(130, 90);
            this.txtSpareField.Name = "txtSpareField";
            this.txtSpareField.Size = new System.Drawing.Size(150, 20);
            this.txtSpareField.TabIndex = 7;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 119);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            this.lblPassword.TabIndex = 8;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 116);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.TabIndex = 9;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Location = new System.Drawing.Point(12, 145);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Text = "Baud Rate:";
            this.lblBaudRate.TabIndex = 10;
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.Location = new System.Drawing.Point(130, 142);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboBaudRate.Properties.Items.AddRange(new object[] { 4800, 9600, 19200, 38400, 57600, 115200 });
            this.cboBaudRate.Size = new System.Drawing.Size(150, 20);
            this.cboBaudRate.TabIndex = 11;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Location = new System.Drawing.Point(290, 12);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Size = new System.Drawing.Size(280, 240);
            this.pnlCommands.TabIndex = 12;
            // 
            // memLog
            // 
            this.memLog.Location = new System.Drawing.Point(12, 260);
            this.memLog.Name = "memLog";
            this.memLog.Properties.ReadOnly = true;
            this.memLog.Size = new System.Drawing.Size(558, 150);
            this.memLog.TabIndex = 13;
            // 
            // btnLoggingOptions
            // 
            this.btnLoggingOptions.Location = new System.Drawing.Point(12, 420);
            this.btnLoggingOptions.Name = "btnLoggingOptions";
            this.btnLoggingOptions.Size = new System.Drawing.Size(130, 23);
            this.btnLoggingOptions.Text = "&Logging Options...";
            this.btnLoggingOptions.Click += new System.EventHandler(this.btnLoggingOptions_Click);
            this.btnLoggingOptions.TabIndex = 14;
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(495, 420);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "&Close";
            this.btnClose.TabIndex = 15;
            // 
            // bgwCommand
            // 
            this.bgwCommand.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCommand_DoWork);
            this.bgwCommand.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCommand_RunWorkerCompleted);
            // 
            // form_DeviceProgram
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(582, 455);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.lblRegistrationDate);
            this.Controls.Add(this.txtRegistrationDate);
            this.Controls.Add(this.lblRegistrationNumber);
            this.Controls.Add(this.txtRegistrationNumber);
            this.Controls.Add(this.lblSpareField);
            this.Controls.Add(this.txtSpareField);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblBaudRate);
            this.Controls.Add(this.cboBaudRate);
            this.Controls.Add(this.pnlCommands);
            this.Controls.Add(this.memLog);
            this.Controls.Add(this.btnLoggingOptions);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_DeviceProgram";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Program Device";
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistrationNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpareField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBaudRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memLog.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblSerial;
        private DevExpress.XtraEditors.TextEdit txtSerial;
        private DevExpress.XtraEditors.LabelControl lblRegistrationDate;
        private DevExpress.XtraEditors.TextEdit txtRegistrationDate;
        private DevExpress.XtraEditors.LabelControl lblRegistrationNumber;
        private DevExpress.XtraEditors.TextEdit txtRegistrationNumber;
        private DevExpress.XtraEditors.LabelControl lblSpareField;
        private DevExpress.XtraEditors.TextEdit txtSpareField;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblBaudRate;
        private DevExpress.XtraEditors.ComboBoxEdit cboBaudRate;
        private System.Windows.Forms.FlowLayoutPanel pnlCommands;
        private DevExpress.XtraEditors.MemoEdit memLog;
        private DevExpress.XtraEditors.SimpleButton btnLoggingOptions;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.ComponentModel.BackgroundWorker bgwCommand;
    }
}
