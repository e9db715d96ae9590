namespace DraveTor.UI.Forms
{
    partial class form_UserReportFolders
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
            this.lblReportsFolder = new DevExpress.XtraEditors.LabelControl();
            this.btnReportsFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.lblAlternativeReportsFolder = new DevExpress.XtraEditors.LabelControl();
            this.btnAlternativeReportsFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnReportsFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAlternativeReportsFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReportsFolder
            // 
            this.lblReportsFolder.Location = new System.Drawing.Point(12, 15);
            this.lblReportsFolder.Name = "lblReportsFolder";
            this.lblReportsFolder.TabIndex = 0;
            this.lblReportsFolder.Text = "Reports Folder:";
            // 
            // btnReportsFolder
            // 
            this.btnReportsFolder.Location = new System.Drawing.Point(122, 12);
            this.btnReportsFolder.Name = "btnReportsFolder";
            this.btnReportsFolder.Size = new System.Drawing.Size(300, 20);
            this.btnReportsFolder.TabIndex = 1;
            this.btnReportsFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnFolder_ButtonClick);
            // 
            // lblAlternativeReportsFolder
            // 
            this.lblAlternativeReportsFolder.Location = new System.Drawing.Point(12, 41);
            this.lblAlternativeReportsFolder.Name = "lblAlternativeReportsFolder";
            this.lblAlternativeReportsFolder.TabIndex = 2;
            this.lblAlternativeReportsFolder.Text = "Alternative Folder:";
            // 
            // btnAlternativeReportsFolder
            // 
            this.btnAlternativeReportsFolder.Location = new System.Drawing.Point(122, 38);
            this.btnAlternativeReportsFolder.Name = "btnAlternativeReportsFolder";
            this.btnAlternativeReportsFolder.Size = new System.Drawing.Size(300, 20);
            this.btnAlternativeReportsFolder.TabIndex = 3;
            this.btnAlternativeReportsFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnFolder_ButtonClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(266, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(347, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_UserReportFolders
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 105);
            this.Controls.Add(this.lblReportsFolder);
            this.Controls.Add(this.btnReportsFolder);
            this.Controls.Add(this.lblAlternativeReportsFolder);
            this.Controls.Add(this.btnAlternativeReportsFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_UserReportFolders";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Folders...";
            ((System.ComponentModel.ISupportInitialize)(this.btnReportsFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAlternativeReportsFolder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblReportsFolder;
        private DevExpress.XtraEditors.ButtonEdit btnReportsFolder;
        private DevExpress.XtraEditors.LabelControl lblAlternativeReportsFolder;
        private DevExpress.XtraEditors.ButtonEdit btnAlternativeReportsFolder;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
