namespace DraveTor.UI.Forms
{
    partial class form_TripNew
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
            this.lblStart = new DevExpress.XtraEditors.LabelControl();
            this.dteStart = new DevExpress.XtraEditors.DateEdit();
            this.lblEnd = new DevExpress.XtraEditors.LabelControl();
            this.dteEnd = new DevExpress.XtraEditors.DateEdit();
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.cmbFrom = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.cmbTo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDistance = new DevExpress.XtraEditors.LabelControl();
            this.spnDistance = new DraveTor.Windows.Forms.SpinEdit();
            this.lblTripType = new DevExpress.XtraEditors.LabelControl();
            this.lkpTripType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblReason = new DevExpress.XtraEditors.LabelControl();
            this.txtReason = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dteStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTripType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReason.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(12, 15);
            this.lblStart.Name = "lblStart";
            // 
            // dteStart
            // 
            this.dteStart.Location = new System.Drawing.Point(180, 12);
            this.dteStart.Name = "dteStart";
            this.dteStart.Properties.DisplayFormat.FormatString = "dd MMM yyyy HH:mm";
            this.dteStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStart.Properties.EditFormat.FormatString = "dd MMM yyyy HH:mm";
            this.dteStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteStart.Properties.Mask.EditMask = "dd MMM yyyy HH:mm";
            this.dteStart.Size = new System.Drawing.Size(160, 20);
            this.dteStart.TabIndex = 0;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(12, 41);
            this.lblEnd.Name = "lblEnd";
            // 
            // dteEnd
            // 
            this.dteEnd.Location = new System.Drawing.Point(180, 38);
            this.dteEnd.Name = "dteEnd";
            this.dteEnd.Properties.DisplayFormat.FormatString = "dd MMM yyyy HH:mm";
            this.dteEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEnd.Properties.EditFormat.FormatString = "dd MMM yyyy HH:mm";
            this.dteEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteEnd.Properties.Mask.EditMask = "dd MMM yyyy HH:mm";
            this.dteEnd.Size = new System.Drawing.Size(160, 20);
            this.dteEnd.TabIndex = 1;
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(12, 67);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "From:";
            // 
            // cmbFrom
            // 
            this.cmbFrom.Location = new System.Drawing.Point(180, 64);
            this.cmbFrom.Name = "cmbFrom";
            this.cmbFrom.Size = new System.Drawing.Size(268, 20);
            this.cmbFrom.TabIndex = 2;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(12, 93);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "To:";
            // 
            // cmbTo
            // 
            this.cmbTo.Location = new System.Drawing.Point(180, 90);
            this.cmbTo.Name = "cmbTo";
            this.cmbTo.Size = new System.Drawing.Size(268, 20);
            this.cmbTo.TabIndex = 3;
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(12, 119);
            this.lblDistance.Name = "lblDistance";
            // 
            // spnDistance
            // 
            this.spnDistance.Location = new System.Drawing.Point(180, 116);
            this.spnDistance.Name = "spnDistance";
            this.spnDistance.Properties.Mask.EditMask = "n2";
            this.spnDistance.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            this.spnDistance.Size = new System.Drawing.Size(100, 20);
            this.spnDistance.TabIndex = 4;
            // 
            // lblTripType
            // 
            this.lblTripType.Location = new System.Drawing.Point(12, 145);
            this.lblTripType.Name = "lblTripType";
            this.lblTripType.Text = "Trip type:";
            // 
            // lkpTripType
            // 
            this.lkpTripType.Location = new System.Drawing.Point(180, 142);
            this.lkpTripType.Name = "lkpTripType";
            this.lkpTripType.Properties.DisplayMember = "Description";
            this.lkpTripType.Size = new System.Drawing.Size(268, 20);
            this.lkpTripType.TabIndex = 5;
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(12, 171);
            this.lblReason.Name = "lblReason";
            this.lblReason.Text = "Reason:";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(180, 168);
            this.txtReason.Name = "txtReason";
            this.txtReason.Properties.MaxLength = 255;
            this.txtReason.Size = new System.Drawing.Size(268, 20);
            this.txtReason.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(292, 198);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(373, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_TripNew
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 233);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.dteStart);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.dteEnd);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.cmbFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.cmbTo);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.spnDistance);
            this.Controls.Add(this.lblTripType);
            this.Controls.Add(this.lkpTripType);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_TripNew";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manual Trip...";
            ((System.ComponentModel.ISupportInitialize)(this.dteStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTripType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReason.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblStart;
        private DevExpress.XtraEditors.DateEdit dteStart;
        private DevExpress.XtraEditors.LabelControl lblEnd;
        private DevExpress.XtraEditors.DateEdit dteEnd;
        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFrom;
        private DevExpress.XtraEditors.LabelControl lblTo;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTo;
        private DevExpress.XtraEditors.LabelControl lblDistance;
        private DraveTor.Windows.Forms.SpinEdit spnDistance;
        private DevExpress.XtraEditors.LabelControl lblTripType;
        private DevExpress.XtraEditors.LookUpEdit lkpTripType;
        private DevExpress.XtraEditors.LabelControl lblReason;
        private DevExpress.XtraEditors.TextEdit txtReason;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
