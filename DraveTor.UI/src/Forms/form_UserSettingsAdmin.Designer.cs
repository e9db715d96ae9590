namespace DraveTor.UI.Forms
{
    partial class form_UserSettingsAdmin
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
            this.lblDistanceUnit = new DevExpress.XtraEditors.LabelControl();
            this.cboDistanceUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.tzsTimeZone = new DraveTor.UI.Controls.TimeZoneSelector();
            this.lblStopInterval = new DevExpress.XtraEditors.LabelControl();
            this.spnStopInterval = new DevExpress.XtraEditors.SpinEdit();
            this.lblYearStartMonth = new DevExpress.XtraEditors.LabelControl();
            this.cboYearStartMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMapProvider = new DevExpress.XtraEditors.LabelControl();
            this.cboMapProvider = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCurrencySymbol = new DevExpress.XtraEditors.LabelControl();
            this.txtCurrencySymbol = new DevExpress.XtraEditors.TextEdit();
            this.lblCurrencyIsoSymbol = new DevExpress.XtraEditors.LabelControl();
            this.txtCurrencyIsoSymbol = new DevExpress.XtraEditors.TextEdit();
            this.chkUseGallons = new DevExpress.XtraEditors.CheckEdit();
            this.lblMileageCostDecimalDigits = new DevExpress.XtraEditors.LabelControl();
            this.spnMileageCostDecimalDigits = new DevExpress.XtraEditors.SpinEdit();
            this.chkIncludeTimeZone = new DevExpress.XtraEditors.CheckEdit();
            this.lblReportsFolder = new DevExpress.XtraEditors.LabelControl();
            this.txtReportsFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblAlternativeReportsFolder = new DevExpress.XtraEditors.LabelControl();
            this.txtAlternativeReportsFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cboDistanceUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnStopInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYearStartMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMapProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencySymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyIsoSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseGallons.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMileageCostDecimalDigits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeTimeZone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportsFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternativeReportsFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDistanceUnit
            // 
            this.lblDistanceUnit.Location = new System.Drawing.Point(12, 15);
            this.lblDistanceUnit.Name = "lblDistanceUnit";
            this.lblDistanceUnit.Text = "Distance Unit:";
            this.lblDistanceUnit.TabIndex = 0;
            // 
            // cboDistanceUnit
            // 
            this.cboDistanceUnit.Location = new System.Drawing.Point(160, 12);
            this.cboDistanceUnit.Name = "cboDistanceUnit";
            this.cboDistanceUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDistanceUnit.Properties.Items.AddRange(new object[] { "Kilometers", "Miles", "Nautical Miles" });
            this.cboDistanceUnit.Size = new System.Drawing.Size(260, 20);
            this.cboDistanceUnit.TabIndex = 1;
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Location = new System.Drawing.Point(12, 41);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Text = "Time Zone:";
            this.lblTimeZone.TabIndex = 2;
            // 
            // tzsTimeZone
            // 
            this.tzsTimeZone.Location = new System.Drawing.Point(160, 38);
            this.tzsTimeZone.Name = "tzsTimeZone";
            this.tzsTimeZone.Size = new System.Drawing.Size(260, 20);
            this.tzsTimeZone.TabIndex = 3;
            // 
            // lblStopInterval
            // 
            this.lblStopInterval.Location = new System.Drawing.Point(12, 67);
            this.lblStopInterval.Name = "lblStopInterval";
            this.lblStopInterval.Text = "Stop Interval (minutes):";
            this.lblStopInterval.TabIndex = 4;
            // 
            // spnStopInterval
            // 
            this.spnStopInterval.Location = new System.Drawing.Point(160, 64);
            this.spnStopInterval.Name = "spnStopInterval";
            this.spnStopInterval.Properties.Mask.EditMask = "d";
            this.spnStopInterval.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spnStopInterval.Properties.MaxValue = new decimal(new int[] { 120, 0, 0, 0 });
            this.spnStopInterval.Size = new System.Drawing.Size(260, 20);
            this.spnStopInterval.TabIndex = 5;
            // 
            // lblYearStartMonth
            // 
            this.lblYearStartMonth.Location = new System.Drawing.Point(12, 93);
            this.lblYearStartMonth.Name = "lblYearStartMonth";
            this.lblYearStartMonth.Text = "Year Start Month:";
            this.lblYearStartMonth.TabIndex = 6;
            // 
            // cboYearStartMonth
            // 
            this.cboYearStartMonth.Location = new System.Drawing.Point(160, 90);
            this.cboYearStartMonth.Name = "cboYearStartMonth";
            this.cboYearStartMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboYearStartMonth.Size = new System.Drawing.Size(260, 20);
            this.cboYearStartMonth.TabIndex = 7;
            // 
            // lblMapProvider
            // 
            this.lblMapProvider.Location = new System.Drawing.Point(12, 119);
            this.lblMapProvider.Name = "lblMapProvider";
            this.lblMapProvider.Text = "Map Provider:";
            this.lblMapProvider.TabIndex = 8;
            // 
            // cboMapProvider
            // 
            this.cboMapProvider.Location = new System.Drawing.Point(160, 116);
            this.cboMapProvider.Name = "cboMapProvider";
            this.cboMapProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboMapProvider.Size = new System.Drawing.Size(260, 20);
            this.cboMapProvider.TabIndex = 9;
            // 
            // lblCurrencySymbol
            // 
            this.lblCurrencySymbol.Location = new System.Drawing.Point(12, 145);
            this.lblCurrencySymbol.Name = "lblCurrencySymbol";
            this.lblCurrencySymbol.Text = "Currency Symbol:";
            this.lblCurrencySymbol.TabIndex = 10;
            // 
            // txtCurrencySymbol
            // 
            this.txtCurrencySymbol.Location = new System.Drawing.Point(160, 142);
            this.txtCurrencySymbol.Name = "txtCurrencySymbol";
            this.txtCurrencySymbol.Size = new System.Drawing.Size(260, 20);
            this.txtCurrencySymbol.TabIndex = 11;
            // 
            // lblCurrencyIsoSymbol
            // 
            this.lblCurrencyIsoSymbol.Location = new System.Drawing.Point(12, 171);
            this.lblCurrencyIsoSymbol.Name = "lblCurrencyIsoSymbol";
            this.lblCurrencyIsoSymbol.Text = "Currency ISO Symbol:";
            this.lblCurrencyIsoSymbol.TabIndex = 12;
            // 
            // txtCurrencyIsoSymbol
            // 
            this.txtCurrencyIsoSymbol.Location = new System.Drawing.Point(160, 168);
            this.txtCurrencyIsoSymbol.Name = "txtCurrencyIsoSymbol";
            this.txtCurrencyIsoSymbol.Size = new System.Drawing.Size(260, 20);
            this.txtCurrencyIsoSymbol.TabIndex = 13;
            // 
            // chkUseGallons
            // 
            this.chkUseGallons.Location = new System.Drawing.Point(160, 194);
            this.chkUseGallons.Name = "chkUseGallons";
            this.chkUseGallons.Properties.Caption = "Use Gallons";
            this.chkUseGallons.Size = new System.Drawing.Size(260, 20);
            this.chkUseGallons.TabIndex = 14;
            // 
            // lblMileageCostDecimalDigits
            // 
            this.lblMileageCostDecimalDigits.Location = new System.Drawing.Point(12, 223);
            this.lblMileageCostDecimalDigits.Name = "lblMileageCostDecimalDigits";
            this.lblMileageCostDecimalDigits.Text = "Mileage Cost Decimals:";
            this.lblMileageCostDecimalDigits.TabIndex = 15;
            // 
            // spnMileageCostDecimalDigits
            // 
            this.spnMileageCostDecimalDigits.Location = new System.Drawing.Point(160, 220);
            this.spnMileageCostDecimalDigits.Name = "spnMileageCostDecimalDigits";
            this.spnMileageCostDecimalDigits.Properties.Mask.EditMask = "d";
            this.spnMileageCostDecimalDigits.Properties.MaxValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.spnMileageCostDecimalDigits.Size = new System.Drawing.Size(260, 20);
            this.spnMileageCostDecimalDigits.TabIndex = 16;
            // 
            // chkIncludeTimeZone
            // 
            this.chkIncludeTimeZone.Location = new System.Drawing.Point(160, 246);
            this.chkIncludeTimeZone.Name = "chkIncludeTimeZone";
            this.chkIncludeTimeZone.Properties.Caption = "Include Time Zones";
            this.chkIncludeTimeZone.Size = new System.Drawing.Size(260, 20);
            this.chkIncludeTimeZone.TabIndex = 17;
            // 
            // lblReportsFolder
            // 
            this.lblReportsFolder.Location = new System.Drawing.Point(12, 275);
            this.lblReportsFolder.Name = "lblReportsFolder";
            this.lblReportsFolder.Text = "Reports Folder:";
            this.lblReportsFolder.TabIndex = 18;
            // 
            // txtReportsFolder
            // 
            this.txtReportsFolder.Location = new System.Drawing.Point(160, 272);
            this.txtReportsFolder.Name = "txtReportsFolder";
            this.txtReportsFolder.Size = new System.Drawing.Size(260, 20);
            this.txtReportsFolder.TabIndex = 19;
            // 
            // lblAlternativeReportsFolder
            // 
            this.lblAlternativeReportsFolder.Location = new System.Drawing.Point(12, 301);
            this.lblAlternativeReportsFolder.Name = "lblAlternativeReportsFolder";
            this.lblAlternativeReportsFolder.Text = "Alternative Reports Folder:";
            this.lblAlternativeReportsFolder.TabIndex = 20;
            // 
            // txtAlternativeReportsFolder
            // 
            this.txtAlternativeReportsFolder.Location = new System.Drawing.Point(160, 298);
            this.txtAlternativeReportsFolder.Name = "txtAlternativeReportsFolder";
            this.txtAlternativeReportsFolder.Size = new System.Drawing.Size(260, 20);
            this.txtAlternativeReportsFolder.TabIndex = 21;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(264, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.TabIndex = 22;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(345, 332);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TabIndex = 23;
            // 
            // form_UserSettingsAdmin
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 367);
            this.Controls.Add(this.lblDistanceUnit);
            this.Controls.Add(this.cboDistanceUnit);
            this.Controls.Add(this.lblTimeZone);
            this.Controls.Add(this.tzsTimeZone);
            this.Controls.Add(this.lblStopInterval);
            this.Controls.Add(this.spnStopInterval);
            this.Controls.Add(this.lblYearStartMonth);
            this.Controls.Add(this.cboYearStartMonth);
            this.Controls.Add(this.lblMapProvider);
            this.Controls.Add(this.cboMapProvider);
            this.Controls.Add(this.lblCurrencySymbol);
            this.Controls.Add(this.txtCurrencySymbol);
            this.Controls.Add(this.lblCurrencyIsoSymbol);
            this.Controls.Add(this.txtCurrencyIsoSymbol);
            this.Controls.Add(this.chkUseGallons);
            this.Controls.Add(this.lblMileageCostDecimalDigits);
            this.Controls.Add(this.spnMileageCostDecimalDigits);
            this.Controls.Add(this.chkIncludeTimeZone);
            this.Controls.Add(this.lblReportsFolder);
            this.Controls.Add(this.txtReportsFolder);
            this.Controls.Add(this.lblAlternativeReportsFolder);
            this.Controls.Add(this.txtAlternativeReportsFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_UserSettingsAdmin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Settings";
            ((System.ComponentModel.ISupportInitialize)(this.cboDistanceUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnStopInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboYearStartMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMapProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencySymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyIsoSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseGallons.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMileageCostDecimalDigits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeTimeZone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportsFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternativeReportsFolder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblDistanceUnit;
        private DevExpress.XtraEditors.ComboBoxEdit cboDistanceUnit;
        private DevExpress.XtraEditors.LabelControl lblTimeZone;
        private DraveTor.UI.Controls.TimeZoneSelector tzsTimeZone;
        private DevExpress.XtraEditors.LabelControl lblStopInterval;
        private DevExpress.XtraEditors.SpinEdit spnStopInterval;
        private DevExpress.XtraEditors.LabelControl lblYearStartMonth;
        private DevExpress.XtraEditors.ComboBoxEdit cboYearStartMonth;
        private DevExpress.XtraEditors.LabelControl lblMapProvider;
        private DevExpress.XtraEditors.ComboBoxEdit cboMapProvider;
        private DevExpress.XtraEditors.LabelControl lblCurrencySymbol;
        private DevExpress.XtraEditors.TextEdit txtCurrencySymbol;
        private DevExpress.XtraEditors.LabelControl lblCurrencyIsoSymbol;
        private DevExpress.XtraEditors.TextEdit txtCurrencyIsoSymbol;
        private DevExpress.XtraEditors.CheckEdit chkUseGallons;
        private DevExpress.XtraEditors.LabelControl lblMileageCostDecimalDigits;
        private DevExpress.XtraEditors.SpinEdit spnMileageCostDecimalDigits;
        private DevExpress.XtraEditors.CheckEdit chkIncludeTimeZone;
        private DevExpress.XtraEditors.LabelControl lblReportsFolder;
        private DevExpress.XtraEditors.TextEdit txtReportsFolder;
        private DevExpress.XtraEditors.LabelControl lblAlternativeReportsFolder;
        private DevExpress.XtraEditors.TextEdit txtAlternativeReportsFolder;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
