namespace DraveTor.UI.Forms
{
    partial class form_TimeZonePreference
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
            this.lblTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.tzsTimeZone = new DraveTor.UI.Controls.TimeZoneSelector();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Location = new System.Drawing.Point(12, 15);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.TabIndex = 0;
            this.lblTimeZone.Text = "Time Zone:";
            // 
            // tzsTimeZone
            // 
            this.tzsTimeZone.Location = new System.Drawing.Point(132, 12);
            this.tzsTimeZone.Name = "tzsTimeZone";
            this.tzsTimeZone.Size = new System.Drawing.Size(300, 20);
            this.tzsTimeZone.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(276, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(357, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_TimeZonePreference
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 79);
            this.Controls.Add(this.lblTimeZone);
            this.Controls.Add(this.tzsTimeZone);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_TimeZonePreference";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Time Zone Preference...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblTimeZone;
        private DraveTor.UI.Controls.TimeZoneSelector tzsTimeZone;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
