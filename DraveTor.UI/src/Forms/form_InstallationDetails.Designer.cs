namespace DraveTor.UI.Forms
{
    partial class form_InstallationDetails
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
            this.lblInstallationId = new DevExpress.XtraEditors.LabelControl();
            this.lblInstallDate = new DevExpress.XtraEditors.LabelControl();
            this.lblUserIdentity = new DevExpress.XtraEditors.LabelControl();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.txtInstallationId = new DevExpress.XtraEditors.TextEdit();
            this.txtInstallDate = new DevExpress.XtraEditors.TextEdit();
            this.txtUserIdentity = new DevExpress.XtraEditors.TextEdit();
            this.txtVersion = new DevExpress.XtraEditors.TextEdit();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblInstallationId
            // 
            this.lblInstallationId.Location = new System.Drawing.Point(12, 15);
            this.lblInstallationId.Name = "lblInstallationId";
            this.lblInstallationId.TabIndex = 0;
            this.lblInstallationId.Text = "Installation Id:";
            // 
            // lblInstallDate
            // 
            this.lblInstallDate.Location = new System.Drawing.Point(12, 41);
            this.lblInstallDate.Name = "lblInstallDate";
            this.lblInstallDate.TabIndex = 2;
            this.lblInstallDate.Text = "Install Date:";
            // 
            // lblUserIdentity
            // 
            this.lblUserIdentity.Location = new System.Drawing.Point(12, 67);
            this.lblUserIdentity.Name = "lblUserIdentity";
            this.lblUserIdentity.TabIndex = 4;
            this.lblUserIdentity.Text = "Windows User:";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 93);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TabIndex = 6;
            this.lblVersion.Text = "Version:";
            // 
            // txtInstallationId
            // 
            this.txtInstallationId.Location = new System.Drawing.Point(110, 12);
            this.txtInstallationId.Name = "txtInstallationId";
            this.txtInstallationId.Properties.ReadOnly = true;
            this.txtInstallationId.Size = new System.Drawing.Size(260, 20);
            this.txtInstallationId.TabIndex = 1;
            // 
            // txtInstallDate
            // 
            this.txtInstallDate.Location = new System.Drawing.Point(110, 38);
            this.txtInstallDate.Name = "txtInstallDate";
            this.txtInstallDate.Properties.ReadOnly = true;
            this.txtInstallDate.Size = new System.Drawing.Size(260, 20);
            this.txtInstallDate.TabIndex = 3;
            // 
            // txtUserIdentity
            // 
            this.txtUserIdentity.Location = new System.Drawing.Point(110, 64);
            this.txtUserIdentity.Name = "txtUserIdentity";
            this.txtUserIdentity.Properties.ReadOnly = true;
            this.txtUserIdentity.Size = new System.Drawing.Size(260, 20);
            this.txtUserIdentity.TabIndex = 5;
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(110, 90);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Properties.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(260, 20);
            this.txtVersion.TabIndex = 7;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(214, 124);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 8;
            this.btnCopy.Text = "C&opy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(295, 124);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "&Close";
            // 
            // form_InstallationDetails
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(382, 159);
            this.Controls.Add(this.lblInstallationId);
            this.Controls.Add(this.txtInstallationId);
            this.Controls.Add(this.lblInstallDate);
            this.Controls.Add(this.txtInstallDate);
            this.Controls.Add(this.lblUserIdentity);
            this.Controls.Add(this.txtUserIdentity);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_InstallationDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Installation Details...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblInstallationId;
        private DevExpress.XtraEditors.LabelControl lblInstallDate;
        private DevExpress.XtraEditors.LabelControl lblUserIdentity;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.TextEdit txtInstallationId;
        private DevExpress.XtraEditors.TextEdit txtInstallDate;
        private DevExpress.XtraEditors.TextEdit txtUserIdentity;
        private DevExpress.XtraEditors.TextEdit txtVersion;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
