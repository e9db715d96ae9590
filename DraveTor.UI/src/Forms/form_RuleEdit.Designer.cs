namespace DraveTor.UI.Forms
{
    partial class form_RuleEdit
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
            this.lblPlaces = new DevExpress.XtraEditors.LabelControl();
            this.lblTripType = new DevExpress.XtraEditors.LabelControl();
            this.lkpTripType = new DevExpress.XtraEditors.LookUpEdit();
            this.chkReverse = new DevExpress.XtraEditors.CheckEdit();
            this.lblReason = new DevExpress.XtraEditors.LabelControl();
            this.cmbReason = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTripType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReverse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReason.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPlaces
            // 
            this.lblPlaces.Location = new System.Drawing.Point(12, 12);
            this.lblPlaces.Name = "lblPlaces";
            this.lblPlaces.Size = new System.Drawing.Size(400, 20);
            this.lblPlaces.TabIndex = 0;
            // 
            // lblTripType
            // 
            this.lblTripType.Location = new System.Drawing.Point(12, 41);
            this.lblTripType.Name = "lblTripType";
            this.lblTripType.Text = "Trip type:";
            // 
            // lkpTripType
            // 
            this.lkpTripType.Location = new System.Drawing.Point(110, 38);
            this.lkpTripType.Name = "lkpTripType";
            this.lkpTripType.Properties.DisplayMember = "Description";
            this.lkpTripType.EditValueChanged += new System.EventHandler(this.lkpTripType_EditValueChanged);
            this.lkpTripType.Size = new System.Drawing.Size(302, 20);
            this.lkpTripType.TabIndex = 1;
            // 
            // chkReverse
            // 
            this.chkReverse.Location = new System.Drawing.Point(110, 64);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.Properties.Caption = "Also for trips in the opposite direction";
            this.chkReverse.Size = new System.Drawing.Size(302, 19);
            this.chkReverse.TabIndex = 2;
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(12, 92);
            this.lblReason.Name = "lblReason";
            this.lblReason.Text = "Business reason:";
            // 
            // cmbReason
            // 
            this.cmbReason.Location = new System.Drawing.Point(110, 89);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Enabled = false;
            this.cmbReason.Size = new System.Drawing.Size(302, 20);
            this.cmbReason.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(256, 119);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(337, 119);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_RuleEdit
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 154);
            this.Controls.Add(this.lblPlaces);
            this.Controls.Add(this.lblTripType);
            this.Controls.Add(this.lkpTripType);
            this.Controls.Add(this.chkReverse);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.cmbReason);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_RuleEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automark™ Rule...";
            ((System.ComponentModel.ISupportInitialize)(this.lkpTripType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReverse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReason.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblPlaces;
        private DevExpress.XtraEditors.LabelControl lblTripType;
        private DevExpress.XtraEditors.LookUpEdit lkpTripType;
        private DevExpress.XtraEditors.CheckEdit chkReverse;
        private DevExpress.XtraEditors.LabelControl lblReason;
        private DevExpress.XtraEditors.ComboBoxEdit cmbReason;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
