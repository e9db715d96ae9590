namespace DraveTor.UI.Forms
{
    partial class form_TripAdministrator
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSetVehicleId = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetUserId = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnUndelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnlTripsContainer = new DevExpress.XtraEditors.GroupControl();
            this.smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTripStatus = new System.Windows.Forms.ComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtVehicleId = new DraveTor.Windows.Forms.SpinEdit();
            this.btnApplyFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnVehicleSelector = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTripType = new System.Windows.Forms.ComboBox();
            this.lblVehicle = new DevExpress.XtraEditors.LabelControl();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTripsContainer)).BeginInit();
            this.pnlTripsContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVehicleId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSetVehicleId);
            this.panel2.Controls.Add(this.btnSetUserId);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnUndelete);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 418);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(685, 33);
            this.panel2.TabIndex = 2;
            // 
            // btnSetVehicleId
            // 
            this.btnSetVehicleId.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSetVehicleId.Enabled = false;
            this.btnSetVehicleId.Location = new System.Drawing.Point(280, 0);
            this.btnSetVehicleId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetVehicleId.Name = "btnSetVehicleId";
            this.btnSetVehicleId.Size = new System.Drawing.Size(106, 33);
            this.btnSetVehicleId.TabIndex = 4;
            this.btnSetVehicleId.Text = "Set &Vehicle ID";
            this.btnSetVehicleId.Click += new System.EventHandler(this.btnSetVehicleId_Click);
            // 
            // btnSetUserId
            // 
            this.btnSetUserId.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSetUserId.Enabled = false;
            this.btnSetUserId.Location = new System.Drawing.Point(174, 0);
            this.btnSetUserId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetUserId.Name = "btnSetUserId";
            this.btnSetUserId.Size = new System.Drawing.Size(106, 33);
            this.btnSetUserId.TabIndex = 3;
            this.btnSetUserId.Text = "Set &User ID";
            this.btnSetUserId.Click += new System.EventHandler(this.btnSetUserId_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(87, 0);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(87, 33);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUndelete
            // 
            this.btnUndelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUndelete.Enabled = false;
            this.btnUndelete.Location = new System.Drawing.Point(0, 0);
            this.btnUndelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUndelete.Name = "btnUndelete";
            this.btnUndelete.Size = new System.Drawing.Size(87, 33);
            this.btnUndelete.TabIndex = 1;
            this.btnUndelete.Text = "Undele&te";
            this.btnUndelete.Click += new System.EventHandler(this.btnUndelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(598, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 33);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTripsContainer
            // 
            this.pnlTripsContainer.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTripsContainer.AppearanceCaption.Options.UseFont = true;
            this.pnlTripsContainer.AppearanceCaption.Options.UseTextOptions = true;
            this.pnlTripsContainer.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pnlTripsContainer.Controls.Add(this.smartGrid1);
            this.pnlTripsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTripsContainer.Location = new System.Drawing.Point(3, 78);
            this.pnlTripsContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTripsContainer.Name = "pnlTripsContainer";
            this.pnlTripsContainer.Size = new System.Drawing.Size(685, 340);
            this.pnlTripsContainer.TabIndex = 29;
            this.pnlTripsContainer.Text = "Trips";
            // 
            // smartGrid1
            // 
            this.smartGrid1.AllowCheckBoxRowSelect = false;
            this.smartGrid1.AllowDefaultSelection = true;
            this.smartGrid1.AllowExport = false;
            this.smartGrid1.AllowGroupPanel = false;
            this.smartGrid1.AllowImport = false;
            this.smartGrid1.AllowMultiSelect = true;
            this.smartGrid1.AllowRemoveColumns = false;
            this.smartGrid1.AllowSearch = false;
            this.smartGrid1.BackgroundImage = global::DraveTor.UI.Properties.Resources.background;
            this.smartGrid1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.smartGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smartGrid1.EnableSelector = true;
            this.smartGrid1.Location = new System.Drawing.Point(2, 21);
            this.smartGrid1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.PrependNewRow = false;
            this.smartGrid1.RowHeight = -1;
            this.smartGrid1.SelectorColour = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.ShowSelectionButtons = true;
            this.smartGrid1.Size = new System.Drawing.Size(681, 317);
            this.smartGrid1.TabIndex = 0;
            this.smartGrid1.ObjectRemoved += new DraveTor.Windows.Forms.ObjectRemovedHandler(this.smartGrid1_ObjectRemoved);
            this.smartGrid1.ObjectsSelected += new DraveTor.Windows.Forms.ObjectsSelectedHandler(this.smartGrid1_ObjectsSelected);
            this.smartGrid1.ObjectSelected += new DraveTor.Windows.Forms.ObjectSelectedHandler(this.smartGrid1_ObjectSelected);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(685, 74);
            this.panel1.TabIndex = 30;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cmbTripStatus, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtVehicleId, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApplyFilter, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnVehicleSelector, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbTripType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVehicle, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(685, 74);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cmbTripStatus
            // 
            this.cmbTripStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTripStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTripStatus.FormattingEnabled = true;
            this.cmbTripStatus.Items.AddRange(new object[] {
            "(All)",
            "Deleted",
            "Not Deleted"});
            this.cmbTripStatus.Location = new System.Drawing.Point(396, 30);
            this.cmbTripStatus.Margin = new System.Windows.Forms.Padding(0);
            this.cmbTripStatus.Name = "cmbTripStatus";
            this.cmbTripStatus.Size = new System.Drawing.Size(196, 21);
            this.cmbTripStatus.TabIndex = 1;
            this.cmbTripStatus.SelectedIndexChanged += new System.EventHandler(this.cmbTripStatus_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl2.Location = new System.Drawing.Point(337, 34);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Trip Status:";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl4.Location = new System.Drawing.Point(51, 7);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(51, 13);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Vehicle ID:";
            // 
            // txtVehicleId
            // 
            this.txtVehicleId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVehicleId.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtVehicleId.Location = new System.Drawing.Point(108, 3);
            this.txtVehicleId.Name = "txtVehicleId";
            this.txtVehicleId.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtVehicleId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtVehicleId.Properties.Mask.EditMask = "d";
            this.txtVehicleId.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtVehicleId.Size = new System.Drawing.Size(109, 20);
            this.txtVehicleId.TabIndex = 8;
            this.txtVehicleId.EditValueChanged += new System.EventHandler(this.txtVehicleId_EditValueChanged);
            // 
            // btnApplyFilter
            // 
            this.btnApplyFilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnApplyFilter.Location = new System.Drawing.Point(592, 27);
            this.btnApplyFilter.Margin = new System.Windows.Forms.Padding(0);
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Size = new System.Drawing.Size(80, 27);
            this.btnApplyFilter.TabIndex = 10;
            this.btnApplyFilter.Text = "&Apply";
            this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
            // 
            // btnVehicleSelector
            // 
            this.btnVehicleSelector.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnVehicleSelector.Location = new System.Drawing.Point(220, 0);
            this.btnVehicleSelector.Margin = new System.Windows.Forms.Padding(0);
            this.btnVehicleSelector.Name = "btnVehicleSelector";
            this.btnVehicleSelector.Size = new System.Drawing.Size(37, 27);
            this.btnVehicleSelector.TabIndex = 12;
            this.btnVehicleSelector.Text = "...";
            this.btnVehicleSelector.Click += new System.EventHandler(this.btnVehicleSelector_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl1.Location = new System.Drawing.Point(53, 34);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(49, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Trip Type:";
            // 
            // cmbTripType
            // 
            this.cmbTripType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.cmbTripType, 2);
            this.cmbTripType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTripType.FormattingEnabled = true;
            this.cmbTripType.Items.AddRange(new object[] {
            "(All)",
            "Business",
            "Private",
            "Unclassified"});
            this.cmbTripType.Location = new System.Drawing.Point(105, 30);
            this.cmbTripType.Margin = new System.Windows.Forms.Padding(0);
            this.cmbTripType.Name = "cmbTripType";
            this.cmbTripType.Size = new System.Drawing.Size(193, 21);
            this.cmbTripType.TabIndex = 1;
            this.cmbTripType.SelectedIndexChanged += new System.EventHandler(this.cmbTripType_SelectedIndexChanged);
            // 
            // lblVehicle
            // 
            this.lblVehicle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblVehicle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblVehicle, 2);
            this.lblVehicle.Location = new System.Drawing.Point(301, 4);
            this.lblVehicle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(288, 19);
            this.lblVehicle.TabIndex = 13;
            this.lblVehicle.Text = "(No Vehicle)";
            // 
            // form_TripAdministrator
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(691, 455);
            this.Controls.Add(this.pnlTripsContainer);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(608, 409);
            this.Name = "form_TripAdministrator";
            this.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Text = "Trip Administrator...";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTripsContainer)).EndInit();
            this.pnlTripsContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVehicleId.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnUndelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.GroupControl pnlTripsContainer;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private DevExpress.XtraEditors.SimpleButton btnSetVehicleId;
        private DevExpress.XtraEditors.SimpleButton btnSetUserId;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.ComboBox cmbTripType;
        private System.Windows.Forms.ComboBox cmbTripStatus;
        private DraveTor.Windows.Forms.SpinEdit txtVehicleId;
        private DevExpress.XtraEditors.SimpleButton btnApplyFilter;
        private DevExpress.XtraEditors.SimpleButton btnVehicleSelector;
        private DevExpress.XtraEditors.LabelControl lblVehicle;

    }
}
