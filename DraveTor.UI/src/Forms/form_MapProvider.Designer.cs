namespace DraveTor.UI.Forms
{
    partial class form_MapProvider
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
            this.lblMapProvider = new DevExpress.XtraEditors.LabelControl();
            this.cboMapProvider = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cboMapProvider.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMapProvider
            // 
            this.lblMapProvider.Location = new System.Drawing.Point(12, 15);
            this.lblMapProvider.Name = "lblMapProvider";
            this.lblMapProvider.TabIndex = 0;
            this.lblMapProvider.Text = "Map Provider:";
            // 
            // cboMapProvider
            // 
            this.cboMapProvider.Location = new System.Drawing.Point(132, 12);
            this.cboMapProvider.Name = "cboMapProvider";
            this.cboMapProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboMapProvider.Size = new System.Drawing.Size(200, 20);
            this.cboMapProvider.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(176, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_MapProvider
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 79);
            this.Controls.Add(this.lblMapProvider);
            this.Controls.Add(this.cboMapProvider);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_MapProvider";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Map Provider...";
            ((System.ComponentModel.ISupportInitialize)(this.cboMapProvider.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblMapProvider;
        private DevExpress.XtraEditors.ComboBoxEdit cboMapProvider;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
