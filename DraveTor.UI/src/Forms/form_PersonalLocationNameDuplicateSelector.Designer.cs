namespace DraveTor.UI.Forms
{
    partial class form_PersonalLocationNameDuplicateSelector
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
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            this.btnKeepNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnUseSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(420, 38);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "lblMessage";
            // 
            // smartGrid1
            // 
            this.smartGrid1.AllowExport = false;
            this.smartGrid1.AllowGroupPanel = false;
            this.smartGrid1.AllowImport = false;
            this.smartGrid1.AllowMultiSelect = false;
            this.smartGrid1.AllowRemoveColumns = false;
            this.smartGrid1.AllowSearch = false;
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.ShowSelectionButtons = false;
            this.smartGrid1.Location = new System.Drawing.Point(12, 56);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.Size = new System.Drawing.Size(420, 160);
            this.smartGrid1.TabIndex = 1;
            // 
            // btnKeepNew
            // 
            this.btnKeepNew.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnKeepNew.Location = new System.Drawing.Point(195, 228);
            this.btnKeepNew.Name = "btnKeepNew";
            this.btnKeepNew.Size = new System.Drawing.Size(75, 23);
            this.btnKeepNew.TabIndex = 2;
            this.btnKeepNew.Text = "&Keep New";
            // 
            // btnUseSelected
            // 
            this.btnUseSelected.Location = new System.Drawing.Point(276, 228);
            this.btnUseSelected.Name = "btnUseSelected";
            this.btnUseSelected.Size = new System.Drawing.Size(75, 23);
            this.btnUseSelected.TabIndex = 3;
            this.btnUseSelected.Text = "&Use Selected";
            this.btnUseSelected.Click += new System.EventHandler(this.btnUseSelected_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(357, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // form_PersonalLocationNameDuplicateSelector
            // 
            this.AcceptButton = this.btnUseSelected;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 263);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.btnKeepNew);
            this.Controls.Add(this.btnUseSelected);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_PersonalLocationNameDuplicateSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Personal Location Name Already Exists...";

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private DevExpress.XtraEditors.SimpleButton btnKeepNew;
        private DevExpress.XtraEditors.SimpleButton btnUseSelected;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
