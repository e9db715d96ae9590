namespace DraveTor.UI.Forms
{
    partial class form_DeviceResetPassword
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
            this.lblQuestion1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAnswer1 = new DevExpress.XtraEditors.LabelControl();
            this.txtAnswer1 = new DevExpress.XtraEditors.TextEdit();
            this.lblQuestion2 = new DevExpress.XtraEditors.LabelControl();
            this.lblAnswer2 = new DevExpress.XtraEditors.LabelControl();
            this.txtAnswer2 = new DevExpress.XtraEditors.TextEdit();
            this.lblQuestion3 = new DevExpress.XtraEditors.LabelControl();
            this.lblAnswer3 = new DevExpress.XtraEditors.LabelControl();
            this.txtAnswer3 = new DevExpress.XtraEditors.TextEdit();
            this.lblNewPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtNewPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVehicle
            // 
            this.lblVehicle.Location = new System.Drawing.Point(12, 15);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.TabIndex = 0;
            // 
            // lblQuestion1
            // 
            this.lblQuestion1.Location = new System.Drawing.Point(12, 41);
            this.lblQuestion1.Name = "lblQuestion1";
            this.lblQuestion1.TabIndex = 1;
            // 
            // lblAnswer1
            // 
            this.lblAnswer1.Location = new System.Drawing.Point(12, 67);
            this.lblAnswer1.Name = "lblAnswer1";
            this.lblAnswer1.TabIndex = 2;
            this.lblAnswer1.Text = "Answer:";
            // 
            // txtAnswer1
            // 
            this.txtAnswer1.Location = new System.Drawing.Point(160, 64);
            this.txtAnswer1.Name = "txtAnswer1";
            this.txtAnswer1.Properties.MaxLength = 255;
            this.txtAnswer1.Size = new System.Drawing.Size(310, 20);
            this.txtAnswer1.TabIndex = 3;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Location = new System.Drawing.Point(12, 93);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.TabIndex = 4;
            // 
            // lblAnswer2
            // 
            this.lblAnswer2.Location = new System.Drawing.Point(12, 119);
            this.lblAnswer2.Name = "lblAnswer2";
            this.lblAnswer2.TabIndex = 5;
            this.lblAnswer2.Text = "Answer:";
            // 
            // txtAnswer2
            // 
            this.txtAnswer2.Location = new System.Drawing.Point(160, 116);
            this.txtAnswer2.Name = "txtAnswer2";
            this.txtAnswer2.Properties.MaxLength = 255;
            this.txtAnswer2.Size = new System.Drawing.Size(310, 20);
            this.txtAnswer2.TabIndex = 6;
            // 
            // lblQuestion3
            // 
            this.lblQuestion3.Location = new System.Drawing.Point(12, 145);
            this.lblQuestion3.Name = "lblQuestion3";
            this.lblQuestion3.TabIndex = 7;
            // 
            // lblAnswer3
            // 
            this.lblAnswer3.Location = new System.Drawing.Point(12, 171);
            this.lblAnswer3.Name = "lblAnswer3";
            this.lblAnswer3.TabIndex = 8;
            this.lblAnswer3.Text = "Answer:";
            // 
            // txtAnswer3
            // 
            this.txtAnswer3.Location = new System.Drawing.Point(160, 168);
            this.txtAnswer3.Name = "txtAnswer3";
            this.txtAnswer3.Properties.MaxLength = 255;
            this.txtAnswer3.Size = new System.Drawing.Size(310, 20);
            this.txtAnswer3.TabIndex = 9;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(12, 197);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.TabIndex = 10;
            this.lblNewPassword.Text = "New password:";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(160, 194);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Properties.MaxLength = 50;
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.Size = new System.Drawing.Size(310, 20);
            this.txtNewPassword.TabIndex = 11;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Location = new System.Drawing.Point(12, 223);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.TabIndex = 12;
            this.lblConfirmPassword.Text = "Confirm new password:";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(160, 220);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Properties.MaxLength = 50;
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            this.txtConfirmPassword.Size = new System.Drawing.Size(310, 20);
            this.txtConfirmPassword.TabIndex = 13;
            // 
            // lblError
            // 
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(12, 250);
            this.lblError.Name = "lblError";
            this.lblError.TabIndex = 14;
            this.lblError.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(314, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(395, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_DeviceResetPassword
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(482, 305);
            this.Controls.Add(this.lblVehicle);
            this.Controls.Add(this.lblQuestion1);
            this.Controls.Add(this.lblAnswer1);
            this.Controls.Add(this.txtAnswer1);
            this.Controls.Add(this.lblQuestion2);
            this.Controls.Add(this.lblAnswer2);
            this.Controls.Add(this.txtAnswer2);
            this.Controls.Add(this.lblQuestion3);
            this.Controls.Add(this.lblAnswer3);
            this.Controls.Add(this.txtAnswer3);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_DeviceResetPassword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reset Device Password...";
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnswer3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblVehicle;
        private DevExpress.XtraEditors.LabelControl lblQuestion1;
        private DevExpress.XtraEditors.LabelControl lblAnswer1;
        private DevExpress.XtraEditors.TextEdit txtAnswer1;
        private DevExpress.XtraEditors.LabelControl lblQuestion2;
        private DevExpress.XtraEditors.LabelControl lblAnswer2;
        private DevExpress.XtraEditors.TextEdit txtAnswer2;
        private DevExpress.XtraEditors.LabelControl lblQuestion3;
        private DevExpress.XtraEditors.LabelControl lblAnswer3;
        private DevExpress.XtraEditors.TextEdit txtAnswer3;
        private DevExpress.XtraEditors.LabelControl lblNewPassword;
        private DevExpress.XtraEditors.TextEdit txtNewPassword;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
