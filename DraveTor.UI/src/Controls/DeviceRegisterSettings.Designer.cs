namespace DraveTor.UI.Controls
{
    partial class DeviceRegisterSettings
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
            this.lblTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.tzsTimeZone = new DraveTor.UI.Controls.TimeZoneSelector();
            this.lblDistanceUnit = new DevExpress.XtraEditors.LabelControl();
            this.cboDistanceUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCurrencySymbol = new DevExpress.XtraEditors.LabelControl();
            this.txtCurrencySymbol = new DevExpress.XtraEditors.TextEdit();
            this.lblCurrencyIsoSymbol = new DevExpress.XtraEditors.LabelControl();
            this.txtCurrencyIsoSymbol = new DevExpress.XtraEditors.TextEdit();
            this.lblQuantityUnit = new DevExpress.XtraEditors.LabelControl();
            this.cboQuantityUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblYearStartMonth = new DevExpress.XtraEditors.LabelControl();
            this.cboYearStartMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tzsTimeZone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDistanceUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencySymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyIsoSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuantityUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYearStartMonth.Properties)).BeginInit();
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
            this.lblTitle.Text = "Your Preferences";
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Location = new System.Drawing.Point(178, 47);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Text = "Time Zone:";
            // 
            // tzsTimeZone
            // 
            this.tzsTimeZone.Location = new System.Drawing.Point(310, 44);
            this.tzsTimeZone.Name = "tzsTimeZone";
            this.tzsTimeZone.TimeZoneSelectorType = DraveTor.UI.EnumTimeZoneSelectorType.DynamicDropdown;
            this.tzsTimeZone.TimeZoneChanged += new System.EventHandler<System.EventArgs>(this.tzsTimeZone_TimeZoneChanged);
            this.tzsTimeZone.Size = new System.Drawing.Size(298, 20);
            this.tzsTimeZone.TabIndex = 0;
            // 
            // lblDistanceUnit
            // 
            this.lblDistanceUnit.Location = new System.Drawing.Point(178, 77);
            this.lblDistanceUnit.Name = "lblDistanceUnit";
            this.lblDistanceUnit.Text = "Distance Unit:";
            // 
            // cboDistanceUnit
            // 
            this.cboDistanceUnit.Location = new System.Drawing.Point(310, 74);
            this.cboDistanceUnit.Name = "cboDistanceUnit";
            this.cboDistanceUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDistanceUnit.Properties.Items.AddRange(new object[] { "Kilometers", "Miles", "Nautical Miles" });
            this.cboDistanceUnit.Size = new System.Drawing.Size(150, 20);
            this.cboDistanceUnit.TabIndex = 1;
            // 
            // lblCurrencySymbol
            // 
            this.lblCurrencySymbol.Location = new System.Drawing.Point(178, 107);
            this.lblCurrencySymbol.Name = "lblCurrencySymbol";
            this.lblCurrencySymbol.Text = "Currency Symbol:";
            // 
            // txtCurrencySymbol
            // 
            this.txtCurrencySymbol.Location = new System.Drawing.Point(310, 104);
            this.txtCurrencySymbol.Name = "txtCurrencySymbol";
            this.txtCurrencySymbol.Properties.MaxLength = 5;
            this.txtCurrencySymbol.Size = new System.Drawing.Size(60, 20);
            this.txtCurrencySymbol.TabIndex = 2;
            // 
            // lblCurrencyIsoSymbol
            // 
            this.lblCurrencyIsoSymbol.Location = new System.Drawing.Point(178, 137);
            this.lblCurrencyIsoSymbol.Name = "lblCurrencyIsoSymbol";
            this.lblCurrencyIsoSymbol.Text = "Currency ISO Code:";
            // 
            // txtCurrencyIsoSymbol
            // 
            this.txtCurrencyIsoSymbol.Location = new System.Drawing.Point(310, 134);
            this.txtCurrencyIsoSymbol.Name = "txtCurrencyIsoSymbol";
            this.txtCurrencyIsoSymbol.Properties.MaxLength = 3;
            this.txtCurrencyIsoSymbol.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCurrencyIsoSymbol.Size = new System.Drawing.Size(60, 20);
            this.txtCurrencyIsoSymbol.TabIndex = 3;
            // 
            // lblQuantityUnit
            // 
            this.lblQuantityUnit.Location = new System.Drawing.Point(178, 167);
            this.lblQuantityUnit.Name = "lblQuantityUnit";
            this.lblQuantityUnit.Text = "Fuel Quantity:";
            // 
            // cboQuantityUnit
            // 
            this.cboQuantityUnit.Location = new System.Drawing.Point(310, 164);
            this.cboQuantityUnit.Name = "cboQuantityUnit";
            this.cboQuantityUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboQuantityUnit.Properties.Items.AddRange(new object[] { "Litres", "Gallons" });
            this.cboQuantityUnit.Size = new System.Drawing.Size(150, 20);
            this.cboQuantityUnit.TabIndex = 4;
            // 
            // lblYearStartMonth
            // 
            this.lblYearStartMonth.Location = new System.Drawing.Point(178, 197);
            this.lblYearStartMonth.Name = "lblYearStartMonth";
            this.lblYearStartMonth.Text = "Financial Year Starts:";
            // 
            // cboYearStartMonth
            // 
            this.cboYearStartMonth.Location = new System.Drawing.Point(310, 194);
            this.cboYearStartMonth.Name = "cboYearStartMonth";
            this.cboYearStartMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboYearStartMonth.Properties.Items.AddRange(new object[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" });
            this.cboYearStartMonth.Size = new System.Drawing.Size(150, 20);
            this.cboYearStartMonth.TabIndex = 5;
            // 
            // DeviceRegisterSettings
            // 
            this.Controls.Add(this.cboYearStartMonth);
            this.Controls.Add(this.lblYearStartMonth);
            this.Controls.Add(this.cboQuantityUnit);
            this.Controls.Add(this.lblQuantityUnit);
            this.Controls.Add(this.txtCurrencyIsoSymbol);
            this.Controls.Add(this.lblCurrencyIsoSymbol);
            this.Controls.Add(this.txtCurrencySymbol);
            this.Controls.Add(this.lblCurrencySymbol);
            this.Controls.Add(this.cboDistanceUnit);
            this.Controls.Add(this.lblDistanceUnit);
            this.Controls.Add(this.tzsTimeZone);
            this.Controls.Add(this.lblTimeZone);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceRegisterSettings";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tzsTimeZone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDistanceUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencySymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyIsoSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuantityUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYearStartMonth.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblTimeZone;
        private DraveTor.UI.Controls.TimeZoneSelector tzsTimeZone;
        private DevExpress.XtraEditors.LabelControl lblDistanceUnit;
        private DevExpress.XtraEditors.ComboBoxEdit cboDistanceUnit;
        private DevExpress.XtraEditors.LabelControl lblCurrencySymbol;
        private DevExpress.XtraEditors.TextEdit txtCurrencySymbol;
        private DevExpress.XtraEditors.LabelControl lblCurrencyIsoSymbol;
        private DevExpress.XtraEditors.TextEdit txtCurrencyIsoSymbol;
        private DevExpress.XtraEditors.LabelControl lblQuantityUnit;
        private DevExpress.XtraEditors.ComboBoxEdit cboQuantityUnit;
        private DevExpress.XtraEditors.LabelControl lblYearStartMonth;
        private DevExpress.XtraEditors.ComboBoxEdit cboYearStartMonth;
    }
}
