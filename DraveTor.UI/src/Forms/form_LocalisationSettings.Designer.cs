namespace DraveTor.UI.Forms
{
    partial class form_LocalisationSettings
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
            this.chkUseSystemLocale = new DevExpress.XtraEditors.CheckEdit();
            this.lblRegion = new DevExpress.XtraEditors.LabelControl();
            this.cboRegion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSystemLocale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRegion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkUseSystemLocale
            // 
            this.chkUseSystemLocale.Location = new System.Drawing.Point(12, 12);
            this.chkUseSystemLocale.Name = "chkUseSystemLocale";
            this.chkUseSystemLocale.Properties.Caption = "Use the region of this computer";
            this.chkUseSystemLocale.Size = new System.Drawing.Size(360, 20);
            this.chkUseSystemLocale.TabIndex = 0;
            this.chkUseSystemLocale.CheckedChanged += new System.EventHandler(this.chkUseSystemLocale_CheckedChanged);
            // 
            // lblRegion
            // 
            this.lblRegion.Location = new System.Drawing.Point(12, 41);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.TabIndex = 1;
            this.lblRegion.Text = "Region:";
            // 
            // cboRegion
            // 
            this.cboRegion.Location = new System.Drawing.Point(132, 38);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboRegion.Size = new System.Drawing.Size(240, 20);
            this.cboRegion.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_LocalisationSettings
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 105);
            this.Controls.Add(this.chkUseSystemLocale);
            this.Controls.Add(this.lblRegion);
            this.Controls.Add(this.cboRegion);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_LocalisationSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Localisation Settings...";
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSystemLocale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRegion.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckEdit chkUseSystemLocale;
        private DevExpress.XtraEditors.LabelControl lblRegion;
        private DevExpress.XtraEditors.ComboBoxEdit cboRegion;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
