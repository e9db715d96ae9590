namespace DraveTor.UI.Forms
{
    partial class form_DeviceLoggingIntervalOptions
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
            this.lblMinimum = new DevExpress.XtraEditors.LabelControl();
            this.lblMaximum = new DevExpress.XtraEditors.LabelControl();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.spnMinTime = new DevExpress.XtraEditors.SpinEdit();
            this.spnMaxTime = new DevExpress.XtraEditors.SpinEdit();
            this.lblDistance = new DevExpress.XtraEditors.LabelControl();
            this.spnMinDistance = new DevExpress.XtraEditors.SpinEdit();
            this.spnMaxDistance = new DevExpress.XtraEditors.SpinEdit();
            this.lblSpeed = new DevExpress.XtraEditors.LabelControl();
            this.spnMinSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.spnMaxSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.btnDefault = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.spnMinTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMinDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMinSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxSpeed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMinimum
            // 
            this.lblMinimum.Location = new System.Drawing.Point(150, 12);
            this.lblMinimum.Name = "lblMinimum";
            this.lblMinimum.Text = "Minimum";
            this.lblMinimum.TabIndex = 0;
            // 
            // lblMaximum
            // 
            this.lblMaximum.Location = new System.Drawing.Point(240, 12);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Text = "Maximum";
            this.lblMaximum.TabIndex = 1;
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(12, 37);
            this.lblTime.Name = "lblTime";
            this.lblTime.Text = "Time (seconds):";
            this.lblTime.TabIndex = 2;
            // 
            // spnMinTime
            // 
            this.spnMinTime.Location = new System.Drawing.Point(150, 34);
            this.spnMinTime.Name = "spnMinTime";
            this.spnMinTime.Properties.Mask.EditMask = "d";
            this.spnMinTime.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spnMinTime.Size = new System.Drawing.Size(80, 20);
            this.spnMinTime.TabIndex = 3;
            // 
            // spnMaxTime
            // 
            this.spnMaxTime.Location = new System.Drawing.Point(240, 34);
            this.spnMaxTime.Name = "spnMaxTime";
            this.spnMaxTime.Properties.Mask.EditMask = "d";
            this.spnMaxTime.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spnMaxTime.Size = new System.Drawing.Size(80, 20);
            this.spnMaxTime.TabIndex = 4;
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(12, 63);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Text = "Distance (metres):";
            this.lblDistance.TabIndex = 5;
            // 
            // spnMinDistance
            // 
            this.spnMinDistance.Location = new System.Drawing.Point(150, 60);
            this.spnMinDistance.Name = "spnMinDistance";
            this.spnMinDistance.Properties.Mask.EditMask = "d";
            this.spnMinDistance.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spnMinDistance.Size = new System.Drawing.Size(80, 20);
            this.spnMinDistance.TabIndex = 6;
            // 
            // spnMaxDistance
            // 
            this.spnMaxDistance.Location = new System.Drawing.Point(240, 60);
            this.spnMaxDistance.Name = "spnMaxDistance";
            this.spnMaxDistance.Properties.Mask.EditMask = "d";
            this.spnMaxDistance.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spnMaxDistance.Size = new System.Drawing.Size(80, 20);
            this.spnMaxDistance.TabIndex = 7;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(12, 89);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Text = "Speed (km/h):";
            this.lblSpeed.TabIndex = 8;
            // 
            // spnMinSpeed
            // 
            this.spnMinSpeed.Location = new System.Drawing.Point(150, 86);
            this.spnMinSpeed.Name = "spnMinSpeed";
            this.spnMinSpeed.Properties.Mask.EditMask = "d";
            this.spnMinSpeed.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spnMinSpeed.Size = new System.Drawing.Size(80, 20);
            this.spnMinSpeed.TabIndex = 9;
            // 
            // spnMaxSpeed
            // 
            this.spnMaxSpeed.Location = new System.Drawing.Point(240, 86);
            this.spnMaxSpeed.Name = "spnMaxSpeed";
            this.spnMaxSpeed.Properties.Mask.EditMask = "d";
            this.spnMaxSpeed.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spnMaxSpeed.Size = new System.Drawing.Size(80, 20);
            this.spnMaxSpeed.TabIndex = 10;
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(12, 118);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 23);
            this.btnDefault.Text = "&Default";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            this.btnDefault.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(164, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(245, 118);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 13;
            // 
            // form_DeviceLoggingIntervalOptions
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(332, 153);
            this.Controls.Add(this.lblMinimum);
            this.Controls.Add(this.lblMaximum);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.spnMinTime);
            this.Controls.Add(this.spnMaxTime);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.spnMinDistance);
            this.Controls.Add(this.spnMaxDistance);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.spnMinSpeed);
            this.Controls.Add(this.spnMaxSpeed);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_DeviceLoggingIntervalOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Logging Options...";
            ((System.ComponentModel.ISupportInitialize)(this.spnMinTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMinDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMinSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxSpeed.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblMinimum;
        private DevExpress.XtraEditors.LabelControl lblMaximum;
        private DevExpress.XtraEditors.LabelControl lblTime;
        private DevExpress.XtraEditors.SpinEdit spnMinTime;
        private DevExpress.XtraEditors.SpinEdit spnMaxTime;
        private DevExpress.XtraEditors.LabelControl lblDistance;
        private DevExpress.XtraEditors.SpinEdit spnMinDistance;
        private DevExpress.XtraEditors.SpinEdit spnMaxDistance;
        private DevExpress.XtraEditors.LabelControl lblSpeed;
        private DevExpress.XtraEditors.SpinEdit spnMinSpeed;
        private DevExpress.XtraEditors.SpinEdit spnMaxSpeed;
        private DevExpress.XtraEditors.SimpleButton btnDefault;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
