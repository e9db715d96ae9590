namespace DraveTor.UI.Controls
{
    partial class DeviceRegisterNew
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
            this.lblRegistration = new DevExpress.XtraEditors.LabelControl();
            this.txtRegistration = new DevExpress.XtraEditors.TextEdit();
            this.lblMake = new DevExpress.XtraEditors.LabelControl();
            this.txtMake = new DevExpress.XtraEditors.TextEdit();
            this.lblYear = new DevExpress.XtraEditors.LabelControl();
            this.spnYear = new DevExpress.XtraEditors.SpinEdit();
            this.lblOdometer = new DevExpress.XtraEditors.LabelControl();
            this.spnOdometer = new DevExpress.XtraEditors.SpinEdit();
            this.lblPurchaseValue = new DevExpress.XtraEditors.LabelControl();
            this.spnPurchaseValue = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMake.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnOdometer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPurchaseValue.Properties)).BeginInit();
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
            this.lblTitle.Text = "Your Vehicle";
            // 
            // lblIntro
            // 
            this.lblIntro.Location = new System.Drawing.Point(178, 44);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Text = "The vehicle:";
            // 
            // lblRegistration
            // 
            this.lblRegistration.Location = new System.Drawing.Point(178, 79);
            this.lblRegistration.Name = "lblRegistration";
            this.lblRegistration.Text = "License/Registration:";
            // 
            // txtRegistration
            // 
            this.txtRegistration.Location = new System.Drawing.Point(310, 76);
            this.txtRegistration.Name = "txtRegistration";
            this.txtRegistration.Properties.MaxLength = 20;
            this.txtRegistration.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRegistration.EditValueChanged += new System.EventHandler(this.txtRequired_EditValueChanged);
            this.txtRegistration.Size = new System.Drawing.Size(150, 20);
            this.txtRegistration.TabIndex = 0;
            // 
            // lblMake
            // 
            this.lblMake.Location = new System.Drawing.Point(178, 109);
            this.lblMake.Name = "lblMake";
            this.lblMake.Text = "Make and model:";
            // 
            // txtMake
            // 
            this.txtMake.Location = new System.Drawing.Point(310, 106);
            this.txtMake.Name = "txtMake";
            this.txtMake.Properties.MaxLength = 50;
            this.txtMake.EditValueChanged += new System.EventHandler(this.txtRequired_EditValueChanged);
            this.txtMake.Size = new System.Drawing.Size(298, 20);
            this.txtMake.TabIndex = 1;
            // 
            // lblYear
            // 
            this.lblYear.Location = new System.Drawing.Point(178, 139);
            this.lblYear.Name = "lblYear";
            this.lblYear.Text = "Year:";
            // 
            // spnYear
            // 
            this.spnYear.Location = new System.Drawing.Point(310, 136);
            this.spnYear.Name = "spnYear";
            this.spnYear.Properties.Mask.EditMask = "d";
            this.spnYear.Properties.MinValue = new decimal(new int[] { 1900, 0, 0, 0 });
            this.spnYear.Size = new System.Drawing.Size(80, 20);
            this.spnYear.TabIndex = 2;
            // 
            // lblOdometer
            // 
            this.lblOdometer.Location = new System.Drawing.Point(178, 169);
            this.lblOdometer.Name = "lblOdometer";
            this.lblOdometer.Text = "Odometer:";
            // 
            // spnOdometer
            // 
            this.spnOdometer.Location = new System.Drawing.Point(310, 166);
            this.spnOdometer.Name = "spnOdometer";
            this.spnOdometer.Properties.Mask.EditMask = "d";
            this.spnOdometer.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spnOdometer.Size = new System.Drawing.Size(100, 20);
            this.spnOdometer.TabIndex = 3;
            // 
            // lblPurchaseValue
            // 
            this.lblPurchaseValue.Location = new System.Drawing.Point(178, 199);
            this.lblPurchaseValue.Name = "lblPurchaseValue";
            this.lblPurchaseValue.Text = "Purchase value:";
            // 
            // spnPurchaseValue
            // 
            this.spnPurchaseValue.Location = new System.Drawing.Point(310, 196);
            this.spnPurchaseValue.Name = "spnPurchaseValue";
            this.spnPurchaseValue.Properties.Mask.EditMask = "d";
            this.spnPurchaseValue.Properties.MaxValue = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.spnPurchaseValue.Size = new System.Drawing.Size(100, 20);
            this.spnPurchaseValue.TabIndex = 4;
            // 
            // DeviceRegisterNew
            // 
            this.Controls.Add(this.spnPurchaseValue);
            this.Controls.Add(this.lblPurchaseValue);
            this.Controls.Add(this.spnOdometer);
            this.Controls.Add(this.lblOdometer);
            this.Controls.Add(this.spnYear);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.txtMake);
            this.Controls.Add(this.lblMake);
            this.Controls.Add(this.txtRegistration);
            this.Controls.Add(this.lblRegistration);
            this.Controls.Add(this.lblIntro);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceRegisterNew";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMake.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnOdometer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPurchaseValue.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblIntro;
        private DevExpress.XtraEditors.LabelControl lblRegistration;
        private DevExpress.XtraEditors.TextEdit txtRegistration;
        private DevExpress.XtraEditors.LabelControl lblMake;
        private DevExpress.XtraEditors.TextEdit txtMake;
        private DevExpress.XtraEditors.LabelControl lblYear;
        private DevExpress.XtraEditors.SpinEdit spnYear;
        private DevExpress.XtraEditors.LabelControl lblOdometer;
        private DevExpress.XtraEditors.SpinEdit spnOdometer;
        private DevExpress.XtraEditors.LabelControl lblPurchaseValue;
        private DevExpress.XtraEditors.SpinEdit spnPurchaseValue;
    }
}
