namespace DraveTor.UI.Forms
{
    partial class form_ReportPeriod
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
            this.lblYearStartMonth = new DevExpress.XtraEditors.LabelControl();
            this.cboYearStartMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cboYearStartMonth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblYearStartMonth
            // 
            this.lblYearStartMonth.Location = new System.Drawing.Point(12, 15);
            this.lblYearStartMonth.Name = "lblYearStartMonth";
            this.lblYearStartMonth.TabIndex = 0;
            this.lblYearStartMonth.Text = "Financial Year Starts:";
            // 
            // cboYearStartMonth
            // 
            this.cboYearStartMonth.Location = new System.Drawing.Point(142, 12);
            this.cboYearStartMonth.Name = "cboYearStartMonth";
            this.cboYearStartMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboYearStartMonth.Size = new System.Drawing.Size(160, 20);
            this.cboYearStartMonth.TabIndex = 1;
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
            // form_ReportPeriod
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 79);
            this.Controls.Add(this.lblYearStartMonth);
            this.Controls.Add(this.cboYearStartMonth);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_ReportPeriod";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Period...";
            ((System.ComponentModel.ISupportInitialize)(this.cboYearStartMonth.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblYearStartMonth;
        private DevExpress.XtraEditors.ComboBoxEdit cboYearStartMonth;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
