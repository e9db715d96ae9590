namespace DraveTor.UI.Forms
{
    partial class form_BusinessTripReason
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
            this.lblReason = new DevExpress.XtraEditors.LabelControl();
            this.cmbReason = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkAllSelected = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllSelected.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(12, 15);
            this.lblReason.Name = "lblReason";
            this.lblReason.Text = "Business reason:";
            // 
            // cmbReason
            // 
            this.cmbReason.Location = new System.Drawing.Point(110, 12);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Size = new System.Drawing.Size(312, 20);
            this.cmbReason.TabIndex = 0;
            // 
            // chkAllSelected
            // 
            this.chkAllSelected.Location = new System.Drawing.Point(108, 38);
            this.chkAllSelected.Name = "chkAllSelected";
            this.chkAllSelected.Size = new System.Drawing.Size(314, 19);
            this.chkAllSelected.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(266, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(347, 68);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_BusinessTripReason
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 103);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.cmbReason);
            this.Controls.Add(this.chkAllSelected);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_BusinessTripReason";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Business Reason...";
            ((System.ComponentModel.ISupportInitialize)(this.cmbReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllSelected.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblReason;
        private DevExpress.XtraEditors.ComboBoxEdit cmbReason;
        private DevExpress.XtraEditors.CheckEdit chkAllSelected;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
