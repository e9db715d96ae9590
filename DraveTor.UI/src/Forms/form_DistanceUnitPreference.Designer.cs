namespace DraveTor.UI.Forms
{
    partial class form_DistanceUnitPreference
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
            this.lblDistanceUnit = new DevExpress.XtraEditors.LabelControl();
            this.cboDistanceUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cboDistanceUnit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDistanceUnit
            // 
            this.lblDistanceUnit.Location = new System.Drawing.Point(12, 15);
            this.lblDistanceUnit.Name = "lblDistanceUnit";
            this.lblDistanceUnit.TabIndex = 0;
            this.lblDistanceUnit.Text = "Distance Unit:";
            // 
            // cboDistanceUnit
            // 
            this.cboDistanceUnit.Location = new System.Drawing.Point(132, 12);
            this.cboDistanceUnit.Name = "cboDistanceUnit";
            this.cboDistanceUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDistanceUnit.Properties.Items.AddRange(new object[] { "Kilometers", "Miles", "Nautical Miles" });
            this.cboDistanceUnit.Size = new System.Drawing.Size(200, 20);
            this.cboDistanceUnit.TabIndex = 1;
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
            // form_DistanceUnitPreference
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 79);
            this.Controls.Add(this.lblDistanceUnit);
            this.Controls.Add(this.cboDistanceUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_DistanceUnitPreference";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Distance Unit Preference...";
            ((System.ComponentModel.ISupportInitialize)(this.cboDistanceUnit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblDistanceUnit;
        private DevExpress.XtraEditors.ComboBoxEdit cboDistanceUnit;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
