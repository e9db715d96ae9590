namespace DraveTor.UI.Forms
{
    partial class form_OldGenerationDeviceNotice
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
            this.memNotice = new DevExpress.XtraEditors.MemoEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memNotice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memNotice
            // 
            this.memNotice.Location = new System.Drawing.Point(12, 12);
            this.memNotice.Name = "memNotice";
            this.memNotice.Properties.ReadOnly = true;
            this.memNotice.Size = new System.Drawing.Size(410, 110);
            this.memNotice.TabStop = false;
            this.memNotice.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(347, 134);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "&OK";
            this.btnOK.TabIndex = 1;
            // 
            // form_OldGenerationDeviceNotice
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(434, 169);
            this.Controls.Add(this.memNotice);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_OldGenerationDeviceNotice";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Older Generation Device...";
            ((System.ComponentModel.ISupportInitialize)(this.memNotice.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.MemoEdit memNotice;
        private DevExpress.XtraEditors.SimpleButton btnOK;
    }
}
