namespace DraveTor.UI.Controls
{
    partial class DeviceRegisterUser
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
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.lblSurname = new DevExpress.XtraEditors.LabelControl();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.lblCountry = new DevExpress.XtraEditors.LabelControl();
            this.lblProvince = new DevExpress.XtraEditors.LabelControl();
            this.lblDateOfBirth = new DevExpress.XtraEditors.LabelControl();
            this.lblPurchased = new DevExpress.XtraEditors.LabelControl();
            this.lblNote = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.txtSurname = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.cboCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtProvince = new DevExpress.XtraEditors.TextEdit();
            this.dteDateOfBirth = new DevExpress.XtraEditors.DateEdit();
            this.lkpPurchased = new DevExpress.XtraEditors.LookUpEdit();
            this.chkAllowMarketing = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDateOfBirth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPurchased.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowMarketing.Properties)).BeginInit();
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
            this.lblTitle.Text = "Your Details";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(178, 47);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name:";
            // 
            // lblSurname
            // 
            this.lblSurname.Location = new System.Drawing.Point(178, 73);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Text = "Surname:";
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(178, 99);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "Email:";
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(178, 125);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Text = "Country:";
            // 
            // lblProvince
            // 
            this.lblProvince.Location = new System.Drawing.Point(178, 151);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Text = "Province/State:";
            // 
            // lblDateOfBirth
            // 
            this.lblDateOfBirth.Location = new System.Drawing.Point(178, 177);
            this.lblDateOfBirth.Name = "lblDateOfBirth";
            this.lblDateOfBirth.Text = "Date of birth:";
            // 
            // lblPurchased
            // 
            this.lblPurchased.Location = new System.Drawing.Point(178, 203);
            this.lblPurchased.Name = "lblPurchased";
            this.lblPurchased.Text = "Where did you buy it:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(310, 44);
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 100;
            this.txtName.Size = new System.Drawing.Size(298, 20);
            this.txtName.TabIndex = 0;
            // 
            // txtSurname
            // 
            this.txtSurname.Location = new System.Drawing.Point(310, 70);
            this.txtSurname.Name = "txtSurname";
            this.txtSurname.Properties.MaxLength = 100;
            this.txtSurname.Size = new System.Drawing.Size(298, 20);
            this.txtSurname.TabIndex = 1;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(310, 96);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.MaxLength = 255;
            this.txtEmail.Size = new System.Drawing.Size(298, 20);
            this.txtEmail.TabIndex = 2;
            // 
            // cboCountry
            // 
            this.cboCountry.Location = new System.Drawing.Point(310, 122);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Size = new System.Drawing.Size(298, 20);
            this.cboCountry.TabIndex = 3;
            // 
            // txtProvince
            // 
            this.txtProvince.Location = new System.Drawing.Point(310, 148);
            this.txtProvince.Name = "txtProvince";
            this.txtProvince.Properties.MaxLength = 100;
            this.txtProvince.Size = new System.Drawing.Size(298, 20);
            this.txtProvince.TabIndex = 4;
            // 
            // dteDateOfBirth
            // 
            this.dteDateOfBirth.Location = new System.Drawing.Point(310, 174);
            this.dteDateOfBirth.Name = "dteDateOfBirth";
            this.dteDateOfBirth.Size = new System.Drawing.Size(150, 20);
            this.dteDateOfBirth.TabIndex = 5;
            // 
            // lkpPurchased
            // 
            this.lkpPurchased.Location = new System.Drawing.Point(310, 200);
            this.lkpPurchased.Name = "lkpPurchased";
            this.lkpPurchased.Properties.DisplayMember = "Location";
            this.lkpPurchased.Size = new System.Drawing.Size(298, 20);
            this.lkpPurchased.TabIndex = 6;
            // 
            // chkAllowMarketing
            // 
            this.chkAllowMarketing.Location = new System.Drawing.Point(308, 228);
            this.chkAllowMarketing.Name = "chkAllowMarketing";
            this.chkAllowMarketing.Properties.Caption = "Send me news and offers by email.";
            this.chkAllowMarketing.Size = new System.Drawing.Size(300, 19);
            this.chkAllowMarketing.TabIndex = 7;
            // 
            // lblNote
            // 
            this.lblNote.Appearance.ForeColor = System.Drawing.Color.Gold;
            this.lblNote.Appearance.Options.UseForeColor = true;
            this.lblNote.Location = new System.Drawing.Point(178, 270);
            this.lblNote.Name = "lblNote";
            this.lblNote.Text = "This device was registered before: its current password is asked for in the security step.";
            // 
            // DeviceRegisterUser
            // 
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.chkAllowMarketing);
            this.Controls.Add(this.lkpPurchased);
            this.Controls.Add(this.dteDateOfBirth);
            this.Controls.Add(this.txtProvince);
            this.Controls.Add(this.cboCountry);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtSurname);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblPurchased);
            this.Controls.Add(this.lblDateOfBirth);
            this.Controls.Add(this.lblProvince);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblSurname);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceRegisterUser";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDateOfBirth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPurchased.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowMarketing.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.LabelControl lblSurname;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.LabelControl lblCountry;
        private DevExpress.XtraEditors.LabelControl lblProvince;
        private DevExpress.XtraEditors.LabelControl lblDateOfBirth;
        private DevExpress.XtraEditors.LabelControl lblPurchased;
        private DevExpress.XtraEditors.LabelControl lblNote;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.TextEdit txtSurname;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.ComboBoxEdit cboCountry;
        private DevExpress.XtraEditors.TextEdit txtProvince;
        private DevExpress.XtraEditors.DateEdit dteDateOfBirth;
        private DevExpress.XtraEditors.LookUpEdit lkpPurchased;
        private DevExpress.XtraEditors.CheckEdit chkAllowMarketing;
    }
}
