namespace DraveTor.UI.Forms
{
    partial class form_AgpsDownload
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
            this.lblProgress = new DevExpress.XtraEditors.LabelControl();
            this.prgProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.bgwAgps = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.prgProgress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblProgress.Location = new System.Drawing.Point(12, 12);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(510, 13);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "Download the latest satellite data and load it onto the device, so that it finds its position sooner.";
            // 
            // prgProgress
            // 
            this.prgProgress.Location = new System.Drawing.Point(12, 34);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Properties.Maximum = 100;
            this.prgProgress.Size = new System.Drawing.Size(510, 18);
            this.prgProgress.TabIndex = 1;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(366, 64);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(447, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // bgwAgps
            // 
            this.bgwAgps.WorkerReportsProgress = true;
            this.bgwAgps.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAgps_DoWork);
            this.bgwAgps.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwAgps_ProgressChanged);
            this.bgwAgps.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAgps_RunWorkerCompleted);
            // 
            // form_AgpsDownload
            // 
            this.AcceptButton = this.btnUpdate;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(534, 99);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_AgpsDownload";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Satellite Data (AGPS) Update...";
            ((System.ComponentModel.ISupportInitialize)(this.prgProgress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblProgress;
        private DevExpress.XtraEditors.ProgressBarControl prgProgress;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.ComponentModel.BackgroundWorker bgwAgps;
    }
}
