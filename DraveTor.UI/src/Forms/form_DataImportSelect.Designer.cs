namespace DraveTor.UI.Forms
{
    partial class form_DataImportSelect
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
            this.btnAddFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Tick the version 1 vehicles to import:";
            // 
            // smartGrid1
            // 
            this.smartGrid1.AllowCheckBoxRowSelect = true;
            this.smartGrid1.AllowExport = false;
            this.smartGrid1.AllowGroupPanel = false;
            this.smartGrid1.AllowImport = false;
            this.smartGrid1.AllowMultiSelect = true;
            this.smartGrid1.AllowRemoveColumns = false;
            this.smartGrid1.AllowSearch = false;
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.ShowSelectionButtons = true;
            this.smartGrid1.Location = new System.Drawing.Point(12, 34);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.Size = new System.Drawing.Size(560, 250);
            this.smartGrid1.TabIndex = 1;
            // 
            // btnAddFile
            // 
            this.btnAddFile.Location = new System.Drawing.Point(12, 296);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(90, 23);
            this.btnAddFile.TabIndex = 2;
            this.btnAddFile.Text = "&Add File...";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(416, 296);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(497, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_DataImportSelect
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 331);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.btnAddFile);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_DataImportSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Version 1 Vehicles...";

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private DevExpress.XtraEditors.SimpleButton btnAddFile;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
