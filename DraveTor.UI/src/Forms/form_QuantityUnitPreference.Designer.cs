namespace DraveTor.UI.Forms
{
    partial class form_QuantityUnitPreference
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
            this.lblQuantityUnit = new DevExpress.XtraEditors.LabelControl();
            this.cboQuantityUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cboQuantityUnit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblQuantityUnit
            // 
            this.lblQuantityUnit.Location = new System.Drawing.Point(12, 15);
            this.lblQuantityUnit.Name = "lblQuantityUnit";
            this.lblQuantityUnit.TabIndex = 0;
            this.lblQuantityUnit.Text = "Quantity Unit:";
            // 
            // cboQuantityUnit
            // 
            this.cboQuantityUnit.Location = new System.Drawing.Point(132, 12);
            this.cboQuantityUnit.Name = "cboQuantityUnit";
            this.cboQuantityUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboQuantityUnit.Properties.Items.AddRange(new object[] { "Litres", "Gallons" });
            this.cboQuantityUnit.Size = new System.Drawing.Size(200, 20);
            this.cboQuantityUnit.TabIndex = 1;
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
            // form_QuantityUnitPreference
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 79);
            this.Controls.Add(this.lblQuantityUnit);
            this.Controls.Add(this.cboQuantityUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_QuantityUnitPreference";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quantity Unit Preference...";
            ((System.ComponentModel.ISupportInitialize)(this.cboQuantityUnit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblQuantityUnit;
        private DevExpress.XtraEditors.ComboBoxEdit cboQuantityUnit;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
