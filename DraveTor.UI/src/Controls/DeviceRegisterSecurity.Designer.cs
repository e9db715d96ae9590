namespace DraveTor.UI.Controls
{
    partial class DeviceRegisterSecurity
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
            this.picSide = new System.Windows.Forms.PictureBox();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblIntro = new DevExpress.XtraEditors.LabelControl();
            this.lblVehicle = new DevExpress.XtraEditors.LabelControl();
            this.lblCurrentPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtCurrentPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblNote = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // picSide
            // 
            this.picSide.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSide.Image = global::DraveTor.UI.Properties.Resources.LLB_car2;
            this.picSide.Name = "picSide";
            this.picSide.Size = new System.Drawing.Size(164, 322);
            this.picSide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSide.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(178, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Device Password";
            // 
            // lblIntro
            // 
            this.lblIntro.Location = new System.Drawing.Point(178, 44);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Text = "The password protects the trips of:";
            // 
            // lblVehicle
            // 
            this.lblVehicle.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblVehicle.Appearance.Options.UseFont = true;
            this.lblVehicle.Location = new System.Drawing.Point(350, 43);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Text = "Reg";
            // 
            // lblCurrentPassword
            // 
            this.lblCurrentPassword.Location = new System.Drawing.Point(178, 83);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            this.lblCurrentPassword.Text = "Current device password:";
            // 
            // txtCurrentPassword
            // 
            this.txtCurrentPassword.Location = new System.Drawing.Point(310, 80);
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            this.txtCurrentPassword.Properties.MaxLength = 50;
            this.txtCurrentPassword.UseSystemPasswordChar = true;
            this.txtCurrentPassword.Size = new System.Drawing.Size(200, 20);
            this.txtCurrentPassword.TabIndex = 0;
            this.txtCurrentPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(178, 113);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "New password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(310, 110);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.MaxLength = 50;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Location = new System.Drawing.Point(178, 143);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Text = "Confirm password:";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(310, 140);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Properties.MaxLength = 50;
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            this.txtConfirmPassword.Size = new System.Drawing.Size(200, 20);
            this.txtConfirmPassword.TabIndex = 2;
            this.txtConfirmPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
            // 
            // lblNote
            // 
            this.lblNote.Appearance.ForeColor = System.Drawing.Color.Gold;
            this.lblNote.Appearance.Options.UseForeColor = true;
            this.lblNote.Appearance.Options.UseTextOptions = true;
            this.lblNote.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNote.Location = new System.Drawing.Point(178, 190);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(430, 120);
            // 
            // DeviceRegisterSecurity
            // 
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtCurrentPassword);
            this.Controls.Add(this.lblCurrentPassword);
            this.Controls.Add(this.lblVehicle);
            this.Controls.Add(this.lblIntro);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceRegisterSecurity";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblIntro;
        private DevExpress.XtraEditors.LabelControl lblVehicle;
        private DevExpress.XtraEditors.LabelControl lblCurrentPassword;
        private DevExpress.XtraEditors.TextEdit txtCurrentPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
        private DevExpress.XtraEditors.LabelControl lblNote;
    }
}
