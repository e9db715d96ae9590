using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraveTor.UI.Forms
{
    partial class form_SentientViewer
    {
        private System.IO.MemoryStream _dockedPanelsLayoutStream;
        private System.Windows.Forms.Timer _timerAdministratorTools;
        private System.Windows.Forms.Timer _timerSupportTools;
        #region Start Support Tools Timer
        private void StartSupportToolsTimer()
        {
            if (_timerSupportTools == null)
            {
                _timerSupportTools = new System.Windows.Forms.Timer();
                _timerSupportTools.Interval = 600000; //10 Minutes * 60,000
                _timerSupportTools.Enabled = true;
                _timerSupportTools.Tick += new EventHandler(_timerSupportTools_Tick);
            }
            else
            {
                _timerSupportTools.Stop();
            }
            _timerSupportTools.Start();
        } 
        #endregion //Start Support Tools Timer
        private System.Drawing.Image _mapToPrint;
        private const float PIXELS_TO_CENTIMETERS_FACTOR = 3.8709676f;
        private System.Drawing.RectangleF _lastActualPrintableArea = System.Drawing.RectangleF.Empty;
        private System.Drawing.PointF _printLocation = System.Drawing.Point.Empty;
        private bool _suspendDockPanelMenuLayout = false;
        private bool _isFullScreen = false;
        private FormWindowState _previousWindowState;
        public form_SentientViewer()
        {
            InitializeComponent();
        }

        private void _timerSupportTools_Tick(object sender, EventArgs e)
        {
            _timerSupportTools.Stop();
            this.pgSupportTools.Visible = false;
        }

        #region Start Admin Tools Timer
        private void StartAdminToolsTimer()
        {
            if (_timerAdministratorTools == null)
            {
                _timerAdministratorTools = new System.Windows.Forms.Timer();
                _timerAdministratorTools.Interval = 600000; //10 Minutes * 60,000
                _timerAdministratorTools.Enabled = true;
                _timerAdministratorTools.Tick += new EventHandler(_timerAdministratorTools_Tick);
            }
            else
            {
                _timerAdministratorTools.Stop();
            }
            _timerAdministratorTools.Start();
        } 
        #endregion //Start Admin Tools Timer

        private void _timerAdministratorTools_Tick(object sender, EventArgs e)
        {
            _timerAdministratorTools.Stop();
            this.pgAdministratorTools.Visible = false;
        }

        #region Misc Event Handlers

        private void adminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pgAdministratorTools.Visible == true)
            {
                this.pgAdministratorTools.Visible = false;
                return;
            }
            #region Access Admin Menu
            string _res = DraveTor.Windows.Forms.InputText.Show("Please enter the administrator password",
                "Administrator Mode...", true);
            string _devPass = Program.SupportKeys[0];
            if (!string.IsNullOrEmpty(_devPass) && _devPass.Equals(_res))
            {
                this.pgAdministratorTools.Visible = true;
                this.StartAdminToolsTimer();
            }
            else
            {
                this.pgAdministratorTools.Visible = false;
            }
            #endregion //Access Admin Menu
        }

        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pgSupportTools.Visible == true)
            {
                this.pgSupportTools.Visible = false;
                return;
            }
            #region Access Support Menu
            string _res = DraveTor.Windows.Forms.InputText.Show("Please enter the support password",
                "Support Mode...", true);
            string _devPass = Program.SupportKeys[1];
            if (!string.IsNullOrEmpty(_devPass) && _devPass.Equals(_res))
            {
                this.pgSupportTools.Visible = true;
                this.StartSupportToolsTimer();
            }
            else
            {
                this.pgSupportTools.Visible = false;
            }
            #endregion //Access Support Menu
        }



        #endregion //Misc Event Handlers
        #region Docking Panels


        protected override void OnLoad(System.EventArgs e)
        {
            try
            {
                _dockedPanelsLayoutStream = new System.IO.MemoryStream();
                dockManager1.SaveLayoutToStream(_dockedPanelsLayoutStream);
            }
            catch
            {
            }
            base.OnLoad(e);
        }

        private void ResetPanels()
        {
            if (_dockedPanelsLayoutStream != null)
            {
                _dockedPanelsLayoutStream.Seek(0, System.IO.SeekOrigin.Begin);
                dockManager1.RestoreLayoutFromStream(_dockedPanelsLayoutStream);
            }
            RefreshDockedPanelsPopupMenu();
        }

        private void RefreshDockedPanelsPopupMenu()
        {
            if (_suspendDockPanelMenuLayout == true)
                return;
            popupMenu1.ItemLinks.Clear();
            foreach (DevExpress.XtraBars.Docking.DockPanel panel in dockManager1.Panels)
            {
                DevExpress.XtraBars.BarCheckItem item = new DevExpress.XtraBars.BarCheckItem(this.ribbon.Manager, panel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Hidden);
                item.GroupIndex = 1;
                item.Caption = panel.Text;
                item.Tag = panel;
                popupMenu1.AddItem(item);
                item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDockingPanels_ItemClick);
            }
        }

        private void btnRibbonDockingPanels_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var panel = e.Item.Tag as DevExpress.XtraBars.Docking.DockPanel;
            if (panel != null)
            {
                if (panel.RootPanel != null)
                {
                    panel = panel.RootPanel;
                }
                if (panel.Dock == DevExpress.XtraBars.Docking.DockingStyle.Float) panel.Show();
                else
                {
                    if (panel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
                        panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
                }
                dockManager1.ActivePanel = panel;
            }
        } 
        #endregion //Docking Panels

        private void dockManager1_PanelStateChanged(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            RefreshDockedPanelsPopupMenu();
        }

        #region Handling Full Screen
        private void btnRibbonFullScreen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        } 
        private void SharedToggleFullScreen()
        {
            _suspendDockPanelMenuLayout = true;
            _isFullScreen = !_isFullScreen;
            if (_isFullScreen == true)
            {
                _previousWindowState = this.WindowState;
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                foreach (DevExpress.XtraBars.Docking.DockPanel panel in dockManager1.Panels)
                    panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            }
            else
            {
                this.WindowState = _previousWindowState;
                ResetPanels();
            }
            ribbon.Minimized = _isFullScreen;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_TripEdit));
            if (_isFullScreen == true)
            {
                btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                btnTitleRestoreScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image")));
                btnTitleRestoreScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image")));
                btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.Caption = "Restore Screen";
            }
            else
            {
                btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnTitleRestoreScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
                btnTitleRestoreScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
                btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));
                btnRibbonFullScreen.Caption = "Full Screen";
            }
            _suspendDockPanelMenuLayout = false;
            RefreshDockedPanelsPopupMenu();
        }

        private void btnTitleRestoreScreen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedToggleFullScreen();
        } 
        #endregion //Handling Full Screen
        #region Printing Methods and Events
        private void btnTitlePrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedPrintMap();
        }

        private void SharedPrintMap()
        {
            #region Print Dialog
            sentientViewer1.BringToFront(); 
            sentientViewer1.Refresh();
            Application.DoEvents();

            // Configure the dialog and display it
            PrintDialog dialog = new PrintDialog();
            dialog.Document = printDocument1;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Allow the user to preview the document
                PrintPreviewDialog oPPVWDialog = new PrintPreviewDialog();
                oPPVWDialog.Document = printDocument1;

                //Land only
                oPPVWDialog.Document.DefaultPageSettings.Landscape = true;
                if (oPPVWDialog.ShowDialog() == DialogResult.OK)
                {
                    // Print the document
                    oPPVWDialog.Document.Print();
                }
            }
            #endregion //Print Dialog
        }

        private void Document_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void Document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (_mapToPrint == null)
            {
                e.Cancel = true;
            }

            if (e.Cancel == false)
            {
                float _pageLeft = (float)((_printLocation.X * 10f) * PIXELS_TO_CENTIMETERS_FACTOR) + e.PageSettings.PrintableArea.X;
                float _pageTop = (float)((_printLocation.Y * 10f) * PIXELS_TO_CENTIMETERS_FACTOR) + e.PageSettings.PrintableArea.Y;
                _lastActualPrintableArea = System.Drawing.RectangleF.Empty;
                //We add in the top and left margin as well to ensure we don't 
                //overshoot the edge of the printable area
                if (e.PageSettings.Landscape == true)
                {
                    _lastActualPrintableArea = new System.Drawing.RectangleF(
                        0, 0,
                        (float)(e.PageSettings.PrintableArea.Height - (_pageTop * 2)),
                        (float)(e.PageSettings.PrintableArea.Width - (_pageLeft * 2)));
                }
                else
                {
                    _lastActualPrintableArea = new System.Drawing.RectangleF(
                        0, 0,
                        (float)(e.PageSettings.PrintableArea.Width - (_pageLeft * 2)),
                        (float)(e.PageSettings.PrintableArea.Height - (_pageTop * 2)));
                }
                Image _print = _mapToPrint;
                #region Crop
                if (_print.Width > _lastActualPrintableArea.Width ||
                    _print.Height > _lastActualPrintableArea.Height)
                {
                    //Crop
                    float _centreX = ((_print.Width / 2) - (_lastActualPrintableArea.Width / 2));
                    float _centreY = ((_print.Height / 2) - (_lastActualPrintableArea.Height / 2));
                    float _width = _lastActualPrintableArea.Width;
                    float _height = _lastActualPrintableArea.Height;
                    if (_centreX < 0)
                        _centreX = 0;
                    if (_centreY < 0)
                        _centreY = 0;
                    System.Drawing.RectangleF _rect = new System.Drawing.RectangleF(_centreX,
                        _centreY, _width, _height);
                    _print = DraveTor.Utilities.ImageUtil.ImageCrop(_print,
                        System.Drawing.Rectangle.Truncate(_rect));
                } 
                #endregion //Crop
                #region Text On Top
                _print = DraveTor.Utilities.ImageUtil.ImageDrawText(_print, "");
                #endregion //Text On Top
                #region Greyscale
                if (e.PageSettings.PrinterSettings.SupportsColor == false)
                    _print = DraveTor.Utilities.ImageUtil.ImageGreyscale(_print);
                #endregion //Greyscale
                System.Drawing.PointF _leftTop = System.Drawing.Point.Empty;
                e.Graphics.DrawImage(_print, _leftTop);
            }
            sentientViewer1.Refresh();
        }
        #endregion //Printing Methods and Events
        #region Navigation Events
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.zoomNavigate.Value += 1;
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.zoomNavigate.Value -= 1;
        } 
        #endregion //Navigation Events

        private void btnRibbonStartSentientViewer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            sentientViewer1.StartServer(8777, 8778);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_SentientViewer));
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
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem5 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem6 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem7 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnRibbonSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonCancel = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonMapProviderGoogleWorldTerrain = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonDockingPanels = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnRibbonPrint = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonFullScreen = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleRestoreScreen = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitlePrint = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleZoomTripMiddle = new DevExpress.XtraBars.BarButtonItem();
            this.btnTitleDockingPanels = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonResetWindows = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonZoomTripFit = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonStartSentientViewer = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonStopSentientViewer = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonPauseSentientViewer = new DevExpress.XtraBars.BarButtonItem();
            this.btnRibbonMatchClientResolution = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.pgAdministratorTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.pgSupportTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.pnlMapNavigation = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.zoomNavigate = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNavigateCenter = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateRight = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnNavigateDown = new DevExpress.XtraEditors.SimpleButton();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyCoordinatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPersonalLocationNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createPersonalLocationNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRibbonMapProviderOviTerrain = new DevExpress.XtraBars.BarButtonItem();
            this.sentientViewer1 = new DraveTor.Sentient.SentientViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.pnlMapNavigation.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnRibbonSave,
            this.btnRibbonCancel,
            this.btnRibbonMapProviderGoogleWorldTerrain,
            this.btnRibbonDockingPanels,
            this.btnRibbonPrint,
            this.btnRibbonFullScreen,
            this.btnTitleRestoreScreen,
            this.btnTitlePrint,
            this.btnTitleZoomTripMiddle,
            this.btnTitleDockingPanels,
            this.btnRibbonResetWindows,
            this.btnRibbonZoomTripFit,
            this.btnRibbonStartSentientViewer,
            this.btnRibbonStopSentientViewer,
            this.btnRibbonPauseSentientViewer,
            this.btnRibbonMatchClientResolution});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 72;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.pgAdministratorTools,
            this.pgSupportTools});
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleRestoreScreen);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitlePrint);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleZoomTripMiddle);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleDockingPanels);
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.Size = new System.Drawing.Size(1038, 144);
            // 
            // btnRibbonSave
            // 
            this.btnRibbonSave.Caption = "Save";
            this.btnRibbonSave.Enabled = false;
            this.btnRibbonSave.Id = 1;
            this.btnRibbonSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonSave.ImageOptions.Image")));
            this.btnRibbonSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonSave.ImageOptions.LargeImage")));
            this.btnRibbonSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.btnRibbonSave.Name = "btnRibbonSave";
            toolTipTitleItem1.Text = "Save Trip Changes";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Save any changes that you have made to the trip";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Any split trips will automatically be saved and the original trip will be deleted";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnRibbonSave.SuperTip = superToolTip1;
            // 
            // btnRibbonCancel
            // 
            this.btnRibbonCancel.Caption = "Cancel";
            this.btnRibbonCancel.Id = 11;
            this.btnRibbonCancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonCancel.ImageOptions.Image")));
            this.btnRibbonCancel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonCancel.ImageOptions.LargeImage")));
            this.btnRibbonCancel.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.btnRibbonCancel.Name = "btnRibbonCancel";
            toolTipTitleItem3.Text = "Cancel Trip Changes";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Cancel any changes that you may have made to the trip.";
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "Any split trips that you may have made will be discarded and the original trip will be reinstated.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.btnRibbonCancel.SuperTip = superToolTip2;
            // 
            // btnRibbonMapProviderGoogleWorldTerrain
            // 
            this.btnRibbonMapProviderGoogleWorldTerrain.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleWorldTerrain.Caption = "Terrain";
            this.btnRibbonMapProviderGoogleWorldTerrain.Id = 18;
            this.btnRibbonMapProviderGoogleWorldTerrain.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.terrain_large;
            this.btnRibbonMapProviderGoogleWorldTerrain.Name = "btnRibbonMapProviderGoogleWorldTerrain";
            this.btnRibbonMapProviderGoogleWorldTerrain.Tag = "24";
            // 
            // btnRibbonDockingPanels
            // 
            this.btnRibbonDockingPanels.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnRibbonDockingPanels.Caption = "Docking Panels";
            this.btnRibbonDockingPanels.DropDownControl = this.popupMenu1;
            this.btnRibbonDockingPanels.Id = 39;
            this.btnRibbonDockingPanels.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonDockingPanels.ImageOptions.Image")));
            this.btnRibbonDockingPanels.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonDockingPanels.ImageOptions.LargeImage")));
            this.btnRibbonDockingPanels.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.btnRibbonDockingPanels.Name = "btnRibbonDockingPanels";
            toolTipTitleItem5.Text = "Docking Panels";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "View List of Docking Panels.";
            toolTipTitleItem6.LeftIndent = 6;
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipTitleItem6);
            this.btnRibbonDockingPanels.SuperTip = superToolTip3;
            this.btnRibbonDockingPanels.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDockingPanels_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // btnRibbonPrint
            // 
            this.btnRibbonPrint.Caption = "Print";
            this.btnRibbonPrint.Enabled = false;
            this.btnRibbonPrint.Id = 40;
            this.btnRibbonPrint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonPrint.ImageOptions.Image")));
            this.btnRibbonPrint.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonPrint.ImageOptions.LargeImage")));
            this.btnRibbonPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.btnRibbonPrint.Name = "btnRibbonPrint";
            toolTipTitleItem7.Text = "Print Trip";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Print the trip to a selected printer.";
            toolTipTitleItem8.LeftIndent = 6;
            toolTipTitleItem8.Text = "After selecting a printer for the first time while viewing this map, you will see the page outline in a red dashed border.  This is to assist with centering your map printout.";
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem4);
            superToolTip4.Items.Add(toolTipSeparatorItem4);
            superToolTip4.Items.Add(toolTipTitleItem8);
            this.btnRibbonPrint.SuperTip = superToolTip4;
            // 
            // btnRibbonFullScreen
            // 
            this.btnRibbonFullScreen.Caption = "Full Screen";
            this.btnRibbonFullScreen.Id = 41;
            this.btnRibbonFullScreen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image")));
            this.btnRibbonFullScreen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage")));
            this.btnRibbonFullScreen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.btnRibbonFullScreen.Name = "btnRibbonFullScreen";
            toolTipTitleItem9.Text = "Full or Restore Screen";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "View the trip in full screen view or restore the screen to normal size.";
            toolTipTitleItem10.LeftIndent = 6;
            superToolTip5.Items.Add(toolTipTitleItem9);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipSeparatorItem5);
            superToolTip5.Items.Add(toolTipTitleItem10);
            this.btnRibbonFullScreen.SuperTip = superToolTip5;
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
            // btnTitlePrint
            // 
            this.btnTitlePrint.Caption = "Print Trip";
            this.btnTitlePrint.Enabled = false;
            this.btnTitlePrint.Id = 43;
            this.btnTitlePrint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitlePrint.ImageOptions.Image")));
            this.btnTitlePrint.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitlePrint.ImageOptions.LargeImage")));
            this.btnTitlePrint.Name = "btnTitlePrint";
            this.btnTitlePrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitlePrint_ItemClick);
            // 
            // btnTitleZoomTripMiddle
            // 
            this.btnTitleZoomTripMiddle.Caption = "Zoom Trip Middle";
            this.btnTitleZoomTripMiddle.Enabled = false;
            this.btnTitleZoomTripMiddle.Id = 45;
            this.btnTitleZoomTripMiddle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTitleZoomTripMiddle.ImageOptions.Image")));
            this.btnTitleZoomTripMiddle.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTitleZoomTripMiddle.ImageOptions.LargeImage")));
            this.btnTitleZoomTripMiddle.Name = "btnTitleZoomTripMiddle";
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
            this.btnRibbonResetWindows.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.btnRibbonResetWindows.Name = "btnRibbonResetWindows";
            toolTipTitleItem11.Text = "Reset Docked Controls";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Reset all docked control positions.";
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = "When docked controls are closed, this will restore them to there default positions.";
            superToolTip6.Items.Add(toolTipTitleItem11);
            superToolTip6.Items.Add(toolTipItem6);
            superToolTip6.Items.Add(toolTipSeparatorItem6);
            superToolTip6.Items.Add(toolTipTitleItem12);
            this.btnRibbonResetWindows.SuperTip = superToolTip6;
            // 
            // btnRibbonZoomTripFit
            // 
            this.btnRibbonZoomTripFit.Caption = "Fit";
            this.btnRibbonZoomTripFit.Enabled = false;
            this.btnRibbonZoomTripFit.Id = 52;
            this.btnRibbonZoomTripFit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonZoomTripFit.ImageOptions.Image")));
            this.btnRibbonZoomTripFit.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonZoomTripFit.ImageOptions.LargeImage")));
            this.btnRibbonZoomTripFit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.btnRibbonZoomTripFit.Name = "btnRibbonZoomTripFit";
            toolTipTitleItem13.Text = "Fit Map Over Trip Route";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Fit the map over the trip route so that the whole trip can be seen.";
            toolTipTitleItem14.LeftIndent = 6;
            toolTipTitleItem14.Text = "The map will zoom to the most optimal viewable area of the trip such that both the start and end points can be seen at the same time.  The map will also center itself accordingly.";
            superToolTip7.Items.Add(toolTipTitleItem13);
            superToolTip7.Items.Add(toolTipItem7);
            superToolTip7.Items.Add(toolTipSeparatorItem7);
            superToolTip7.Items.Add(toolTipTitleItem14);
            this.btnRibbonZoomTripFit.SuperTip = superToolTip7;
            // 
            // btnRibbonStartSentientViewer
            // 
            this.btnRibbonStartSentientViewer.Caption = "Start";
            this.btnRibbonStartSentientViewer.Id = 67;
            this.btnRibbonStartSentientViewer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonStartSentientViewer.ImageOptions.Image")));
            this.btnRibbonStartSentientViewer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonStartSentientViewer.ImageOptions.LargeImage")));
            this.btnRibbonStartSentientViewer.Name = "btnRibbonStartSentientViewer";
            this.btnRibbonStartSentientViewer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonStartSentientViewer_ItemClick);
            // 
            // btnRibbonStopSentientViewer
            // 
            this.btnRibbonStopSentientViewer.Caption = "Stop";
            this.btnRibbonStopSentientViewer.Id = 68;
            this.btnRibbonStopSentientViewer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonStopSentientViewer.ImageOptions.Image")));
            this.btnRibbonStopSentientViewer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonStopSentientViewer.ImageOptions.LargeImage")));
            this.btnRibbonStopSentientViewer.Name = "btnRibbonStopSentientViewer";
            // 
            // btnRibbonPauseSentientViewer
            // 
            this.btnRibbonPauseSentientViewer.Caption = "Pause";
            this.btnRibbonPauseSentientViewer.Id = 69;
            this.btnRibbonPauseSentientViewer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonPauseSentientViewer.ImageOptions.Image")));
            this.btnRibbonPauseSentientViewer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonPauseSentientViewer.ImageOptions.LargeImage")));
            this.btnRibbonPauseSentientViewer.Name = "btnRibbonPauseSentientViewer";
            // 
            // btnRibbonMatchClientResolution
            // 
            this.btnRibbonMatchClientResolution.Caption = "Match Client Resolution";
            this.btnRibbonMatchClientResolution.Id = 71;
            this.btnRibbonMatchClientResolution.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnRibbonMatchClientResolution.ImageOptions.Image")));
            this.btnRibbonMatchClientResolution.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRibbonMatchClientResolution.ImageOptions.LargeImage")));
            this.btnRibbonMatchClientResolution.Name = "btnRibbonMatchClientResolution";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4,
            this.ribbonPageGroup14});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Trip Tools";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonCancel);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnRibbonPrint);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Trip";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.AllowTextClipping = false;
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonZoomTripFit);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonMatchClientResolution);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Zoom";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.AllowTextClipping = false;
            this.ribbonPageGroup4.Glyph = ((System.Drawing.Image)(resources.GetObject("ribbonPageGroup4.Glyph")));
            this.ribbonPageGroup4.ItemLinks.Add(this.btnRibbonStartSentientViewer);
            this.ribbonPageGroup4.ItemLinks.Add(this.btnRibbonPauseSentientViewer);
            this.ribbonPageGroup4.ItemLinks.Add(this.btnRibbonStopSentientViewer);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Tools";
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
            // pgAdministratorTools
            // 
            this.pgAdministratorTools.Name = "pgAdministratorTools";
            this.pgAdministratorTools.Text = "Administrator Tools";
            this.pgAdministratorTools.Visible = false;
            // 
            // pgSupportTools
            // 
            this.pgSupportTools.Name = "pgSupportTools";
            this.pgSupportTools.Text = "Support Tools";
            this.pgSupportTools.Visible = false;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.pnlMapNavigation});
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
            this.dockManager1.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockManager1_PanelStateChanged);
            this.dockManager1.Expanded += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockManager1_PanelStateChanged);
            this.dockManager1.Collapsed += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockManager1_PanelStateChanged);
            // 
            // pnlMapNavigation
            // 
            this.pnlMapNavigation.Controls.Add(this.dockPanel3_Container);
            this.pnlMapNavigation.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.pnlMapNavigation.DockVertical = DevExpress.Utils.DefaultBoolean.True;
            this.pnlMapNavigation.FloatSize = new System.Drawing.Size(200, 248);
            this.pnlMapNavigation.ID = new System.Guid("68e3e03d-0cbd-4996-be6b-10d73a7fc171");
            this.pnlMapNavigation.Location = new System.Drawing.Point(0, 144);
            this.pnlMapNavigation.Name = "pnlMapNavigation";
            this.pnlMapNavigation.Options.AllowDockAsTabbedDocument = false;
            this.pnlMapNavigation.Options.AllowDockBottom = false;
            this.pnlMapNavigation.Options.AllowDockFill = false;
            this.pnlMapNavigation.Options.AllowDockTop = false;
            this.pnlMapNavigation.Options.ShowMaximizeButton = false;
            this.pnlMapNavigation.OriginalSize = new System.Drawing.Size(123, 200);
            this.pnlMapNavigation.Size = new System.Drawing.Size(123, 542);
            this.pnlMapNavigation.Text = "Navigation";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.tableLayoutPanel1);
            this.dockPanel3_Container.Location = new System.Drawing.Point(4, 25);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(114, 513);
            this.dockPanel3_Container.TabIndex = 0;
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(114, 513);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // zoomNavigate
            // 
            this.zoomNavigate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.zoomNavigate.EditValue = 8;
            this.zoomNavigate.Location = new System.Drawing.Point(48, 63);
            this.zoomNavigate.MenuManager = this.ribbon;
            this.zoomNavigate.Name = "zoomNavigate";
            this.zoomNavigate.Properties.AllowUseMiddleValue = true;
            this.zoomNavigate.Properties.LargeChange = 3;
            this.zoomNavigate.Properties.Maximum = 17;
            this.zoomNavigate.Properties.Middle = 8;
            this.zoomNavigate.Properties.Minimum = 1;
            this.zoomNavigate.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.zoomNavigate.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zoomNavigate.Properties.ShowValueToolTip = true;
            this.zoomNavigate.Size = new System.Drawing.Size(17, 447);
            this.zoomNavigate.TabIndex = 16;
            this.zoomNavigate.Value = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateCenter, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateUp, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateRight, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateLeft, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnNavigateDown, 1, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(29, 2);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(55, 55);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // btnNavigateCenter
            // 
            this.btnNavigateCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateCenter.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_center;
            this.btnNavigateCenter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateCenter.Location = new System.Drawing.Point(15, 15);
            this.btnNavigateCenter.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateCenter.Name = "btnNavigateCenter";
            this.btnNavigateCenter.Size = new System.Drawing.Size(24, 24);
            this.btnNavigateCenter.TabIndex = 0;
            // 
            // btnNavigateUp
            // 
            this.btnNavigateUp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateUp.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_up;
            this.btnNavigateUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateUp.Location = new System.Drawing.Point(15, 0);
            this.btnNavigateUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateUp.Name = "btnNavigateUp";
            this.btnNavigateUp.Size = new System.Drawing.Size(24, 15);
            this.btnNavigateUp.TabIndex = 0;
            // 
            // btnNavigateRight
            // 
            this.btnNavigateRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateRight.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_right;
            this.btnNavigateRight.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateRight.Location = new System.Drawing.Point(39, 15);
            this.btnNavigateRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateRight.Name = "btnNavigateRight";
            this.btnNavigateRight.Size = new System.Drawing.Size(16, 24);
            this.btnNavigateRight.TabIndex = 0;
            // 
            // btnNavigateLeft
            // 
            this.btnNavigateLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateLeft.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_left;
            this.btnNavigateLeft.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateLeft.Location = new System.Drawing.Point(0, 15);
            this.btnNavigateLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateLeft.Name = "btnNavigateLeft";
            this.btnNavigateLeft.Size = new System.Drawing.Size(15, 24);
            this.btnNavigateLeft.TabIndex = 0;
            // 
            // btnNavigateDown
            // 
            this.btnNavigateDown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNavigateDown.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_down;
            this.btnNavigateDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateDown.Location = new System.Drawing.Point(15, 39);
            this.btnNavigateDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateDown.Name = "btnNavigateDown";
            this.btnNavigateDown.Size = new System.Drawing.Size(24, 16);
            this.btnNavigateDown.TabIndex = 0;
            // 
            // printDocument1
            // 
            this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.Document_EndPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.Document_PrintPage);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            // Mono registers a menu shortcut only when it is set before the item is added.
            this.adminToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.A)));
            this.supportToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adminToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.toolStripMenuItem1,
            this.copyCoordinatesToolStripMenuItem,
            this.editPersonalLocationNameToolStripMenuItem,
            this.createPersonalLocationNameToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(250, 164);
            // 
            // adminToolStripMenuItem
            // 
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.adminToolStripMenuItem.Text = "Admin";
            this.adminToolStripMenuItem.Visible = false;
            this.adminToolStripMenuItem.Click += new System.EventHandler(this.adminToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem
            // 
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Visible = false;
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(246, 6);
            // 
            // copyCoordinatesToolStripMenuItem
            // 
            this.copyCoordinatesToolStripMenuItem.Name = "copyCoordinatesToolStripMenuItem";
            this.copyCoordinatesToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.copyCoordinatesToolStripMenuItem.Text = "Copy Coordinates to Clipboard";
            // 
            // editPersonalLocationNameToolStripMenuItem
            // 
            this.editPersonalLocationNameToolStripMenuItem.Name = "editPersonalLocationNameToolStripMenuItem";
            this.editPersonalLocationNameToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.editPersonalLocationNameToolStripMenuItem.Text = "Edit Personal Location Name...";
            // 
            // createPersonalLocationNameToolStripMenuItem
            // 
            this.createPersonalLocationNameToolStripMenuItem.Name = "createPersonalLocationNameToolStripMenuItem";
            this.createPersonalLocationNameToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.createPersonalLocationNameToolStripMenuItem.Text = "Create Personal Location Name...";
            // 
            // btnRibbonMapProviderOviTerrain
            // 
            this.btnRibbonMapProviderOviTerrain.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderOviTerrain.Caption = "Terrain";
            this.btnRibbonMapProviderOviTerrain.Id = 33;
            this.btnRibbonMapProviderOviTerrain.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.terrain_large;
            this.btnRibbonMapProviderOviTerrain.Name = "btnRibbonMapProviderOviTerrain";
            this.btnRibbonMapProviderOviTerrain.Tag = "74";
            // 
            // sentientViewer1
            // 
            this.sentientViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sentientViewer1.Location = new System.Drawing.Point(123, 144);
            this.sentientViewer1.Name = "sentientViewer1";
            this.sentientViewer1.Size = new System.Drawing.Size(915, 542);
            this.sentientViewer1.TabIndex = 5;
            // 
            // form_SentientViewer
            // 
            this.ClientSize = new System.Drawing.Size(1038, 686);
            this.ContextMenuStrip = this.contextMenuStrip2;
            this.Controls.Add(this.sentientViewer1);
            this.Controls.Add(this.pnlMapNavigation);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(777, 528);
            this.Name = "form_SentientViewer";
            this.Ribbon = this.ribbon;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trip Editor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.pnlMapNavigation.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonSave;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonCancel;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderGoogleWorldTerrain;
        private DevExpress.XtraBars.Docking.DockPanel pnlMapNavigation;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraEditors.ZoomTrackBarControl zoomNavigate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnNavigateCenter;
        private DevExpress.XtraEditors.SimpleButton btnNavigateUp;
        private DevExpress.XtraEditors.SimpleButton btnNavigateRight;
        private DevExpress.XtraEditors.SimpleButton btnNavigateLeft;
        private DevExpress.XtraEditors.SimpleButton btnNavigateDown;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.BarButtonItem btnRibbonDockingPanels;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPrint;
        private DevExpress.XtraBars.BarButtonItem btnRibbonFullScreen;
        private DevExpress.XtraBars.BarButtonItem btnTitleRestoreScreen;
        private DevExpress.XtraBars.BarButtonItem btnTitlePrint;
        private DevExpress.XtraBars.BarButtonItem btnTitleZoomTripMiddle;
        private DevExpress.XtraBars.BarButtonItem btnTitleDockingPanels;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonResetWindows;
        private DevExpress.XtraBars.BarButtonItem btnRibbonZoomTripFit;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem adminToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage pgAdministratorTools;
        private DevExpress.XtraBars.Ribbon.RibbonPage pgSupportTools;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyCoordinatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createPersonalLocationNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPersonalLocationNameToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMapProviderOviTerrain;
        private DraveTor.Sentient.SentientViewer sentientViewer1;
        private DevExpress.XtraBars.BarButtonItem btnRibbonStartSentientViewer;
        private DevExpress.XtraBars.BarButtonItem btnRibbonStopSentientViewer;
        private DevExpress.XtraBars.BarButtonItem btnRibbonPauseSentientViewer;
        private DevExpress.XtraBars.BarButtonItem btnRibbonMatchClientResolution;
    }
}
