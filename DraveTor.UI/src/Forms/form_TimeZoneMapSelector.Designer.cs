namespace DraveTor.UI.Forms
{
    partial class form_TimeZoneMapSelector
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_TimeZoneMapSelector));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            this.Map = new GMap.NET.WindowsForms.GMapControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.zoomNavigate = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNavigatedCenter = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateRight = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateDown = new DevExpress.XtraEditors.SimpleButton();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnRibbonDockingPanels = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonFullScreen = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleRestoreScreen = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleDockingPanels = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonResetWindows = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonTimeZoneCenter = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonLocationSelect = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCancel = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonMeasureDistance = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgLocation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgSupportTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyCoordinatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Map
            // 
            this.Map.Bearing = 0F;
            this.Map.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Map.CanDragMap = true;
            this.Map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Map.EmptyTileColor = System.Drawing.Color.Navy;
            this.Map.GrayScaleMode = false;
            this.Map.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.Map.LevelsKeepInMemmory = 5;
            this.Map.Location = new System.Drawing.Point(117, 144);
            this.Map.MarkersEnabled = true;
            this.Map.MaxZoom = 2;
            this.Map.MinZoom = 2;
            this.Map.MouseWheelZoomEnabled = true;
            this.Map.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.Map.Name = "Map";
            this.Map.NegativeMode = false;
            this.Map.PolygonsEnabled = true;
            this.Map.RetryLoadTile = 0;
            this.Map.RoutesEnabled = true;
            this.Map.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.Map.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.Map.ShowTileGridLines = false;
            this.Map.Size = new System.Drawing.Size(529, 344);
            this.Map.TabIndex = 2;
            this.Map.Zoom = 0D;
            this.Map.OnMapDrag += new GMap.NET.MapDrag(this.Map_OnMapDrag);
            this.Map.OnMapZoomChanged += new GMap.NET.MapZoomChanged(this.Map_OnMapZoomChanged);
            this.Map.Paint += new System.Windows.Forms.PaintEventHandler(this.Map_Paint);
            this.Map.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Map_MouseDoubleClick);
            this.Map.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Map_MouseDown);
            this.Map.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Map_MouseMove);
            this.Map.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Map_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.zoomNavigate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(108, 315);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // zoomNavigate
            // 
            this.zoomNavigate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.zoomNavigate.EditValue = 8;
            this.zoomNavigate.Location = new System.Drawing.Point(45, 63);
            this.zoomNavigate.Name = "zoomNavigate";
            this.zoomNavigate.Properties.AllowUseMiddleValue = true;
            this.zoomNavigate.Properties.LargeChange = 3;
            this.zoomNavigate.Properties.Maximum = 17;
            this.zoomNavigate.Properties.Middle = 8;
            this.zoomNavigate.Properties.Minimum = 1;
            this.zoomNavigate.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.zoomNavigate.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zoomNavigate.Properties.ShowValueToolTip = true;
            this.zoomNavigate.Size = new System.Drawing.Size(17, 249);
            this.zoomNavigate.TabIndex = 16;
            this.zoomNavigate.Value = 8;
            this.zoomNavigate.EditValueChanged += new System.EventHandler(this.zoomNavigate_EditValueChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.Controls.Add(this.btnNavigatedCenter, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateUp, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateRight, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateLeft, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateDown, 1, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(26, 2);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(55, 55);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // btnNavigatedCenter
            // 
            this.btnNavigatedCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigatedCenter.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_center;
            this.btnNavigatedCenter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigatedCenter.Location = new System.Drawing.Point(15, 15);
            this.btnNavigatedCenter.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigatedCenter.Name = "btnNavigatedCenter";
            this.btnNavigatedCenter.Size = new System.Drawing.Size(24, 24);
            this.btnNavigatedCenter.TabIndex = 0;
            this.btnNavigatedCenter.Click += new System.EventHandler(this.btnNavigatedCenter_Click);
            // 
            // btnNavigateUp
            // 
            this.btnNavigateUp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateUp.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_up;
            this.btnNavigateUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateUp.Location = new System.Drawing.Point(15, 0);
            this.btnNavigateUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateUp.Name = "btnNavigateUp";
            this.btnNavigateUp.Size = new System.Drawing.Size(24, 15);
            this.btnNavigateUp.TabIndex = 0;
            this.btnNavigateUp.Click += new System.EventHandler(this.btnNavigateUp_Click);
            // 
            // btnNavigateRight
            // 
            this.btnNavigateRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateRight.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_right;
            this.btnNavigateRight.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateRight.Location = new System.Drawing.Point(39, 15);
            this.btnNavigateRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateRight.Name = "btnNavigateRight";
            this.btnNavigateRight.Size = new System.Drawing.Size(16, 24);
            this.btnNavigateRight.TabIndex = 0;
            this.btnNavigateRight.Click += new System.EventHandler(this.btnNavigateRight_Click);
            // 
            // btnNavigateLeft
            // 
            this.btnNavigateLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateLeft.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_left;
            this.btnNavigateLeft.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateLeft.Location = new System.Drawing.Point(0, 15);
            this.btnNavigateLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateLeft.Name = "btnNavigateLeft";
            this.btnNavigateLeft.Size = new System.Drawing.Size(15, 24);
            this.btnNavigateLeft.TabIndex = 0;
            this.btnNavigateLeft.Click += new System.EventHandler(this.btnNavigateLeft_Click);
            // 
            // btnNavigateDown
            // 
            this.btnNavigateDown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateDown.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_down;
            this.btnNavigateDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateDown.Location = new System.Drawing.Point(15, 39);
            this.btnNavigateDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateDown.Name = "btnNavigateDown";
            this.btnNavigateDown.Size = new System.Drawing.Size(24, 16);
            this.btnNavigateDown.TabIndex = 0;
            this.btnNavigateDown.Click += new System.EventHandler(this.btnNavigateDown_Click);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.FloatSize = new System.Drawing.Size(160, 200);
            this.dockPanel1.ID = new System.Guid("95b0eee6-86b3-44fc-999c-1186312406ab");
            this.dockPanel1.Location = new System.Drawing.Point(0, 144);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Options.AllowDockAsTabbedDocument = false;
            this.dockPanel1.Options.AllowDockBottom = false;
            this.dockPanel1.Options.AllowDockFill = false;
            this.dockPanel1.Options.AllowDockTop = false;
            this.dockPanel1.Options.ShowCloseButton = false;
            this.dockPanel1.Options.ShowMaximizeButton = false;
            this.dockPanel1.OriginalSize = new System.Drawing.Size(117, 200);
            this.dockPanel1.Size = new System.Drawing.Size(117, 344);
            this.dockPanel1.Text = "Navigator";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.tableLayoutPanel1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 25);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(108, 315);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnRibbonDockingPanels,
            this.btnRibbonFullScreen,
            this.btnTitleRestoreScreen,
            this.btnTitleDockingPanels,
            this.btnRibbonResetWindows,
            this.btnRibbonTimeZoneCenter,
            this.btnRibbonLocationSelect,
            this.btnRibbonCancel,
            this.btnRibbonMeasureDistance});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 62;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.pgSupportTools});
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleRestoreScreen);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleDockingPanels);
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.Size = new System.Drawing.Size(646, 144);
            // 
            // btnRibbonDockingPanels
            // 
            this.btnRibbonDockingPanels.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnRibbonDockingPanels.Caption = "Docking Panels";
            this.btnRibbonDockingPanels.DropDownControl = this.popupMenu1;
            this.btnRibbonDockingPanels.Id = 39;
            this.btnRibbonDockingPanels.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonDockingPanels.ImageOptions.Image")));
            this.btnRibbonDockingPanels.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonDockingPanels.ImageOptions.LargeImage")));
            this.btnRibbonDockingPanels.Name = "btnRibbonDockingPanels";
            toolTipTitleItem1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem1.Image")));
            toolTipTitleItem1.Text = "Docking Panels";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "View List of Docking Panels.";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = resources.GetString("toolTipTitleItem2.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnRibbonDockingPanels.SuperTip = superToolTip1;
            // 
            // btnRibbonFullScreen
            // 
            this.btnRibbonFullScreen.Caption = "Full Screen";
            this.btnRibbonFullScreen.Id = 41;
            this.btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
            this.btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));
            this.btnRibbonFullScreen.Name = "btnRibbonFullScreen";
            toolTipTitleItem3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipTitleItem3.Appearance.Options.UseImage = true;
            toolTipTitleItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem3.Image")));
            toolTipTitleItem3.Text = "Full or Restore Screen";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "View the trip in full screen view or restore the screen to normal size.";
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = resources.GetString("toolTipTitleItem4.Text");
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.btnRibbonFullScreen.SuperTip = superToolTip2;
            this.btnRibbonFullScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonFullScreen_ItemClick);
            // 
            // btnTitleRestoreScreen
            // 
            this.btnTitleRestoreScreen.Caption = "Full Screen";
            this.btnTitleRestoreScreen.Id = 42;
            this.btnTitleRestoreScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image")));
            this.btnTitleRestoreScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage")));
            this.btnTitleRestoreScreen.Name = "btnTitleRestoreScreen";
            this.btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnTitleRestoreScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitleRestoreScreen_ItemClick);
            // 
            // btnTitleDockingPanels
            // 
            this.btnTitleDockingPanels.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnTitleDockingPanels.Caption = "Docking Panels";
            this.btnTitleDockingPanels.DropDownControl = this.popupMenu1;
            this.btnTitleDockingPanels.Id = 47;
            this.btnTitleDockingPanels.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleDockingPanels.ImageOptions.Image")));
            this.btnTitleDockingPanels.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleDockingPanels.ImageOptions.LargeImage")));
            this.btnTitleDockingPanels.Name = "btnTitleDockingPanels";
            // 
            // btnRibbonResetWindows
            // 
            this.btnRibbonResetWindows.Caption = "Reset Panels";
            this.btnRibbonResetWindows.Id = 50;
            this.btnRibbonResetWindows.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonResetWindows.ImageOptions.Image")));
            this.btnRibbonResetWindows.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonResetWindows.ImageOptions.LargeImage")));
            this.btnRibbonResetWindows.Name = "btnRibbonResetWindows";
            toolTipTitleItem5.Text = "Reset Docked Controls";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Reset all docked control positions.";
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "When docked controls are closed, this will restore them to there default positions.";
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipTitleItem6);
            this.btnRibbonResetWindows.SuperTip = superToolTip3;
            this.btnRibbonResetWindows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonResetWindows_ItemClick);
            // 
            // btnRibbonTimeZoneCenter
            // 
            this.btnRibbonTimeZoneCenter.Caption = "Zoom";
            this.btnRibbonTimeZoneCenter.Id = 55;
            this.btnRibbonTimeZoneCenter.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonTimeZoneCenter.ImageOptions.Image")));
            this.btnRibbonTimeZoneCenter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonTimeZoneCenter.ImageOptions.LargeImage")));
            this.btnRibbonTimeZoneCenter.Name = "btnRibbonTimeZoneCenter";
            toolTipTitleItem7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            toolTipTitleItem7.Appearance.Options.UseImage = true;
            toolTipTitleItem7.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem7.Image")));
            toolTipTitleItem7.Text = "Zoom Map Over Selected Time Zone";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Zoom the map over the currently selected time zone.";
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnRibbonTimeZoneCenter.SuperTip = superToolTip4;
            this.btnRibbonTimeZoneCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonLocationCenter_ItemClick);
            // 
            // btnRibbonLocationSelect
            // 
            this.btnRibbonLocationSelect.Caption = "Select";
            this.btnRibbonLocationSelect.Id = 57;
            this.btnRibbonLocationSelect.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonLocationSelect.ImageOptions.Image")));
            this.btnRibbonLocationSelect.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonLocationSelect.ImageOptions.LargeImage")));
            this.btnRibbonLocationSelect.Name = "btnRibbonLocationSelect";
            toolTipTitleItem8.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            toolTipTitleItem8.Appearance.Options.UseImage = true;
            toolTipTitleItem8.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem8.Image")));
            toolTipTitleItem8.Text = "Select Time Zone";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Select the currently selected time zone";
            superToolTip5.Items.Add(toolTipTitleItem8);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnRibbonLocationSelect.SuperTip = superToolTip5;
            this.btnRibbonLocationSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonLocationSelect_ItemClick);
            // 
            // btnRibbonCancel
            // 
            this.btnRibbonCancel.Caption = "Cancel";
            this.btnRibbonCancel.Id = 58;
            this.btnRibbonCancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonCancel.ImageOptions.Image")));
            this.btnRibbonCancel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonCancel.ImageOptions.LargeImage")));
            this.btnRibbonCancel.Name = "btnRibbonCancel";
            toolTipTitleItem9.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            toolTipTitleItem9.Appearance.Options.UseImage = true;
            toolTipTitleItem9.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem9.Image")));
            toolTipTitleItem9.Text = "Cancel Time Zone Selection";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Cancel the time zone selection and return to the previous screen.";
            superToolTip6.Items.Add(toolTipTitleItem9);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnRibbonCancel.SuperTip = superToolTip6;
            this.btnRibbonCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // btnRibbonMeasureDistance
            // 
            this.btnRibbonMeasureDistance.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMeasureDistance.Caption = "Measure Distance";
            this.btnRibbonMeasureDistance.Id = 60;
            this.btnRibbonMeasureDistance.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonMeasureDistance.ImageOptions.Image")));
            this.btnRibbonMeasureDistance.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonMeasureDistance.ImageOptions.LargeImage")));
            this.btnRibbonMeasureDistance.Name = "btnRibbonMeasureDistance";
            this.btnRibbonMeasureDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonMeasureDistance_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgLocation,
            this.ribbonPageGroup14});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Time Zone Tools";
            // 
            // pgLocation
            // 
            this.pgLocation.AllowTextClipping = false;
            this.pgLocation.ItemLinks.Add(this.btnRibbonCancel);
            this.pgLocation.ItemLinks.Add(this.btnRibbonLocationSelect);
            this.pgLocation.ItemLinks.Add(this.btnRibbonTimeZoneCenter);
            this.pgLocation.Name = "pgLocation";
            this.pgLocation.Text = "Location";
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.AllowTextClipping = false;
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonDockingPanels);
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonFullScreen);
            this.ribbonPageGroup14.ItemLinks.Add(this.btnRibbonResetWindows);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            this.ribbonPageGroup14.Text = "View";
            // 
            // pgSupportTools
            // 
            this.pgSupportTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.pgSupportTools.Name = "pgSupportTools";
            this.pgSupportTools.Text = "Support Tools";
            this.pgSupportTools.Visible = false;
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonMeasureDistance);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Map Tools";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            // Mono registers a menu shortcut only when it is set before the item is added.
            this.adminToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.A)));
            this.supportToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.S)));
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adminToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.zoomInToolStripMenuItem,
            this.toolStripMenuItem1,
            this.copyCoordinatesToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(239, 120);
            // 
            // adminToolStripMenuItem
            // 
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.adminToolStripMenuItem.Text = "Admin";
            this.adminToolStripMenuItem.Visible = false;
            // 
            // supportToolStripMenuItem
            // 
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Visible = false;
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(235, 6);
            // 
            // copyCoordinatesToolStripMenuItem
            // 
            this.copyCoordinatesToolStripMenuItem.Name = "copyCoordinatesToolStripMenuItem";
            this.copyCoordinatesToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.copyCoordinatesToolStripMenuItem.Text = "Copy Coordinates to Clipboard";
            this.copyCoordinatesToolStripMenuItem.Click += new System.EventHandler(this.copyCoordinatesToolStripMenuItem_Click);
            // 
            // form_TimeZoneMapSelector
            // 
            this.ClientSize = new System.Drawing.Size(646, 488);
            this.ContextMenuStrip = this.contextMenuStrip2;
            this.Controls.Add(this.Map);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.ribbon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "form_TimeZoneMapSelector";
            this.Ribbon = this.ribbon;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Time Zone Selector";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GMap.NET.WindowsForms.GMapControl Map;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ZoomTrackBarControl zoomNavigate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton btnNavigatedCenter;
        private DevExpress.XtraEditors.SimpleButton btnNavigateUp;
        private DevExpress.XtraEditors.SimpleButton btnNavigateRight;
        private DevExpress.XtraEditors.SimpleButton btnNavigateLeft;
        private DevExpress.XtraEditors.SimpleButton btnNavigateDown;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem adminToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyCoordinatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDockingPanels;
        private DevExpress.XtraBars.BarButtonItem btnRibbonFullScreen;
        private DevExpress.XtraBars.BarButtonItem btnTitleRestoreScreen;
        private DevExpress.XtraBars.BarButtonItem btnTitleDockingPanels;
        private DevExpress.XtraBars.BarButtonItem btnRibbonResetWindows;
        private DevExpress.XtraBars.BarButtonItem btnRibbonTimeZoneCenter;
        private DevExpress.XtraBars.BarButtonItem btnRibbonLocationSelect;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCancel;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMeasureDistance;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup pgLocation;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.Ribbon.RibbonPage pgSupportTools;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
    }
}
