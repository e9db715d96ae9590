namespace DraveTor.UI.Forms
{
    partial class form_FormattingOptions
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
            this.lblMileageCostDecimalDigits = new DevExpress.XtraEditors.LabelControl();
            this.spnMileageCostDecimalDigits = new DevExpress.XtraEditors.SpinEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.spnMileageCostDecimalDigits.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMileageCostDecimalDigits
            // 
            this.lblMileageCostDecimalDigits.Location = new System.Drawing.Point(12, 15);
            this.lblMileageCostDecimalDigits.Name = "lblMileageCostDecimalDigits";
            this.lblMileageCostDecimalDigits.TabIndex = 0;
            this.lblMileageCostDecimalDigits.Text = "Mileage Cost Decimals:";
            // 
            // spnMileageCostDecimalDigits
            // 
            this.spnMileageCostDecimalDigits.Location = new System.Drawing.Point(142, 12);
            this.spnMileageCostDecimalDigits.Name = "spnMileageCostDecimalDigits";
            this.spnMileageCostDecimalDigits.Properties.Mask.EditMask = "d";
            this.spnMileageCostDecimalDigits.Properties.MaxValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.spnMileageCostDecimalDigits.Size = new System.Drawing.Size(60, 20);
            this.spnMileageCostDecimalDigits.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(146, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(227, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_FormattingOptions
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 79);
            this.Controls.Add(this.lblMileageCostDecimalDigits);
            this.Controls.Add(this.spnMileageCostDecimalDigits);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_FormattingOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formatting Options...";
            ((System.ComponentModel.ISupportInitialize)(this.spnMileageCostDecimalDigits.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblMileageCostDecimalDigits;
        private DevExpress.XtraEditors.SpinEdit spnMileageCostDecimalDigits;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
