namespace DraveTor.UI.Forms
{
    partial class form_VehicleDetails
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
            this.lblRegistration = new DevExpress.XtraEditors.LabelControl();
            this.txtRegistration = new DevExpress.XtraEditors.TextEdit();
            this.lblMake = new DevExpress.XtraEditors.LabelControl();
            this.txtMake = new DevExpress.XtraEditors.TextEdit();
            this.lblYear = new DevExpress.XtraEditors.LabelControl();
            this.txtYear = new DevExpress.XtraEditors.TextEdit();
            this.lblOdometerStart = new DevExpress.XtraEditors.LabelControl();
            this.spnOdometerStart = new DraveTor.Windows.Forms.SpinEdit();
            this.lblPurchaseValue = new DevExpress.XtraEditors.LabelControl();
            this.spnPurchaseValue = new DraveTor.Windows.Forms.SpinEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMake.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnOdometerStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPurchaseValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRegistration
            // 
            this.lblRegistration.Location = new System.Drawing.Point(12, 15);
            this.lblRegistration.Name = "lblRegistration";
            this.lblRegistration.Text = "License/Registration:";
            // 
            // txtRegistration
            // 
            this.txtRegistration.Location = new System.Drawing.Point(160, 12);
            this.txtRegistration.Name = "txtRegistration";
            this.txtRegistration.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRegistration.Properties.MaxLength = 20;
            this.txtRegistration.Size = new System.Drawing.Size(180, 20);
            this.txtRegistration.TabIndex = 0;
            // 
            // lblMake
            // 
            this.lblMake.Location = new System.Drawing.Point(12, 41);
            this.lblMake.Name = "lblMake";
            this.lblMake.Text = "Make:";
            // 
            // txtMake
            // 
            this.txtMake.Location = new System.Drawing.Point(160, 38);
            this.txtMake.Name = "txtMake";
            this.txtMake.Size = new System.Drawing.Size(180, 20);
            this.txtMake.TabIndex = 1;
            // 
            // lblYear
            // 
            this.lblYear.Location = new System.Drawing.Point(12, 67);
            this.lblYear.Name = "lblYear";
            this.lblYear.Text = "Year:";
            // 
            // txtYear
            // 
            this.txtYear.Location = new System.Drawing.Point(160, 64);
            this.txtYear.Name = "txtYear";
            this.txtYear.Properties.MaxLength = 4;
            this.txtYear.Size = new System.Drawing.Size(60, 20);
            this.txtYear.TabIndex = 2;
            // 
            // lblOdometerStart
            // 
            this.lblOdometerStart.Location = new System.Drawing.Point(12, 93);
            this.lblOdometerStart.Name = "lblOdometerStart";
            // 
            // spnOdometerStart
            // 
            this.spnOdometerStart.Location = new System.Drawing.Point(160, 90);
            this.spnOdometerStart.Name = "spnOdometerStart";
            this.spnOdometerStart.Properties.Mask.EditMask = "d";
            this.spnOdometerStart.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spnOdometerStart.Size = new System.Drawing.Size(100, 20);
            this.spnOdometerStart.TabIndex = 3;
            // 
            // lblPurchaseValue
            // 
            this.lblPurchaseValue.Location = new System.Drawing.Point(12, 119);
            this.lblPurchaseValue.Name = "lblPurchaseValue";
            // 
            // spnPurchaseValue
            // 
            this.spnPurchaseValue.Location = new System.Drawing.Point(160, 116);
            this.spnPurchaseValue.Name = "spnPurchaseValue";
            this.spnPurchaseValue.Properties.Mask.EditMask = "d";
            this.spnPurchaseValue.Properties.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.spnPurchaseValue.Size = new System.Drawing.Size(100, 20);
            this.spnPurchaseValue.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(184, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(265, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_VehicleDetails
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 185);
            this.Controls.Add(this.lblRegistration);
            this.Controls.Add(this.txtRegistration);
            this.Controls.Add(this.lblMake);
            this.Controls.Add(this.txtMake);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.txtYear);
            this.Controls.Add(this.lblOdometerStart);
            this.Controls.Add(this.spnOdometerStart);
            this.Controls.Add(this.lblPurchaseValue);
            this.Controls.Add(this.spnPurchaseValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_VehicleDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vehicle Details...";
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMake.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnOdometerStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPurchaseValue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblRegistration;
        private DevExpress.XtraEditors.TextEdit txtRegistration;
        private DevExpress.XtraEditors.LabelControl lblMake;
        private DevExpress.XtraEditors.TextEdit txtMake;
        private DevExpress.XtraEditors.LabelControl lblYear;
        private DevExpress.XtraEditors.TextEdit txtYear;
        private DevExpress.XtraEditors.LabelControl lblOdometerStart;
        private DraveTor.Windows.Forms.SpinEdit spnOdometerStart;
        private DevExpress.XtraEditors.LabelControl lblPurchaseValue;
        private DraveTor.Windows.Forms.SpinEdit spnPurchaseValue;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
