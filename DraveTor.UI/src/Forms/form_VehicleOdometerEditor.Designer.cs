namespace DraveTor.UI.Forms
{
    partial class form_VehicleOdometerEditor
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
            this.smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.lblDate = new DevExpress.XtraEditors.LabelControl();
            this.dteDate = new DevExpress.XtraEditors.DateEdit();
            this.lblReading = new DevExpress.XtraEditors.LabelControl();
            this.spnReading = new DraveTor.Windows.Forms.SpinEdit();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dteDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnReading.Properties)).BeginInit();
            this.pnlEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // smartGrid1
            // 
            this.smartGrid1.AllowExport = false;
            this.smartGrid1.AllowGroupPanel = false;
            this.smartGrid1.AllowImport = false;
            this.smartGrid1.AllowMultiSelect = false;
            this.smartGrid1.AllowRemoveColumns = false;
            this.smartGrid1.AllowSearch = false;
            this.smartGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smartGrid1.Location = new System.Drawing.Point(3, 3);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.ShowSelectionButtons = false;
            this.smartGrid1.Size = new System.Drawing.Size(474, 302);
            this.smartGrid1.TabIndex = 0;
            this.smartGrid1.ObjectsSelected += new DraveTor.Windows.Forms.ObjectsSelectedHandler(this.smartGrid1_ObjectsSelected);
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.lblDate);
            this.pnlEditor.Controls.Add(this.dteDate);
            this.pnlEditor.Controls.Add(this.lblReading);
            this.pnlEditor.Controls.Add(this.spnReading);
            this.pnlEditor.Controls.Add(this.btnNew);
            this.pnlEditor.Controls.Add(this.btnSave);
            this.pnlEditor.Controls.Add(this.btnDelete);
            this.pnlEditor.Controls.Add(this.btnClose);
            this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEditor.Location = new System.Drawing.Point(3, 305);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Size = new System.Drawing.Size(474, 112);
            this.pnlEditor.TabIndex = 1;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(0, 9);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "Date:";
            // 
            // dteDate
            // 
            this.dteDate.Location = new System.Drawing.Point(130, 6);
            this.dteDate.Name = "dteDate";
            this.dteDate.Properties.DisplayFormat.FormatString = "dd MMM yyyy HH:mm";
            this.dteDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteDate.Properties.EditFormat.FormatString = "dd MMM yyyy HH:mm";
            this.dteDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteDate.Properties.Mask.EditMask = "dd MMM yyyy HH:mm";
            this.dteDate.Size = new System.Drawing.Size(160, 20);
            this.dteDate.TabIndex = 0;
            // 
            // lblReading
            // 
            this.lblReading.Location = new System.Drawing.Point(0, 35);
            this.lblReading.Name = "lblReading";
            // 
            // spnReading
            // 
            this.spnReading.Location = new System.Drawing.Point(130, 32);
            this.spnReading.Name = "spnReading";
            this.spnReading.Properties.Mask.EditMask = "n2";
            this.spnReading.Properties.MaxValue = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.spnReading.Size = new System.Drawing.Size(120, 20);
            this.spnReading.TabIndex = 1;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(378, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(90, 23);
            this.btnNew.TabIndex = 20;
            this.btnNew.Text = "&New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(378, 33);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 23);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(378, 60);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 22;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(378, 87);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "&Close";
            // 
            // form_VehicleOdometerEditor
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(480, 420);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.pnlEditor);
            this.Name = "form_VehicleOdometerEditor";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Odometer Readings...";
            ((System.ComponentModel.ISupportInitialize)(this.dteDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnReading.Properties)).EndInit();
            this.pnlEditor.ResumeLayout(false);
            this.pnlEditor.PerformLayout();
            this.ResumeLayout(false);
        }

        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private System.Windows.Forms.Panel pnlEditor;
        private DevExpress.XtraEditors.LabelControl lblDate;
        private DevExpress.XtraEditors.DateEdit dteDate;
        private DevExpress.XtraEditors.LabelControl lblReading;
        private DraveTor.Windows.Forms.SpinEdit spnReading;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
