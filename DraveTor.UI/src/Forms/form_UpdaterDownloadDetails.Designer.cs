namespace DraveTor.UI.Forms
{
    partial class form_UpdaterDownloadDetails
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
            this.lblHeading = new DevExpress.XtraEditors.LabelControl();
            this.memDetails = new DevExpress.XtraEditors.MemoEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memDetails.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeading.Location = new System.Drawing.Point(3, 3);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "A new version is available. Would you like to download it now?";
            // 
            // memDetails
            // 
            this.memDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memDetails.Location = new System.Drawing.Point(3, 22);
            this.memDetails.Name = "memDetails";
            this.memDetails.Properties.ReadOnly = true;
            this.memDetails.Size = new System.Drawing.Size(478, 239);
            this.memDetails.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDownload);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 261);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 27);
            this.panel1.TabIndex = 2;
            // 
            // btnDownload
            // 
            this.btnDownload.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnDownload.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDownload.Location = new System.Drawing.Point(328, 0);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 27);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "&Download";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(403, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Not Now";
            // 
            // form_UpdaterDownloadDetails
            // 
            this.AcceptButton = this.btnDownload;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 291);
            this.Controls.Add(this.memDetails);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.panel1);
            this.Name = "form_UpdaterDownloadDetails";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Software Update Available...";
            ((System.ComponentModel.ISupportInitialize)(this.memDetails.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblHeading;
        private DevExpress.XtraEditors.MemoEdit memDetails;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
