namespace DraveTor.UI.Forms
{
    partial class form_VehicleCostEditor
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
            this.lblItemType = new DevExpress.XtraEditors.LabelControl();
            this.cmbItemType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblValue = new DevExpress.XtraEditors.LabelControl();
            this.spnValue = new DraveTor.Windows.Forms.SpinEdit();
            this.lblVolume = new DevExpress.XtraEditors.LabelControl();
            this.spnVolume = new DraveTor.Windows.Forms.SpinEdit();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnAttachments = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dteDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnVolume.Properties)).BeginInit();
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
            this.smartGrid1.Size = new System.Drawing.Size(634, 334);
            this.smartGrid1.TabIndex = 0;
            this.smartGrid1.ObjectsSelected += new DraveTor.Windows.Forms.ObjectsSelectedHandler(this.smartGrid1_ObjectsSelected);
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.lblDate);
            this.pnlEditor.Controls.Add(this.dteDate);
            this.pnlEditor.Controls.Add(this.lblItemType);
            this.pnlEditor.Controls.Add(this.cmbItemType);
            this.pnlEditor.Controls.Add(this.lblDescription);
            this.pnlEditor.Controls.Add(this.txtDescription);
            this.pnlEditor.Controls.Add(this.lblValue);
            this.pnlEditor.Controls.Add(this.spnValue);
            this.pnlEditor.Controls.Add(this.lblVolume);
            this.pnlEditor.Controls.Add(this.spnVolume);
            this.pnlEditor.Controls.Add(this.btnNew);
            this.pnlEditor.Controls.Add(this.btnSave);
            this.pnlEditor.Controls.Add(this.btnDelete);
            this.pnlEditor.Controls.Add(this.btnAttachments);
            this.pnlEditor.Controls.Add(this.btnClose);
            this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEditor.Location = new System.Drawing.Point(3, 337);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Size = new System.Drawing.Size(634, 140);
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
            // lblItemType
            // 
            this.lblItemType.Location = new System.Drawing.Point(0, 35);
            this.lblItemType.Name = "lblItemType";
            this.lblItemType.Text = "Item type:";
            // 
            // cmbItemType
            // 
            this.cmbItemType.Location = new System.Drawing.Point(130, 32);
            this.cmbItemType.Name = "cmbItemType";
            this.cmbItemType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbItemType.Size = new System.Drawing.Size(160, 20);
            this.cmbItemType.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(0, 61);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(130, 58);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.MaxLength = 255;
            this.txtDescription.Size = new System.Drawing.Size(300, 20);
            this.txtDescription.TabIndex = 2;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(0, 87);
            this.lblValue.Name = "lblValue";
            // 
            // spnValue
            // 
            this.spnValue.Location = new System.Drawing.Point(130, 84);
            this.spnValue.Name = "spnValue";
            this.spnValue.Properties.Mask.EditMask = "n2";
            this.spnValue.Properties.MaxValue = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.spnValue.Size = new System.Drawing.Size(120, 20);
            this.spnValue.TabIndex = 3;
            // 
            // lblVolume
            // 
            this.lblVolume.Location = new System.Drawing.Point(0, 113);
            this.lblVolume.Name = "lblVolume";
            // 
            // spnVolume
            // 
            this.spnVolume.Location = new System.Drawing.Point(130, 110);
            this.spnVolume.Name = "spnVolume";
            this.spnVolume.Properties.Mask.EditMask = "n2";
            this.spnVolume.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            this.spnVolume.Size = new System.Drawing.Size(120, 20);
            this.spnVolume.TabIndex = 4;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(538, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(90, 23);
            this.btnNew.TabIndex = 20;
            this.btnNew.Text = "&New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(538, 33);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 23);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(538, 60);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 22;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAttachments
            // 
            this.btnAttachments.Location = new System.Drawing.Point(538, 87);
            this.btnAttachments.Name = "btnAttachments";
            this.btnAttachments.Size = new System.Drawing.Size(90, 23);
            this.btnAttachments.TabIndex = 23;
            this.btnAttachments.Text = "&Attachments";
            this.btnAttachments.Click += new System.EventHandler(this.btnAttachments_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(538, 114);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.TabIndex = 24;
            this.btnClose.Text = "&Close";
            // 
            // form_VehicleCostEditor
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.pnlEditor);
            this.Name = "form_VehicleCostEditor";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vehicle Costs...";
            ((System.ComponentModel.ISupportInitialize)(this.dteDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnVolume.Properties)).EndInit();
            this.pnlEditor.ResumeLayout(false);
            this.pnlEditor.PerformLayout();
            this.ResumeLayout(false);
        }

        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private System.Windows.Forms.Panel pnlEditor;
        private DevExpress.XtraEditors.LabelControl lblDate;
        private DevExpress.XtraEditors.DateEdit dteDate;
        private DevExpress.XtraEditors.LabelControl lblItemType;
        private DevExpress.XtraEditors.ComboBoxEdit cmbItemType;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.LabelControl lblValue;
        private DraveTor.Windows.Forms.SpinEdit spnValue;
        private DevExpress.XtraEditors.LabelControl lblVolume;
        private DraveTor.Windows.Forms.SpinEdit spnVolume;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnAttachments;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
