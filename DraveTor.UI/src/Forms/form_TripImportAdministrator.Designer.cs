namespace DraveTor.UI.Forms
{
    partial class form_TripImportAdministrator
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
            this.lblDatabase = new DevExpress.XtraEditors.LabelControl();
            this.btnDatabase = new DevExpress.XtraEditors.ButtonEdit();
            this.lblVehicle = new DevExpress.XtraEditors.LabelControl();
            this.lkpVehicle = new DevExpress.XtraEditors.LookUpEdit();
            this.smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            this.btnImportTrips = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpVehicle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new System.Drawing.Point(12, 15);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.TabIndex = 0;
            this.lblDatabase.Text = "Database:";
            // 
            // btnDatabase
            // 
            this.btnDatabase.Location = new System.Drawing.Point(100, 12);
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.Size = new System.Drawing.Size(672, 20);
            this.btnDatabase.TabIndex = 1;
            this.btnDatabase.EditValueChanged += new System.EventHandler(this.btnDatabase_EditValueChanged);
            this.btnDatabase.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDatabase_ButtonClick);
            // 
            // lblVehicle
            // 
            this.lblVehicle.Location = new System.Drawing.Point(12, 41);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.TabIndex = 2;
            this.lblVehicle.Text = "Vehicle:";
            // 
            // lkpVehicle
            // 
            this.lkpVehicle.Properties.DisplayMember = "RegistrationNumber";
            this.lkpVehicle.Location = new System.Drawing.Point(100, 38);
            this.lkpVehicle.Name = "lkpVehicle";
            this.lkpVehicle.Size = new System.Drawing.Size(300, 20);
            this.lkpVehicle.TabIndex = 3;
            this.lkpVehicle.EditValueChanged += new System.EventHandler(this.lkpVehicle_EditValueChanged);
            // 
            // smartGrid1
            // 
            this.smartGrid1.AllowCheckBoxRowSelect = true;
            this.smartGrid1.AllowExport = false;
            this.smartGrid1.AllowGroupPanel = false;
            this.smartGrid1.AllowImport = false;
            this.smartGrid1.AllowMultiSelect = true;
            this.smartGrid1.AllowRemoveColumns = false;
            this.smartGrid1.AllowSearch = true;
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.ShowSelectionButtons = true;
            this.smartGrid1.Location = new System.Drawing.Point(12, 64);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.Size = new System.Drawing.Size(760, 320);
            this.smartGrid1.TabIndex = 4;
            // 
            // btnImportTrips
            // 
            this.btnImportTrips.Location = new System.Drawing.Point(616, 396);
            this.btnImportTrips.Name = "btnImportTrips";
            this.btnImportTrips.Size = new System.Drawing.Size(75, 23);
            this.btnImportTrips.TabIndex = 5;
            this.btnImportTrips.Text = "&Import";
            this.btnImportTrips.Click += new System.EventHandler(this.btnImportTrips_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(697, 396);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            // 
            // form_TripImportAdministrator
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(784, 431);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.btnDatabase);
            this.Controls.Add(this.lblVehicle);
            this.Controls.Add(this.lkpVehicle);
            this.Controls.Add(this.smartGrid1);
            this.Controls.Add(this.btnImportTrips);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "form_TripImportAdministrator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Trips From Another Database...";
            ((System.ComponentModel.ISupportInitialize)(this.btnDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpVehicle.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblDatabase;
        private DevExpress.XtraEditors.ButtonEdit btnDatabase;
        private DevExpress.XtraEditors.LabelControl lblVehicle;
        private DevExpress.XtraEditors.LookUpEdit lkpVehicle;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private DevExpress.XtraEditors.SimpleButton btnImportTrips;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
