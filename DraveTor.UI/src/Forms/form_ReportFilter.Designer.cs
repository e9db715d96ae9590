namespace DraveTor.UI.Forms
{
    partial class form_ReportFilter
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
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.dtFrom = new DevExpress.XtraEditors.DateEdit();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.dtTo = new DevExpress.XtraEditors.DateEdit();
            this.lblTripDateTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.tzsTripDateTimeZone = new DraveTor.UI.Controls.TimeZoneSelector();
            this.lblTripDateTimeZoneDisplay = new DevExpress.XtraEditors.LabelControl();
            this.tzsTripDateTimeZoneDisplay = new DraveTor.UI.Controls.TimeZoneSelector();
            this.chkIncludeTripTimeZones = new DevExpress.XtraEditors.CheckEdit();
            this.lblTripGrouping = new DevExpress.XtraEditors.LabelControl();
            this.cboTripGrouping = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblBusinessGeoName = new DevExpress.XtraEditors.LabelControl();
            this.lkpBusinessGeoName = new DevExpress.XtraEditors.LookUpEdit();
            this.lblOtherTripType = new DevExpress.XtraEditors.LabelControl();
            this.lkpOtherTripType = new DevExpress.XtraEditors.LookUpEdit();
            this.chkIncludeUnknownTrips = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeDistanceCost = new DevExpress.XtraEditors.CheckEdit();
            this.lblExportType = new DevExpress.XtraEditors.LabelControl();
            this.cboExportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeTripTimeZones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTripGrouping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpBusinessGeoName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpOtherTripType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUnknownTrips.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDistanceCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboExportType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(12, 15);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "From:";
            // 
            // dtFrom
            // 
            this.dtFrom.Location = new System.Drawing.Point(140, 12);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new System.Drawing.Size(150, 20);
            this.dtFrom.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(12, 41);
            this.lblTo.Name = "lblTo";
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "To:";
            // 
            // dtTo
            // 
            this.dtTo.Location = new System.Drawing.Point(140, 38);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new System.Drawing.Size(150, 20);
            this.dtTo.TabIndex = 3;
            // 
            // lblTripDateTimeZone
            // 
            this.lblTripDateTimeZone.Location = new System.Drawing.Point(12, 67);
            this.lblTripDateTimeZone.Name = "lblTripDateTimeZone";
            this.lblTripDateTimeZone.TabIndex = 4;
            this.lblTripDateTimeZone.Text = "Dates in time zone:";
            // 
            // tzsTripDateTimeZone
            // 
            this.tzsTripDateTimeZone.Location = new System.Drawing.Point(140, 64);
            this.tzsTripDateTimeZone.Name = "tzsTripDateTimeZone";
            this.tzsTripDateTimeZone.Size = new System.Drawing.Size(260, 20);
            this.tzsTripDateTimeZone.TabIndex = 5;
            // 
            // lblTripDateTimeZoneDisplay
            // 
            this.lblTripDateTimeZoneDisplay.Location = new System.Drawing.Point(12, 93);
            this.lblTripDateTimeZoneDisplay.Name = "lblTripDateTimeZoneDisplay";
            this.lblTripDateTimeZoneDisplay.TabIndex = 6;
            this.lblTripDateTimeZoneDisplay.Text = "Show times in:";
            // 
            // tzsTripDateTimeZoneDisplay
            // 
            this.tzsTripDateTimeZoneDisplay.Location = new System.Drawing.Point(140, 90);
            this.tzsTripDateTimeZoneDisplay.Name = "tzsTripDateTimeZoneDisplay";
            this.tzsTripDateTimeZoneDisplay.Size = new System.Drawing.Size(260, 20);
            this.tzsTripDateTimeZoneDisplay.TabIndex = 7;
            // 
            // chkIncludeTripTimeZones
            // 
            this.chkIncludeTripTimeZones.Properties.Caption = "Show each trip in its own time zone";
            this.chkIncludeTripTimeZones.Location = new System.Drawing.Point(140, 116);
            this.chkIncludeTripTimeZones.Name = "chkIncludeTripTimeZones";
            this.chkIncludeTripTimeZones.Size = new System.Drawing.Size(260, 19);
            this.chkIncludeTripTimeZones.TabIndex = 8;
            // 
            // lblTripGrouping
            // 
            this.lblTripGrouping.Location = new System.Drawing.Point(12, 145);
            this.lblTripGrouping.Name = "lblTripGrouping";
            this.lblTripGrouping.TabIndex = 9;
            this.lblTripGrouping.Text = "Trips:";
            // 
            // cboTripGrouping
            // 
            this.cboTripGrouping.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboTripGrouping.Location = new System.Drawing.Point(140, 142);
            this.cboTripGrouping.Name = "cboTripGrouping";
            this.cboTripGrouping.Size = new System.Drawing.Size(260, 20);
            this.cboTripGrouping.TabIndex = 10;
            this.cboTripGrouping.SelectedIndexChanged += new System.EventHandler(this.cboTripGrouping_SelectedIndexChanged);
            // 
            // lblBusinessGeoName
            // 
            this.lblBusinessGeoName.Location = new System.Drawing.Point(12, 171);
            this.lblBusinessGeoName.Name = "lblBusinessGeoName";
            this.lblBusinessGeoName.TabIndex = 11;
            this.lblBusinessGeoName.Text = "Business place:";
            // 
            // lkpBusinessGeoName
            // 
            this.lkpBusinessGeoName.Properties.DisplayMember = "Description";
            this.lkpBusinessGeoName.Location = new System.Drawing.Point(140, 168);
            this.lkpBusinessGeoName.Name = "lkpBusinessGeoName";
            this.lkpBusinessGeoName.Size = new System.Drawing.Size(260, 20);
            this.lkpBusinessGeoName.TabIndex = 12;
            // 
            // lblOtherTripType
            // 
            this.lblOtherTripType.Location = new System.Drawing.Point(12, 197);
            this.lblOtherTripType.Name = "lblOtherTripType";
            this.lblOtherTripType.TabIndex = 13;
            this.lblOtherTripType.Text = "Trip type:";
            // 
            // lkpOtherTripType
            // 
            this.lkpOtherTripType.Properties.DisplayMember = "Description";
            this.lkpOtherTripType.Location = new System.Drawing.Point(140, 194);
            this.lkpOtherTripType.Name = "lkpOtherTripType";
            this.lkpOtherTripType.Size = new System.Drawing.Size(260, 20);
            this.lkpOtherTripType.TabIndex = 14;
            // 
            // chkIncludeUnknownTrips
            // 
            this.chkIncludeUnknownTrips.Properties.Caption = "Include unknown trips";
            this.chkIncludeUnknownTrips.Location = new System.Drawing.Point(140, 220);
            this.chkIncludeUnknownTrips.Name = "chkIncludeUnknownTrips";
            this.chkIncludeUnknownTrips.Size = new System.Drawing.Size(260, 19);
            this.chkIncludeUnknownTrips.TabIndex = 15;
            // 
            // chkIncludeDistanceCost
            // 
            this.chkIncludeDistanceCost.Properties.Caption = "Include the distance cost";
            this.chkIncludeDistanceCost.Location = new System.Drawing.Point(140, 246);
            this.chkIncludeDistanceCost.Name = "chkIncludeDistanceCost";
            this.chkIncludeDistanceCost.Size = new System.Drawing.Size(260, 19);
            this.chkIncludeDistanceCost.TabIndex = 16;
            // 
            // lblExportType
            // 
            this.lblExportType.Location = new System.Drawing.Point(12, 275);
            this.lblExportType.Name = "lblExportType";
            this.lblExportType.TabIndex = 17;
            this.lblExportType.Text = "Format:";
            // 
            // cboExportType
            // 
            this.cboExportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboExportType.Location = new System.Drawing.Point(140, 272);
            this.cboExportType.Name = "cboExportType";
            this.cboExportType.Size = new System.Drawing.Size(150, 20);
            this.cboExportType.TabIndex = 18;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(244, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_ReportFilter
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 341);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.lblTripDateTimeZone);
            this.Controls.Add(this.tzsTripDateTimeZone);
            this.Controls.Add(this.lblTripDateTimeZoneDisplay);
            this.Controls.Add(this.tzsTripDateTimeZoneDisplay);
            this.Controls.Add(this.chkIncludeTripTimeZones);
            this.Controls.Add(this.lblTripGrouping);
            this.Controls.Add(this.cboTripGrouping);
            this.Controls.Add(this.lblBusinessGeoName);
            this.Controls.Add(this.lkpBusinessGeoName);
            this.Controls.Add(this.lblOtherTripType);
            this.Controls.Add(this.lkpOtherTripType);
            this.Controls.Add(this.chkIncludeUnknownTrips);
            this.Controls.Add(this.chkIncludeDistanceCost);
            this.Controls.Add(this.lblExportType);
            this.Controls.Add(this.cboExportType);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_ReportFilter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Report...";
            ((System.ComponentModel.ISupportInitialize)(this.dtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeTripTimeZones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTripGrouping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpBusinessGeoName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpOtherTripType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUnknownTrips.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDistanceCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboExportType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.DateEdit dtFrom;
        private DevExpress.XtraEditors.LabelControl lblTo;
        private DevExpress.XtraEditors.DateEdit dtTo;
        private DevExpress.XtraEditors.LabelControl lblTripDateTimeZone;
        private DraveTor.UI.Controls.TimeZoneSelector tzsTripDateTimeZone;
        private DevExpress.XtraEditors.LabelControl lblTripDateTimeZoneDisplay;
        private DraveTor.UI.Controls.TimeZoneSelector tzsTripDateTimeZoneDisplay;
        private DevExpress.XtraEditors.CheckEdit chkIncludeTripTimeZones;
        private DevExpress.XtraEditors.LabelControl lblTripGrouping;
        private DevExpress.XtraEditors.ComboBoxEdit cboTripGrouping;
        private DevExpress.XtraEditors.LabelControl lblBusinessGeoName;
        private DevExpress.XtraEditors.LookUpEdit lkpBusinessGeoName;
        private DevExpress.XtraEditors.LabelControl lblOtherTripType;
        private DevExpress.XtraEditors.LookUpEdit lkpOtherTripType;
        private DevExpress.XtraEditors.CheckEdit chkIncludeUnknownTrips;
        private DevExpress.XtraEditors.CheckEdit chkIncludeDistanceCost;
        private DevExpress.XtraEditors.LabelControl lblExportType;
        private DevExpress.XtraEditors.ComboBoxEdit cboExportType;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
