namespace DraveTor.UI.Forms
{
    partial class form_StopInterval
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
            this.lblStopInterval = new DevExpress.XtraEditors.LabelControl();
            this.spnStopInterval = new DevExpress.XtraEditors.SpinEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.spnStopInterval.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStopInterval
            // 
            this.lblStopInterval.Location = new System.Drawing.Point(12, 15);
            this.lblStopInterval.Name = "lblStopInterval";
            this.lblStopInterval.TabIndex = 0;
            this.lblStopInterval.Text = "Stop Interval (minutes):";
            // 
            // spnStopInterval
            // 
            this.spnStopInterval.Location = new System.Drawing.Point(142, 12);
            this.spnStopInterval.Name = "spnStopInterval";
            this.spnStopInterval.Properties.Mask.EditMask = "d";
            this.spnStopInterval.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spnStopInterval.Properties.MaxValue = new decimal(new int[] { 120, 0, 0, 0 });
            this.spnStopInterval.Size = new System.Drawing.Size(60, 20);
            this.spnStopInterval.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_StopInterval
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 79);
            this.Controls.Add(this.lblStopInterval);
            this.Controls.Add(this.spnStopInterval);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_StopInterval";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stop Interval...";
            ((System.ComponentModel.ISupportInitialize)(this.spnStopInterval.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblStopInterval;
        private DevExpress.XtraEditors.SpinEdit spnStopInterval;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
