namespace DraveTor.Windows.Forms
{
    partial class InputDateRange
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
            this.lblPrompt = new DevExpress.XtraEditors.LabelControl();
            this.lblStart = new DevExpress.XtraEditors.LabelControl();
            this.dteStart = new DevExpress.XtraEditors.DateEdit();
            this.lblEnd = new DevExpress.XtraEditors.LabelControl();
            this.dteEnd = new DevExpress.XtraEditors.DateEdit();
            this.lblTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dteStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEnd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(12, 12);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(185, 13);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "Select the first and the last day:";
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(12, 41);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(28, 13);
            this.lblStart.TabIndex = 1;
            this.lblStart.Text = "From:";
            // 
            // dteStart
            // 
            this.dteStart.Location = new System.Drawing.Point(60, 38);
            this.dteStart.Name = "dteStart";
            this.dteStart.Properties.DisplayFormat.FormatString = "dd MMMM yyyy";
            this.dteStart.Size = new System.Drawing.Size(150, 20);
            this.dteStart.TabIndex = 2;
            this.dteStart.EditValueChanged += new System.EventHandler(this.dteDate_EditValueChanged);
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(12, 67);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(16, 13);
            this.lblEnd.TabIndex = 3;
            this.lblEnd.Text = "To:";
            // 
            // dteEnd
            // 
            this.dteEnd.Location = new System.Drawing.Point(60, 64);
            this.dteEnd.Name = "dteEnd";
            this.dteEnd.Properties.DisplayFormat.FormatString = "dd MMMM yyyy";
            this.dteEnd.Size = new System.Drawing.Size(150, 20);
            this.dteEnd.TabIndex = 4;
            this.dteEnd.EditValueChanged += new System.EventHandler(this.dteDate_EditValueChanged);
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Location = new System.Drawing.Point(12, 94);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(60, 13);
            this.lblTimeZone.TabIndex = 5;
            this.lblTimeZone.Text = "lblTimeZone";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(186, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            // 
            // InputDateRange
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 155);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.dteStart);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.dteEnd);
            this.Controls.Add(this.lblTimeZone);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputDateRange";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Date Range...";
            ((System.ComponentModel.ISupportInitialize)(this.dteStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteEnd.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblPrompt;
        private DevExpress.XtraEditors.LabelControl lblStart;
        private DevExpress.XtraEditors.DateEdit dteStart;
        private DevExpress.XtraEditors.LabelControl lblEnd;
        private DevExpress.XtraEditors.DateEdit dteEnd;
        private DevExpress.XtraEditors.LabelControl lblTimeZone;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
