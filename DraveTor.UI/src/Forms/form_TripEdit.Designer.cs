#pragma warning disable
using System.Collections.Generic;
using System.Windows.Forms;
using DraveTor.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using DraveTor.UI.Controls;
using Microsoft.VisualBasic;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using DraveTor.Windows.Forms;
using System;
using DevExpress.XtraEditors.Controls;


// ReSharper disable InconsistentNaming
namespace DraveTor.UI.Forms
{
    public partial class form_TripEdit : RibbonForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_TripEdit));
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
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem8 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem9 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem10 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem11 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem12 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem13 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem14 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem30 = new DevExpress.Utils.ToolTipTitleItem();
            ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            btnRibbonSave = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonExportBinaryData = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonSplitTrip = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonZoomTripStart = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonZoomTripEnd = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderBingMap = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonExportKml = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonCleanGpsData = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonCancel = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonDeleteTrip = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderBingSatellite = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleWorldMap = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleWorldSatellite = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderBingHybrid = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleWorldHybrid = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleWorldTerrain = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleChinaMap = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleChinaSatellite = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleChinaHybrid = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleChinaTerrain = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleKoreaMap = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleKoreaSatellite = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderGoogleKoreaHybrid = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderNearMap = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderNearSatellite = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderNearHybrid = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderOpenStreetMap = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderYandexMap = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMapProviderYandexHybrid = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonDockingPanels = new DevExpress.XtraBars.BarButtonItem();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            btnRibbonPrint = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonFullScreen = new DevExpress.XtraBars.BarButtonItem();
            btnTitleRestoreScreen = new DevExpress.XtraBars.BarButtonItem();
            btnTitlePrint = new DevExpress.XtraBars.BarButtonItem();
            btnTitleZoomTripStart = new DevExpress.XtraBars.BarButtonItem();
            btnTitleZoomTripMiddle = new DevExpress.XtraBars.BarButtonItem();
            btnTitleZoomTripEnd = new DevExpress.XtraBars.BarButtonItem();
            btnTitleDockingPanels = new DevExpress.XtraBars.BarButtonItem();
            btnTitlePlayTrip = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonPlayTrip = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonResetWindows = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonZoomTripFit = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonSplitTripPoi = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonInsertPoi = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMeasureDistance = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonOriginalGpsData = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonSmoothKalmann = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonSmoothDouglasPeucker = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonMaskDouglasPeucker = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonGpsDataSplitTrips = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonStreetView = new DevExpress.XtraBars.BarButtonItem();
            btnRibbonListPoi = new DevExpress.XtraBars.BarButtonItem();
            btnMapProvidersTest = new DevExpress.XtraBars.BarLinkContainerItem();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgPoi = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpMapProvidersCommon = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpMapProvidersOther = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup18 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            pgAdministratorTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            pgAdminTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            pgSupportTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            tripSpeedGraph1 = new DraveTor.UI.Controls.TripSpeedGraph();
            dockManager1 = new DevExpress.XtraBars.Docking.DockManager(components);
            pnlTripList = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            pnlTripGraph = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            lblEnd = new DevExpress.XtraEditors.LabelControl();
            lblDateTime = new DevExpress.XtraEditors.LabelControl();
            lblStart = new DevExpress.XtraEditors.LabelControl();
            pnlMapNavigation = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            zoomNavigate = new DevExpress.XtraEditors.ZoomTrackBarControl();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            btnNavigateCenter = new DevExpress.XtraEditors.SimpleButton();
            btnNavigateUp = new DevExpress.XtraEditors.SimpleButton();
            btnNavigateRight = new DevExpress.XtraEditors.SimpleButton();
            btnNavigateLeft = new DevExpress.XtraEditors.SimpleButton();
            btnNavigateDown = new DevExpress.XtraEditors.SimpleButton();
            Map = new GMap.NET.WindowsForms.GMapControl();
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            picMarkerImage = new DevExpress.XtraEditors.PictureEdit();
            contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(components);
            adminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            copyCoordinatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            editPersonalLocationNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            createPersonalLocationNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnRibbonMapProviderOviTerrain = new DevExpress.XtraBars.BarButtonItem();

            ((System.ComponentModel.ISupportInitialize)this.ribbon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dockManager1).BeginInit();
            this.pnlTripList.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.pnlTripGraph.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.pnlMapNavigation.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMarkerImage.Properties)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnRibbonSave,
            this.btnRibbonExportBinaryData,
            this.btnRibbonSplitTrip,
            this.btnRibbonZoomTripStart,
            this.btnRibbonZoomTripEnd,
            this.btnRibbonMapProviderBingMap,
            this.btnRibbonExportKml,
            this.btnRibbonCleanGpsData,
            this.btnRibbonCancel,
            this.btnRibbonDeleteTrip,
            this.btnRibbonMapProviderBingSatellite,
            this.btnRibbonMapProviderGoogleWorldMap,
            this.btnRibbonMapProviderGoogleWorldSatellite,
            this.btnRibbonMapProviderBingHybrid,
            this.btnRibbonMapProviderGoogleWorldHybrid,
            this.btnRibbonMapProviderGoogleWorldTerrain,
            this.btnRibbonMapProviderGoogleChinaMap,
            this.btnRibbonMapProviderGoogleChinaSatellite,
            this.btnRibbonMapProviderGoogleChinaHybrid,
            this.btnRibbonMapProviderGoogleChinaTerrain,
            this.btnRibbonMapProviderGoogleKoreaMap,
            this.btnRibbonMapProviderGoogleKoreaSatellite,
            this.btnRibbonMapProviderGoogleKoreaHybrid,
            this.btnRibbonMapProviderNearMap,
            this.btnRibbonMapProviderNearSatellite,
            this.btnRibbonMapProviderNearHybrid,
            this.btnRibbonMapProviderOpenStreetMap,
            this.btnRibbonMapProviderYandexMap,
            this.btnRibbonMapProviderYandexHybrid,
            this.btnRibbonDockingPanels,
            this.btnRibbonPrint,
            this.btnRibbonFullScreen,
            this.btnTitleRestoreScreen,
            this.btnTitlePrint,
            this.btnTitleZoomTripStart,
            this.btnTitleZoomTripMiddle,
            this.btnTitleZoomTripEnd,
            this.btnTitleDockingPanels,
            this.btnTitlePlayTrip,
            this.btnRibbonPlayTrip,
            this.btnRibbonResetWindows,
            this.btnRibbonZoomTripFit,
            this.btnRibbonSplitTripPoi,
            this.btnRibbonInsertPoi,
            this.btnRibbonMeasureDistance,
            this.btnRibbonOriginalGpsData,
            this.btnRibbonSmoothKalmann,
            this.btnRibbonSmoothDouglasPeucker,
            this.btnRibbonMaskDouglasPeucker,
            this.btnRibbonGpsDataSplitTrips,
            this.btnRibbonStreetView,
            this.btnRibbonListPoi,
            this.btnMapProvidersTest});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 67;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.rpMapProvidersCommon,
            this.rpMapProvidersOther,
            this.pgAdministratorTools,
            this.pgSupportTools});
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleRestoreScreen);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitlePrint);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleZoomTripStart);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleZoomTripMiddle);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleZoomTripEnd);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitlePlayTrip);
            this.ribbon.QuickToolbarItemLinks.Add(this.btnTitleDockingPanels);
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.Size = new System.Drawing.Size(1044, 144);
            this.ribbon.SelectedPageChanged += new System.EventHandler(this.ribbon_SelectedPageChanged);
            // 
            // btnRibbonSave
            // 
            this.btnRibbonSave.Caption = "Save";
            this.btnRibbonSave.Enabled = false;
            this.btnRibbonSave.Id = 1;
            this.btnRibbonSave.ImageOptions.Image = resources.GetObject("btnRibbonSave.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonSave.ImageOptions.LargeImage = resources.GetObject("btnRibbonSave.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.btnRibbonSave.Name = "btnRibbonSave";
            // 
            // superToolTip1
            // 
            toolTipTitleItem1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem1.Image")));
            toolTipTitleItem1.Text = "Save Trip Changes";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Save any changes that you have made to the trip";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Any split trips will automatically be saved and the original trip will be deleted" +
    "";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnRibbonSave.SuperTip = superToolTip1;
            this.btnRibbonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSave_ItemClick);
            // 
            // btnRibbonExportBinaryData
            // 
            this.btnRibbonExportBinaryData.Caption = "Binary Data";
            this.btnRibbonExportBinaryData.Id = 2;
            this.btnRibbonExportBinaryData.Name = "btnRibbonExportBinaryData";
            this.btnRibbonExportBinaryData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonExportBinaryData_ItemClick);
            // 
            // btnRibbonSplitTrip
            // 
            this.btnRibbonSplitTrip.Caption = "Split";
            this.btnRibbonSplitTrip.Enabled = false;
            this.btnRibbonSplitTrip.Id = 3;
            this.btnRibbonSplitTrip.ImageOptions.Image = resources.GetObject("btnRibbonSplitTrip.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonSplitTrip.ImageOptions.LargeImage = resources.GetObject("btnRibbonSplitTrip.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonSplitTrip.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.btnRibbonSplitTrip.Name = "btnRibbonSplitTrip";
            // 
            // superToolTip2
            // 
            toolTipTitleItem3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipTitleItem3.Appearance.Options.UseImage = true;
            toolTipTitleItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem3.Image")));
            toolTipTitleItem3.Text = "Split Trip";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Split the trip at the map marker position.";
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "Use the speed graph to set the map marker position by dragging the selector acro" +
    "ss the trip graph.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.btnRibbonSplitTrip.SuperTip = superToolTip2;
            this.btnRibbonSplitTrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSplitTrip_ItemClick);
            // 
            // btnRibbonZoomTripStart
            // 
            this.btnRibbonZoomTripStart.Caption = "Start";
            this.btnRibbonZoomTripStart.Enabled = false;
            this.btnRibbonZoomTripStart.Id = 5;
            this.btnRibbonZoomTripStart.ImageOptions.Image = resources.GetObject("btnRibbonZoomTripStart.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonZoomTripStart.ImageOptions.LargeImage = resources.GetObject("btnRibbonZoomTripStart.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonZoomTripStart.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Home);
            this.btnRibbonZoomTripStart.Name = "btnRibbonZoomTripStart";
            // 
            // superToolTip3
            // 
            toolTipTitleItem5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            toolTipTitleItem5.Appearance.Options.UseImage = true;
            toolTipTitleItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem5.Image")));
            toolTipTitleItem5.Text = "Zoom Map at Start";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Zoom the map at the start of the route.";
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "The map will center itself over the starting point of the route.";
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipTitleItem6);
            this.btnRibbonZoomTripStart.SuperTip = superToolTip3;
            this.btnRibbonZoomTripStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonZoomTripStart_ItemClick);
            // 
            // btnRibbonZoomTripEnd
            // 
            this.btnRibbonZoomTripEnd.Caption = "End";
            this.btnRibbonZoomTripEnd.Enabled = false;
            this.btnRibbonZoomTripEnd.Id = 7;
            this.btnRibbonZoomTripEnd.ImageOptions.Image = resources.GetObject("btnRibbonZoomTripEnd.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonZoomTripEnd.ImageOptions.LargeImage = resources.GetObject("btnRibbonZoomTripEnd.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonZoomTripEnd.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.End);
            this.btnRibbonZoomTripEnd.Name = "btnRibbonZoomTripEnd";
            // 
            // superToolTip4
            // 
            toolTipTitleItem7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            toolTipTitleItem7.Appearance.Options.UseImage = true;
            toolTipTitleItem7.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem7.Image")));
            toolTipTitleItem7.Text = "Zoom Map at End";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Zoom the map at the end of the route.";
            toolTipTitleItem8.LeftIndent = 6;
            toolTipTitleItem8.Text = "The map will center itself over the end point of the route.";
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem4);
            superToolTip4.Items.Add(toolTipSeparatorItem4);
            superToolTip4.Items.Add(toolTipTitleItem8);
            this.btnRibbonZoomTripEnd.SuperTip = superToolTip4;
            this.btnRibbonZoomTripEnd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonZoomTripEnd_ItemClick);
            // 
            // btnRibbonMapProviderBingMap
            // 
            this.btnRibbonMapProviderBingMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderBingMap.Caption = "Map";
            this.btnRibbonMapProviderBingMap.Id = 8;
            this.btnRibbonMapProviderBingMap.ImageOptions.Image = resources.GetObject("btnRibbonMapProviderBingMap.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMapProviderBingMap.ImageOptions.LargeImage = resources.GetObject("btnRibbonMapProviderBingMap.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMapProviderBingMap.Name = "btnRibbonMapProviderBingMap";
            this.btnRibbonMapProviderBingMap.Tag = "11";
            this.btnRibbonMapProviderBingMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonExportKml
            // 
            this.btnRibbonExportKml.Caption = "KML (Google™ Earth)";
            this.btnRibbonExportKml.Enabled = false;
            this.btnRibbonExportKml.Id = 9;
            this.btnRibbonExportKml.ImageOptions.Image = global::DraveTor.UI.Properties.Resources.bolocalization_16x16;
            this.btnRibbonExportKml.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.bolocalization_32x32;
            this.btnRibbonExportKml.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
            this.btnRibbonExportKml.Name = "btnRibbonExportKml";
            // 
            // superToolTip5
            // 
            toolTipTitleItem9.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            toolTipTitleItem9.Appearance.Options.UseImage = true;
            toolTipTitleItem9.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem9.Image")));
            toolTipTitleItem9.Text = "Export Trip to KML";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Export the trip to a KML file which can be imported into Google™ Earth.";
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = "The trip coordinates will be exported into a KML file (Keyhole Markup Language)" +
    ", which in turn can be imported by other applications such a Google™ Earth.";
            superToolTip5.Items.Add(toolTipTitleItem9);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipSeparatorItem5);
            superToolTip5.Items.Add(toolTipTitleItem10);
            this.btnRibbonExportKml.SuperTip = superToolTip5;
            this.btnRibbonExportKml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonExportKml_ItemClick);
            // 
            // btnRibbonCleanGpsData
            // 
            this.btnRibbonCleanGpsData.Caption = "Clean GPS Data";
            this.btnRibbonCleanGpsData.Id = 10;
            this.btnRibbonCleanGpsData.Name = "btnRibbonCleanGpsData";
            this.btnRibbonCleanGpsData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCleanGpsData_ItemClick);
            // 
            // btnRibbonCancel
            // 
            this.btnRibbonCancel.Caption = "Cancel";
            this.btnRibbonCancel.Id = 11;
            this.btnRibbonCancel.ImageOptions.Image = resources.GetObject("btnRibbonCancel.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonCancel.ImageOptions.LargeImage = resources.GetObject("btnRibbonCancel.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonCancel.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.btnRibbonCancel.Name = "btnRibbonCancel";
            // 
            // superToolTip6
            // 
            toolTipTitleItem11.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image5")));
            toolTipTitleItem11.Appearance.Options.UseImage = true;
            toolTipTitleItem11.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem11.Image")));
            toolTipTitleItem11.Text = "Cancel Trip Changes";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Cancel any changes that you may have made to the trip.";
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = "Any split trips that you may have made will be discarded and the original trip " +
    "will be reinstated.";
            superToolTip6.Items.Add(toolTipTitleItem11);
            superToolTip6.Items.Add(toolTipItem6);
            superToolTip6.Items.Add(toolTipSeparatorItem6);
            superToolTip6.Items.Add(toolTipTitleItem12);
            this.btnRibbonCancel.SuperTip = superToolTip6;
            this.btnRibbonCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonCancel_ItemClick);
            // 
            // btnRibbonDeleteTrip
            // 
            this.btnRibbonDeleteTrip.Caption = "Delete";
            this.btnRibbonDeleteTrip.Enabled = false;
            this.btnRibbonDeleteTrip.Id = 12;
            this.btnRibbonDeleteTrip.ImageOptions.Image = resources.GetObject("btnRibbonDeleteTrip.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonDeleteTrip.ImageOptions.LargeImage = resources.GetObject("btnRibbonDeleteTrip.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonDeleteTrip.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.btnRibbonDeleteTrip.Name = "btnRibbonDeleteTrip";
            // 
            // superToolTip7
            // 
            toolTipTitleItem13.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image6")));
            toolTipTitleItem13.Appearance.Options.UseImage = true;
            toolTipTitleItem13.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem13.Image")));
            toolTipTitleItem13.Text = "Delete Trip";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Delete this trip";
            toolTipTitleItem14.LeftIndent = 6;
            toolTipTitleItem14.Text = "Deleting this trip will remove it from your trip list permanently.";
            superToolTip7.Items.Add(toolTipTitleItem13);
            superToolTip7.Items.Add(toolTipItem7);
            superToolTip7.Items.Add(toolTipSeparatorItem7);
            superToolTip7.Items.Add(toolTipTitleItem14);
            this.btnRibbonDeleteTrip.SuperTip = superToolTip7;
            this.btnRibbonDeleteTrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonDeleteTrip_ItemClick);
            // 
            // btnRibbonMapProviderBingSatellite
            // 
            this.btnRibbonMapProviderBingSatellite.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderBingSatellite.Caption = "Satellite";
            this.btnRibbonMapProviderBingSatellite.Id = 13;
            this.btnRibbonMapProviderBingSatellite.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.satellite;
            this.btnRibbonMapProviderBingSatellite.Name = "btnRibbonMapProviderBingSatellite";
            this.btnRibbonMapProviderBingSatellite.Tag = "12";
            this.btnRibbonMapProviderBingSatellite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleWorldMap
            // 
            this.btnRibbonMapProviderGoogleWorldMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleWorldMap.Caption = "Map";
            this.btnRibbonMapProviderGoogleWorldMap.Id = 14;
            this.btnRibbonMapProviderGoogleWorldMap.ImageOptions.Image = resources.GetObject("btnRibbonMapProviderGoogleWorldMap.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMapProviderGoogleWorldMap.ImageOptions.LargeImage = resources.GetObject("btnRibbonMapProviderGoogleWorldMap.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMapProviderGoogleWorldMap.Name = "btnRibbonMapProviderGoogleWorldMap";
            this.btnRibbonMapProviderGoogleWorldMap.Tag = "21";
            this.btnRibbonMapProviderGoogleWorldMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleWorldSatellite
            // 
            this.btnRibbonMapProviderGoogleWorldSatellite.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleWorldSatellite.Caption = "Satellite";
            this.btnRibbonMapProviderGoogleWorldSatellite.Id = 15;
            this.btnRibbonMapProviderGoogleWorldSatellite.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.satellite;
            this.btnRibbonMapProviderGoogleWorldSatellite.Name = "btnRibbonMapProviderGoogleWorldSatellite";
            this.btnRibbonMapProviderGoogleWorldSatellite.Tag = "22";
            this.btnRibbonMapProviderGoogleWorldSatellite.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRibbonMapProviderGoogleWorldSatellite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderBingHybrid
            // 
            this.btnRibbonMapProviderBingHybrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderBingHybrid.Caption = "Hybrid";
            this.btnRibbonMapProviderBingHybrid.Id = 16;
            this.btnRibbonMapProviderBingHybrid.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.hybrid_large;
            this.btnRibbonMapProviderBingHybrid.Name = "btnRibbonMapProviderBingHybrid";
            this.btnRibbonMapProviderBingHybrid.Tag = "13";
            this.btnRibbonMapProviderBingHybrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleWorldHybrid
            // 
            this.btnRibbonMapProviderGoogleWorldHybrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleWorldHybrid.Caption = "Hybrid";
            this.btnRibbonMapProviderGoogleWorldHybrid.Id = 17;
            this.btnRibbonMapProviderGoogleWorldHybrid.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.hybrid_large;
            this.btnRibbonMapProviderGoogleWorldHybrid.Name = "btnRibbonMapProviderGoogleWorldHybrid";
            this.btnRibbonMapProviderGoogleWorldHybrid.Tag = "23";
            this.btnRibbonMapProviderGoogleWorldHybrid.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRibbonMapProviderGoogleWorldHybrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleWorldTerrain
            // 
            this.btnRibbonMapProviderGoogleWorldTerrain.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleWorldTerrain.Caption = "Terrain";
            this.btnRibbonMapProviderGoogleWorldTerrain.Id = 18;
            this.btnRibbonMapProviderGoogleWorldTerrain.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.terrain_large;
            this.btnRibbonMapProviderGoogleWorldTerrain.Name = "btnRibbonMapProviderGoogleWorldTerrain";
            this.btnRibbonMapProviderGoogleWorldTerrain.Tag = "24";
            this.btnRibbonMapProviderGoogleWorldTerrain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleChinaMap
            // 
            this.btnRibbonMapProviderGoogleChinaMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleChinaMap.Caption = "Map";
            this.btnRibbonMapProviderGoogleChinaMap.Id = 19;
            this.btnRibbonMapProviderGoogleChinaMap.ImageOptions.Image = resources.GetObject("btnRibbonMapProviderGoogleChinaMap.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMapProviderGoogleChinaMap.ImageOptions.LargeImage = resources.GetObject("btnRibbonMapProviderGoogleChinaMap.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMapProviderGoogleChinaMap.Name = "btnRibbonMapProviderGoogleChinaMap";
            this.btnRibbonMapProviderGoogleChinaMap.Tag = "31";
            this.btnRibbonMapProviderGoogleChinaMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleChinaSatellite
            // 
            this.btnRibbonMapProviderGoogleChinaSatellite.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleChinaSatellite.Caption = "Satellite";
            this.btnRibbonMapProviderGoogleChinaSatellite.Id = 20;
            this.btnRibbonMapProviderGoogleChinaSatellite.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.satellite;
            this.btnRibbonMapProviderGoogleChinaSatellite.Name = "btnRibbonMapProviderGoogleChinaSatellite";
            this.btnRibbonMapProviderGoogleChinaSatellite.Tag = "32";
            this.btnRibbonMapProviderGoogleChinaSatellite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleChinaHybrid
            // 
            this.btnRibbonMapProviderGoogleChinaHybrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleChinaHybrid.Caption = "Hybrid";
            this.btnRibbonMapProviderGoogleChinaHybrid.Id = 21;
            this.btnRibbonMapProviderGoogleChinaHybrid.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.hybrid_large;
            this.btnRibbonMapProviderGoogleChinaHybrid.Name = "btnRibbonMapProviderGoogleChinaHybrid";
            this.btnRibbonMapProviderGoogleChinaHybrid.Tag = "33";
            this.btnRibbonMapProviderGoogleChinaHybrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleChinaTerrain
            // 
            this.btnRibbonMapProviderGoogleChinaTerrain.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleChinaTerrain.Caption = "Terrain";
            this.btnRibbonMapProviderGoogleChinaTerrain.Id = 22;
            this.btnRibbonMapProviderGoogleChinaTerrain.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.terrain_large;
            this.btnRibbonMapProviderGoogleChinaTerrain.Name = "btnRibbonMapProviderGoogleChinaTerrain";
            this.btnRibbonMapProviderGoogleChinaTerrain.Tag = "34";
            this.btnRibbonMapProviderGoogleChinaTerrain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleKoreaMap
            // 
            this.btnRibbonMapProviderGoogleKoreaMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleKoreaMap.Caption = "Map";
            this.btnRibbonMapProviderGoogleKoreaMap.Id = 23;
            this.btnRibbonMapProviderGoogleKoreaMap.ImageOptions.Image = resources.GetObject("btnRibbonMapProviderGoogleKoreaMap.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMapProviderGoogleKoreaMap.ImageOptions.LargeImage = resources.GetObject("btnRibbonMapProviderGoogleKoreaMap.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMapProviderGoogleKoreaMap.Name = "btnRibbonMapProviderGoogleKoreaMap";
            this.btnRibbonMapProviderGoogleKoreaMap.Tag = "41";
            this.btnRibbonMapProviderGoogleKoreaMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleKoreaSatellite
            // 
            this.btnRibbonMapProviderGoogleKoreaSatellite.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleKoreaSatellite.Caption = "Satellite";
            this.btnRibbonMapProviderGoogleKoreaSatellite.Id = 24;
            this.btnRibbonMapProviderGoogleKoreaSatellite.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.satellite;
            this.btnRibbonMapProviderGoogleKoreaSatellite.Name = "btnRibbonMapProviderGoogleKoreaSatellite";
            this.btnRibbonMapProviderGoogleKoreaSatellite.Tag = "42";
            this.btnRibbonMapProviderGoogleKoreaSatellite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderGoogleKoreaHybrid
            // 
            this.btnRibbonMapProviderGoogleKoreaHybrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderGoogleKoreaHybrid.Caption = "Hybrid";
            this.btnRibbonMapProviderGoogleKoreaHybrid.Id = 25;
            this.btnRibbonMapProviderGoogleKoreaHybrid.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.hybrid_large;
            this.btnRibbonMapProviderGoogleKoreaHybrid.Name = "btnRibbonMapProviderGoogleKoreaHybrid";
            this.btnRibbonMapProviderGoogleKoreaHybrid.Tag = "43";
            this.btnRibbonMapProviderGoogleKoreaHybrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderNearMap
            // 
            this.btnRibbonMapProviderNearMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderNearMap.Caption = "Map";
            this.btnRibbonMapProviderNearMap.Id = 26;
            this.btnRibbonMapProviderNearMap.ImageOptions.Image = resources.GetObject("btnRibbonMapProviderNearMap.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMapProviderNearMap.ImageOptions.LargeImage = resources.GetObject("btnRibbonMapProviderNearMap.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMapProviderNearMap.Name = "btnRibbonMapProviderNearMap";
            this.btnRibbonMapProviderNearMap.Tag = "51";
            this.btnRibbonMapProviderNearMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderNearSatellite
            // 
            this.btnRibbonMapProviderNearSatellite.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderNearSatellite.Caption = "Satellite";
            this.btnRibbonMapProviderNearSatellite.Id = 27;
            this.btnRibbonMapProviderNearSatellite.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.satellite;
            this.btnRibbonMapProviderNearSatellite.Name = "btnRibbonMapProviderNearSatellite";
            this.btnRibbonMapProviderNearSatellite.Tag = "52";
            this.btnRibbonMapProviderNearSatellite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderNearHybrid
            // 
            this.btnRibbonMapProviderNearHybrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderNearHybrid.Caption = "Hybrid";
            this.btnRibbonMapProviderNearHybrid.Id = 28;
            this.btnRibbonMapProviderNearHybrid.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.hybrid_large;
            this.btnRibbonMapProviderNearHybrid.Name = "btnRibbonMapProviderNearHybrid";
            this.btnRibbonMapProviderNearHybrid.Tag = "53";
            this.btnRibbonMapProviderNearHybrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderOpenStreetMap
            // 
            this.btnRibbonMapProviderOpenStreetMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderOpenStreetMap.Caption = "Map";
            this.btnRibbonMapProviderOpenStreetMap.Id = 29;
            this.btnRibbonMapProviderOpenStreetMap.ImageOptions.Image = resources.GetObject("btnRibbonMapProviderOpenStreetMap.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMapProviderOpenStreetMap.ImageOptions.LargeImage = resources.GetObject("btnRibbonMapProviderOpenStreetMap.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMapProviderOpenStreetMap.Name = "btnRibbonMapProviderOpenStreetMap";
            this.btnRibbonMapProviderOpenStreetMap.Tag = "61";
            this.btnRibbonMapProviderOpenStreetMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderYandexMap
            // 
            this.btnRibbonMapProviderYandexMap.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderYandexMap.Caption = "Map";
            this.btnRibbonMapProviderYandexMap.Id = 34;
            this.btnRibbonMapProviderYandexMap.ImageOptions.Image = resources.GetObject("btnRibbonMapProviderYandexMap.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMapProviderYandexMap.ImageOptions.LargeImage = resources.GetObject("btnRibbonMapProviderYandexMap.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMapProviderYandexMap.Name = "btnRibbonMapProviderYandexMap";
            this.btnRibbonMapProviderYandexMap.Tag = "91";
            this.btnRibbonMapProviderYandexMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // btnRibbonMapProviderYandexHybrid
            // 
            this.btnRibbonMapProviderYandexHybrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderYandexHybrid.Caption = "Hybrid";
            this.btnRibbonMapProviderYandexHybrid.Id = 36;
            this.btnRibbonMapProviderYandexHybrid.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.hybrid_large;
            this.btnRibbonMapProviderYandexHybrid.Name = "btnRibbonMapProviderYandexHybrid";
            this.btnRibbonMapProviderYandexHybrid.Tag = "93";
            this.btnRibbonMapProviderYandexHybrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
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
            // 
            // superToolTip8
            // 
            toolTipTitleItem15.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image7")));
            toolTipTitleItem15.Appearance.Options.UseImage = true;
            toolTipTitleItem15.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem15.Image")));
            toolTipTitleItem15.Text = "Docking Panels";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "View List of Docking Panels.";
            superToolTip8.Items.Add(toolTipTitleItem15);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnRibbonDockingPanels.SuperTip = superToolTip8;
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
            this.btnRibbonPrint.ImageOptions.Image = resources.GetObject("btnRibbonPrint.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonPrint.ImageOptions.LargeImage = resources.GetObject("btnRibbonPrint.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.btnRibbonPrint.Name = "btnRibbonPrint";
            // 
            // superToolTip9
            // 
            toolTipTitleItem16.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image8")));
            toolTipTitleItem16.Appearance.Options.UseImage = true;
            toolTipTitleItem16.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem16.Image")));
            toolTipTitleItem16.Text = "Print Trip";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Print the trip to a selected printer.";
            toolTipTitleItem17.LeftIndent = 6;
            toolTipTitleItem17.Text = "After selecting a printer for the first time while viewing this map, you will se" +
    "e the page outline in a red dashed border.  This is to assist with centering yo" +
    "ur map printout.";
            superToolTip9.Items.Add(toolTipTitleItem16);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipSeparatorItem8);
            superToolTip9.Items.Add(toolTipTitleItem17);
            this.btnRibbonPrint.SuperTip = superToolTip9;
            this.btnRibbonPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPrint_ItemClick);
            // 
            // btnRibbonFullScreen
            // 
            this.btnRibbonFullScreen.Caption = "Full Screen";
            this.btnRibbonFullScreen.Id = 41;
            this.btnRibbonFullScreen.ImageOptions.Image = resources.GetObject("btnRibbonFullScreen.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonFullScreen.ImageOptions.LargeImage = resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonFullScreen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.btnRibbonFullScreen.Name = "btnRibbonFullScreen";
            // 
            // superToolTip10
            // 
            toolTipTitleItem18.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image9")));
            toolTipTitleItem18.Appearance.Options.UseImage = true;
            toolTipTitleItem18.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem18.Image")));
            toolTipTitleItem18.Text = "Full or Restore Screen";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "View the trip in full screen view or restore the screen to normal size.";
            superToolTip10.Items.Add(toolTipTitleItem18);
            superToolTip10.Items.Add(toolTipItem10);
            this.btnRibbonFullScreen.SuperTip = superToolTip10;
            this.btnRibbonFullScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonFullScreen_ItemClick);
            // 
            // btnTitleRestoreScreen
            // 
            this.btnTitleRestoreScreen.Caption = "Full Screen";
            this.btnTitleRestoreScreen.Id = 42;
            this.btnTitleRestoreScreen.ImageOptions.Image = resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image") as System.Drawing.Image;
            this.btnTitleRestoreScreen.ImageOptions.LargeImage = resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnTitleRestoreScreen.Name = "btnTitleRestoreScreen";
            this.btnTitleRestoreScreen.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnTitleRestoreScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitleRestoreScreen_ItemClick);
            // 
            // btnTitlePrint
            // 
            this.btnTitlePrint.Caption = "Print Trip";
            this.btnTitlePrint.Enabled = false;
            this.btnTitlePrint.Id = 43;
            this.btnTitlePrint.ImageOptions.Image = resources.GetObject("btnTitlePrint.ImageOptions.Image") as System.Drawing.Image;
            this.btnTitlePrint.ImageOptions.LargeImage = resources.GetObject("btnTitlePrint.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnTitlePrint.Name = "btnTitlePrint";
            this.btnTitlePrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitlePrint_ItemClick);
            // 
            // btnTitleZoomTripStart
            // 
            this.btnTitleZoomTripStart.Caption = "Zoom Trip Start";
            this.btnTitleZoomTripStart.Enabled = false;
            this.btnTitleZoomTripStart.Id = 44;
            this.btnTitleZoomTripStart.ImageOptions.Image = resources.GetObject("btnTitleZoomTripStart.ImageOptions.Image") as System.Drawing.Image;
            this.btnTitleZoomTripStart.ImageOptions.LargeImage = resources.GetObject("btnTitleZoomTripStart.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnTitleZoomTripStart.Name = "btnTitleZoomTripStart";
            this.btnTitleZoomTripStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitleZoomTripStart_ItemClick);
            // 
            // btnTitleZoomTripMiddle
            // 
            this.btnTitleZoomTripMiddle.Caption = "Zoom Trip Middle";
            this.btnTitleZoomTripMiddle.Enabled = false;
            this.btnTitleZoomTripMiddle.Id = 45;
            this.btnTitleZoomTripMiddle.ImageOptions.Image = resources.GetObject("btnTitleZoomTripMiddle.ImageOptions.Image") as System.Drawing.Image;
            this.btnTitleZoomTripMiddle.ImageOptions.LargeImage = resources.GetObject("btnTitleZoomTripMiddle.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnTitleZoomTripMiddle.Name = "btnTitleZoomTripMiddle";
            this.btnTitleZoomTripMiddle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitleZoomTripMiddle_ItemClick);
            // 
            // btnTitleZoomTripEnd
            // 
            this.btnTitleZoomTripEnd.Caption = "Zoom Trip End";
            this.btnTitleZoomTripEnd.Enabled = false;
            this.btnTitleZoomTripEnd.Id = 46;
            this.btnTitleZoomTripEnd.ImageOptions.Image = resources.GetObject("btnTitleZoomTripEnd.ImageOptions.Image") as System.Drawing.Image;
            this.btnTitleZoomTripEnd.ImageOptions.LargeImage = resources.GetObject("btnTitleZoomTripEnd.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnTitleZoomTripEnd.Name = "btnTitleZoomTripEnd";
            this.btnTitleZoomTripEnd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitleZoomTripEnd_ItemClick);
            // 
            // btnTitleDockingPanels
            // 
            this.btnTitleDockingPanels.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnTitleDockingPanels.Caption = "Docking Panels";
            this.btnTitleDockingPanels.DropDownControl = this.popupMenu1;
            this.btnTitleDockingPanels.Id = 47;
            this.btnTitleDockingPanels.ImageOptions.Image = resources.GetObject("btnTitleDockingPanels.ImageOptions.Image") as System.Drawing.Image;
            this.btnTitleDockingPanels.ImageOptions.LargeImage = resources.GetObject("btnTitleDockingPanels.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnTitleDockingPanels.Name = "btnTitleDockingPanels";
            // 
            // btnTitlePlayTrip
            // 
            this.btnTitlePlayTrip.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnTitlePlayTrip.Caption = "Play Trip";
            this.btnTitlePlayTrip.Enabled = false;
            this.btnTitlePlayTrip.Id = 48;
            this.btnTitlePlayTrip.ImageOptions.Image = resources.GetObject("btnTitlePlayTrip.ImageOptions.Image") as System.Drawing.Image;
            this.btnTitlePlayTrip.ImageOptions.LargeImage = resources.GetObject("btnTitlePlayTrip.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnTitlePlayTrip.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            this.btnTitlePlayTrip.Name = "btnTitlePlayTrip";
            this.btnTitlePlayTrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTitlePlayTrip_ItemClick);
            // 
            // btnRibbonPlayTrip
            // 
            this.btnRibbonPlayTrip.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonPlayTrip.Caption = "Play";
            this.btnRibbonPlayTrip.Enabled = false;
            this.btnRibbonPlayTrip.Id = 49;
            this.btnRibbonPlayTrip.ImageOptions.Image = resources.GetObject("btnRibbonPlayTrip.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonPlayTrip.ImageOptions.LargeImage = resources.GetObject("btnRibbonPlayTrip.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonPlayTrip.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Postponed;
            this.btnRibbonPlayTrip.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Space);
            this.btnRibbonPlayTrip.Name = "btnRibbonPlayTrip";
            // 
            // superToolTip11
            // 
            toolTipTitleItem19.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image10")));
            toolTipTitleItem19.Appearance.Options.UseImage = true;
            toolTipTitleItem19.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem19.Image")));
            toolTipTitleItem19.Text = "Play Trip";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Zoom the map to the marker and replay the trip like a recording.";
            toolTipTitleItem20.LeftIndent = 6;
            toolTipTitleItem20.Text = "The trip marker and map will be animated to replay the trip starting from the pos" +
    "ition of the marker.  The replay speed is proprtional and not real-time.";
            superToolTip11.Items.Add(toolTipTitleItem19);
            superToolTip11.Items.Add(toolTipItem11);
            superToolTip11.Items.Add(toolTipSeparatorItem9);
            superToolTip11.Items.Add(toolTipTitleItem20);
            this.btnRibbonPlayTrip.SuperTip = superToolTip11;
            this.btnRibbonPlayTrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonPlayTrip_ItemClick);
            // 
            // btnRibbonResetWindows
            // 
            this.btnRibbonResetWindows.Caption = "Reset Panels";
            this.btnRibbonResetWindows.Id = 50;
            this.btnRibbonResetWindows.ImageOptions.Image = resources.GetObject("btnRibbonResetWindows.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonResetWindows.ImageOptions.LargeImage = resources.GetObject("btnRibbonResetWindows.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonResetWindows.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.btnRibbonResetWindows.Name = "btnRibbonResetWindows";
            // 
            // superToolTip12
            // 
            toolTipTitleItem21.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image11")));
            toolTipTitleItem21.Appearance.Options.UseImage = true;
            toolTipTitleItem21.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem21.Image")));
            toolTipTitleItem21.Text = "Reset Docked Controls";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Reset all docked control positions.";
            toolTipTitleItem22.LeftIndent = 6;
            toolTipTitleItem22.Text = "When docked controls are closed, this will restore them to there default position" +
    "s.";
            superToolTip12.Items.Add(toolTipTitleItem21);
            superToolTip12.Items.Add(toolTipItem12);
            superToolTip12.Items.Add(toolTipSeparatorItem10);
            superToolTip12.Items.Add(toolTipTitleItem22);
            this.btnRibbonResetWindows.SuperTip = superToolTip12;
            this.btnRibbonResetWindows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonResetWindows_ItemClick);
            // 
            // btnRibbonZoomTripFit
            // 
            this.btnRibbonZoomTripFit.Caption = "Fit";
            this.btnRibbonZoomTripFit.Enabled = false;
            this.btnRibbonZoomTripFit.Id = 52;
            this.btnRibbonZoomTripFit.ImageOptions.Image = resources.GetObject("btnRibbonZoomTripFit.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonZoomTripFit.ImageOptions.LargeImage = resources.GetObject("btnRibbonZoomTripFit.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonZoomTripFit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.btnRibbonZoomTripFit.Name = "btnRibbonZoomTripFit";
            // 
            // superToolTip13
            // 
            toolTipTitleItem23.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image12")));
            toolTipTitleItem23.Appearance.Options.UseImage = true;
            toolTipTitleItem23.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem23.Image")));
            toolTipTitleItem23.Text = "Fit Map Over Trip Route";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Fit the map over the trip route so that the whole trip can be seen.";
            toolTipTitleItem24.LeftIndent = 6;
            toolTipTitleItem24.Text = "The map will zoom to the most optimal viewable area of the trip such that both t" +
    "he start and end points can be seen at the same time.  The map will also center" +
    " itself accordingly.";
            superToolTip13.Items.Add(toolTipTitleItem23);
            superToolTip13.Items.Add(toolTipItem13);
            superToolTip13.Items.Add(toolTipSeparatorItem11);
            superToolTip13.Items.Add(toolTipTitleItem24);
            this.btnRibbonZoomTripFit.SuperTip = superToolTip13;
            this.btnRibbonZoomTripFit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonZoomTripFit_ItemClick);
            // 
            // btnRibbonSplitTripPoi
            // 
            this.btnRibbonSplitTripPoi.Caption = "Split POI";
            this.btnRibbonSplitTripPoi.Enabled = false;
            this.btnRibbonSplitTripPoi.Id = 53;
            this.btnRibbonSplitTripPoi.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.split_poi;
            this.btnRibbonSplitTripPoi.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T), (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.btnRibbonSplitTripPoi.Name = "btnRibbonSplitTripPoi";
            // 
            // superToolTip14
            // 
            toolTipTitleItem25.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image13")));
            toolTipTitleItem25.Appearance.Options.UseImage = true;
            toolTipTitleItem25.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem25.Image")));
            toolTipTitleItem25.Text = "Split Trip on Points of Interest";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Split this trip at all points of interest";
            toolTipTitleItem26.LeftIndent = 6;
            toolTipTitleItem26.Text = "Wherever a point of interest is marked on this trip, it will be split into seper" +
    "ate trips.";
            superToolTip14.Items.Add(toolTipTitleItem25);
            superToolTip14.Items.Add(toolTipItem14);
            superToolTip14.Items.Add(toolTipSeparatorItem12);
            superToolTip14.Items.Add(toolTipTitleItem26);
            this.btnRibbonSplitTripPoi.SuperTip = superToolTip14;
            this.btnRibbonSplitTripPoi.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRibbonSplitTripPoi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSplitTripPoi_ItemClick);
            // 
            // btnRibbonInsertPoi
            // 
            this.btnRibbonInsertPoi.Caption = "Insert POI";
            this.btnRibbonInsertPoi.Id = 54;
            this.btnRibbonInsertPoi.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.pin_new;
            this.btnRibbonInsertPoi.Name = "btnRibbonInsertPoi";
            // 
            // toolTipTitleItem27
            // 
            toolTipTitleItem27.Text = "Insert Point of Interest (POI)";
            // 
            // toolTipItem15
            // 
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Insert a point of interest (POI) at the map marker position.";
            // 
            // toolTipTitleItem28
            // 
            toolTipTitleItem28.LeftIndent = 6;
            toolTipTitleItem28.Text = "Use the speed graph to set the map marker position by dragging the selector acro" +
    "ss the trip graph.";
            superToolTip15.Items.Add(toolTipTitleItem27);
            superToolTip15.Items.Add(toolTipItem15);
            superToolTip15.Items.Add(toolTipSeparatorItem13);
            superToolTip15.Items.Add(toolTipTitleItem28);
            this.btnRibbonInsertPoi.SuperTip = superToolTip15;
            this.btnRibbonInsertPoi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonInsertPoi_ItemClick);
            // 
            // btnRibbonMeasureDistance
            // 
            this.btnRibbonMeasureDistance.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMeasureDistance.Caption = "Measure Distance";
            this.btnRibbonMeasureDistance.Id = 55;
            this.btnRibbonMeasureDistance.ImageOptions.Image = resources.GetObject("btnRibbonMeasureDistance.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonMeasureDistance.ImageOptions.LargeImage = resources.GetObject("btnRibbonMeasureDistance.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonMeasureDistance.Name = "btnRibbonMeasureDistance";
            // 
            // toolTipTitleItem29
            // 
            toolTipTitleItem29.Text = "Mesaure Distance";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Measure Distance Between Two Points";
            toolTipTitleItem30.LeftIndent = 6;
            toolTipTitleItem30.Text = "Measure the distance between two points as the crow flies.";
            superToolTip16.Items.Add(toolTipTitleItem29);
            superToolTip16.Items.Add(toolTipItem16);
            superToolTip16.Items.Add(toolTipSeparatorItem14);
            superToolTip16.Items.Add(toolTipTitleItem30);
            this.btnRibbonMeasureDistance.SuperTip = superToolTip16;
            this.btnRibbonMeasureDistance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonMeasureDistance_ItemClick);
            // 
            // btnRibbonOriginalGpsData
            // 
            this.btnRibbonOriginalGpsData.Caption = "Original GPS Data";
            this.btnRibbonOriginalGpsData.Id = 57;
            this.btnRibbonOriginalGpsData.Name = "btnRibbonOriginalGpsData";
            this.btnRibbonOriginalGpsData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonOriginalGpsData_ItemClick);
            // 
            // btnRibbonSmoothKalmann
            // 
            this.btnRibbonSmoothKalmann.Caption = "Smooth Kalmann Filter";
            this.btnRibbonSmoothKalmann.Id = 58;
            this.btnRibbonSmoothKalmann.Name = "btnRibbonSmoothKalmann";
            this.btnRibbonSmoothKalmann.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSmoothKalmann_ItemClick);
            // 
            // btnRibbonSmoothDouglasPeucker
            // 
            this.btnRibbonSmoothDouglasPeucker.Caption = "Smooth Douglas Peucker";
            this.btnRibbonSmoothDouglasPeucker.Id = 59;
            this.btnRibbonSmoothDouglasPeucker.Name = "btnRibbonSmoothDouglasPeucker";
            this.btnRibbonSmoothDouglasPeucker.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonSmoothDouglasPeucker_ItemClick);
            // 
            // btnRibbonMaskDouglasPeucker
            // 
            this.btnRibbonMaskDouglasPeucker.Caption = "Mask Douglas Filter";
            this.btnRibbonMaskDouglasPeucker.Id = 60;
            this.btnRibbonMaskDouglasPeucker.Name = "btnRibbonMaskDouglasPeucker";
            this.btnRibbonMaskDouglasPeucker.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonMaskDouglasPeucker_ItemClick);
            // 
            // btnRibbonGpsDataSplitTrips
            // 
            this.btnRibbonGpsDataSplitTrips.Caption = "Split Trips";
            this.btnRibbonGpsDataSplitTrips.Id = 61;
            this.btnRibbonGpsDataSplitTrips.Name = "btnRibbonGpsDataSplitTrips";
            this.btnRibbonGpsDataSplitTrips.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonGpsDataSplitTrips_ItemClick);
            // 
            // btnRibbonStreetView
            // 
            this.btnRibbonStreetView.Caption = "Street View";
            this.btnRibbonStreetView.Id = 62;
            this.btnRibbonStreetView.Name = "btnRibbonStreetView";
            this.btnRibbonStreetView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonStreetView_ItemClick);
            // 
            // btnRibbonListPoi
            // 
            this.btnRibbonListPoi.Caption = "List POI";
            this.btnRibbonListPoi.Id = 63;
            this.btnRibbonListPoi.ImageOptions.Image = resources.GetObject("btnRibbonListPoi.ImageOptions.Image") as System.Drawing.Image;
            this.btnRibbonListPoi.ImageOptions.LargeImage = resources.GetObject("btnRibbonListPoi.ImageOptions.LargeImage") as System.Drawing.Image;
            this.btnRibbonListPoi.Name = "btnRibbonListPoi";
            // 
            // btnMapProvidersTest
            // 
            this.btnMapProvidersTest.Caption = "Map Providers";
            this.btnMapProvidersTest.Id = 66;
            this.btnMapProvidersTest.Name = "btnMapProvidersTest";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.rpgPoi,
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
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.AllowTextClipping = false;
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRibbonSplitTrip);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRibbonSplitTripPoi);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRibbonDeleteTrip);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Splits";
            // 
            // rpgPoi
            // 
            this.rpgPoi.AllowTextClipping = false;
            this.rpgPoi.ItemLinks.Add(this.btnRibbonListPoi);
            this.rpgPoi.Name = "rpgPoi";
            this.rpgPoi.Text = "Points of Interest";
            this.rpgPoi.Visible = false;
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.AllowTextClipping = false;
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonZoomTripFit);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonZoomTripStart);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonZoomTripEnd);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRibbonPlayTrip);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Zoom";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.AllowTextClipping = false;
            this.ribbonPageGroup4.ItemLinks.Add(this.btnRibbonExportKml);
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
            // rpMapProvidersCommon
            // 
            this.rpMapProvidersCommon.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup6,
            this.ribbonPageGroup5,
            this.ribbonPageGroup11,
            this.ribbonPageGroup7,
            this.ribbonPageGroup13});
            this.rpMapProvidersCommon.Name = "rpMapProvidersCommon";
            this.rpMapProvidersCommon.Text = "Map Providers";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.AllowTextClipping = false;
            this.ribbonPageGroup6.ItemLinks.Add(this.btnRibbonMapProviderGoogleWorldMap);
            this.ribbonPageGroup6.ItemLinks.Add(this.btnRibbonMapProviderGoogleWorldSatellite);
            this.ribbonPageGroup6.ItemLinks.Add(this.btnRibbonMapProviderGoogleWorldHybrid);
            this.ribbonPageGroup6.ItemLinks.Add(this.btnRibbonMapProviderGoogleWorldTerrain);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Google™ World";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.AllowTextClipping = false;
            this.ribbonPageGroup5.ItemLinks.Add(this.btnRibbonMapProviderBingMap);
            this.ribbonPageGroup5.ItemLinks.Add(this.btnRibbonMapProviderBingSatellite);
            this.ribbonPageGroup5.ItemLinks.Add(this.btnRibbonMapProviderBingHybrid);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "Bing™";
            // 
            // ribbonPageGroup11
            // 
            this.ribbonPageGroup11.AllowTextClipping = false;
            this.ribbonPageGroup11.ItemLinks.Add(this.btnRibbonMapProviderOpenStreetMap);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.Text = "Open Street Map™";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.AllowTextClipping = false;
            this.ribbonPageGroup7.ItemLinks.Add(this.btnRibbonMapProviderGoogleChinaMap);
            this.ribbonPageGroup7.ItemLinks.Add(this.btnRibbonMapProviderGoogleChinaSatellite);
            this.ribbonPageGroup7.ItemLinks.Add(this.btnRibbonMapProviderGoogleChinaHybrid);
            this.ribbonPageGroup7.ItemLinks.Add(this.btnRibbonMapProviderGoogleChinaTerrain);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "Google™ China";
            // 
            // ribbonPageGroup13
            // 
            this.ribbonPageGroup13.AllowTextClipping = false;
            this.ribbonPageGroup13.ItemLinks.Add(this.btnRibbonMapProviderYandexMap);
            this.ribbonPageGroup13.ItemLinks.Add(this.btnRibbonMapProviderYandexHybrid);
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.Text = "Yandex™";
            // 
            // rpMapProvidersOther
            // 
            this.rpMapProvidersOther.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup8,
            this.ribbonPageGroup10,
            this.ribbonPageGroup18});
            this.rpMapProvidersOther.Name = "rpMapProvidersOther";
            this.rpMapProvidersOther.Text = "Other Map Providers";
            this.rpMapProvidersOther.Visible = false;
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.AllowTextClipping = false;
            this.ribbonPageGroup8.ItemLinks.Add(this.btnRibbonMapProviderGoogleKoreaMap);
            this.ribbonPageGroup8.ItemLinks.Add(this.btnRibbonMapProviderGoogleKoreaSatellite);
            this.ribbonPageGroup8.ItemLinks.Add(this.btnRibbonMapProviderGoogleKoreaHybrid);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.Text = "Google™ Korea";
            this.ribbonPageGroup8.Visible = false;
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.AllowTextClipping = false;
            this.ribbonPageGroup10.ItemLinks.Add(this.btnRibbonMapProviderNearMap);
            this.ribbonPageGroup10.ItemLinks.Add(this.btnRibbonMapProviderNearSatellite);
            this.ribbonPageGroup10.ItemLinks.Add(this.btnRibbonMapProviderNearHybrid);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.Text = "Near";
            this.ribbonPageGroup10.Visible = false;
            // 
            // ribbonPageGroup18
            // 
            this.ribbonPageGroup18.ItemLinks.Add(this.btnMapProvidersTest);
            this.ribbonPageGroup18.Name = "ribbonPageGroup18";
            this.ribbonPageGroup18.Text = "Test";
            // 
            // pgAdministratorTools
            // 
            this.pgAdministratorTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.pgAdminTools,
            this.ribbonPageGroup15,
            this.ribbonPageGroup16,
            this.ribbonPageGroup17});
            this.pgAdministratorTools.Name = "pgAdministratorTools";
            this.pgAdministratorTools.Text = "Administrator Tools";
            this.pgAdministratorTools.Visible = false;
            // 
            // pgAdminTools
            // 
            this.pgAdminTools.AllowTextClipping = false;
            this.pgAdminTools.ItemLinks.Add(this.btnRibbonExportBinaryData);
            this.pgAdminTools.Name = "pgAdminTools";
            this.pgAdminTools.Text = "Admin Tools";
            // 
            // ribbonPageGroup15
            // 
            this.ribbonPageGroup15.ItemLinks.Add(this.btnRibbonCleanGpsData);
            this.ribbonPageGroup15.ItemLinks.Add(this.btnRibbonOriginalGpsData);
            this.ribbonPageGroup15.ItemLinks.Add(this.btnRibbonGpsDataSplitTrips);
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            this.ribbonPageGroup15.Text = "GPS Data";
            // 
            // ribbonPageGroup16
            // 
            this.ribbonPageGroup16.ItemLinks.Add(this.btnRibbonSmoothKalmann);
            this.ribbonPageGroup16.ItemLinks.Add(this.btnRibbonSmoothDouglasPeucker);
            this.ribbonPageGroup16.ItemLinks.Add(this.btnRibbonMaskDouglasPeucker);
            this.ribbonPageGroup16.Name = "ribbonPageGroup16";
            this.ribbonPageGroup16.Text = "Filters";
            // 
            // ribbonPageGroup17
            // 
            this.ribbonPageGroup17.ItemLinks.Add(this.btnRibbonStreetView);
            this.ribbonPageGroup17.Name = "ribbonPageGroup17";
            this.ribbonPageGroup17.Text = "Map Tools";
            // 
            // pgSupportTools
            // 
            this.pgSupportTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup9});
            this.pgSupportTools.Name = "pgSupportTools";
            this.pgSupportTools.Text = "Support Tools";
            this.pgSupportTools.Visible = false;
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.AllowTextClipping = false;
            this.ribbonPageGroup9.ItemLinks.Add(this.btnRibbonInsertPoi);
            this.ribbonPageGroup9.ItemLinks.Add(this.btnRibbonMeasureDistance);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.Text = "Map Tools";
            // 
            // tripSpeedGraph1
            // 
            this.tripSpeedGraph1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.tripSpeedGraph1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.tripSpeedGraph1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tripSpeedGraph1.Appearance.Options.UseFont = true;
            this.tripSpeedGraph1.Appearance.Options.UseForeColor = true;
            this.tripSpeedGraph1.AutoSize = true;
            this.tripSpeedGraph1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tripSpeedGraph1.BorderStyle = BorderStyle.FixedSingle;
            this.tableLayoutPanel3.SetColumnSpan(this.tripSpeedGraph1, 3);
            this.tripSpeedGraph1.End = null;
            this.tripSpeedGraph1.Location = new System.Drawing.Point(1, 1);
            this.tripSpeedGraph1.Margin = new System.Windows.Forms.Padding(0);
            this.tripSpeedGraph1.MarkerIndex = 0;
            this.tripSpeedGraph1.MinimumSize = new System.Drawing.Size(100, 92);
            this.tripSpeedGraph1.Name = "tripSpeedGraph1";
            this.tripSpeedGraph1.PlayMode = false;
            this.tripSpeedGraph1.Points = null;
            this.tripSpeedGraph1.Size = new System.Drawing.Size(1034, 192);
            this.tripSpeedGraph1.Start = null;
            this.tripSpeedGraph1.TabIndex = 1;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.pnlTripList,
            this.pnlTripGraph,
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
            // pnlTripList
            // 
            this.pnlTripList.Controls.Add(this.dockPanel1_Container);
            this.pnlTripList.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.pnlTripList.DockVertical = DevExpress.Utils.DefaultBoolean.False;
            this.pnlTripList.FloatSize = new System.Drawing.Size(214, 232);
            this.pnlTripList.FloatVertical = true;
            this.pnlTripList.ID = new System.Guid("0b5f435c-ec63-44ed-bc85-e1f27dc2e01d");
            this.pnlTripList.Location = new System.Drawing.Point(0, 588);
            this.pnlTripList.Name = "pnlTripList";
            this.pnlTripList.Options.AllowDockLeft = false;
            this.pnlTripList.Options.AllowDockRight = false;
            this.pnlTripList.OriginalSize = new System.Drawing.Size(794, 101);
            this.pnlTripList.Size = new System.Drawing.Size(1044, 101);
            this.pnlTripList.Text = "Trips";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.smartGrid1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 26);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(1036, 71);
            this.dockPanel1_Container.TabIndex = 0;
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
            this.smartGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smartGrid1.EnableSelector = true;
            this.smartGrid1.Location = new System.Drawing.Point(0, 0);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.PrependNewRow = false;
            this.smartGrid1.RowHeight = -1;
            this.smartGrid1.SelectorColour = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.ShowSelectionButtons = true;
            this.smartGrid1.Size = new System.Drawing.Size(1036, 71);
            this.smartGrid1.TabIndex = 6;
            this.smartGrid1.ObjectRemoved += new DraveTor.Windows.Forms.ObjectRemovedHandler(this.smartGrid1_ObjectRemoved);
            this.smartGrid1.ObjectsSelected += new DraveTor.Windows.Forms.ObjectsSelectedHandler(this.smartGrid1_ObjectsSelected);
            this.smartGrid1.ObjectSelected += new DraveTor.Windows.Forms.ObjectSelectedHandler(this.smartGrid1_ObjectSelected);
            // 
            // pnlTripGraph
            // 
            this.pnlTripGraph.Controls.Add(this.dockPanel2_Container);
            this.pnlTripGraph.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.pnlTripGraph.DockVertical = DevExpress.Utils.DefaultBoolean.False;
            this.pnlTripGraph.FloatSize = new System.Drawing.Size(214, 232);
            this.pnlTripGraph.ID = new System.Guid("07e8c172-f6c2-418c-9234-a36b9f459f64");
            this.pnlTripGraph.Location = new System.Drawing.Point(0, 336);
            this.pnlTripGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTripGraph.Name = "pnlTripGraph";
            this.pnlTripGraph.Options.AllowDockLeft = false;
            this.pnlTripGraph.Options.AllowDockRight = false;
            this.pnlTripGraph.OriginalSize = new System.Drawing.Size(1007, 252);
            this.pnlTripGraph.Size = new System.Drawing.Size(1044, 252);
            this.pnlTripGraph.Text = "Trip Graph";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.tableLayoutPanel3);
            this.dockPanel2_Container.Location = new System.Drawing.Point(4, 26);
            this.dockPanel2_Container.Margin = new System.Windows.Forms.Padding(0);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(1036, 222);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Controls.Add(this.lblEnd, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.tripSpeedGraph1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblDateTime, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblStart, 0, 1);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1036, 222);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // lblEnd
            // 
            this.lblEnd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.lblEnd.Appearance.Options.UseTextOptions = true;
            this.lblEnd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblEnd.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lblEnd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblEnd.Location = new System.Drawing.Point(694, 197);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(338, 21);
            this.lblEnd.TabIndex = 7;
            this.lblEnd.Text = "end";
            // 
            // lblDateTime
            // 
            this.lblDateTime.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.lblDateTime.Appearance.Options.UseTextOptions = true;
            this.lblDateTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblDateTime.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lblDateTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDateTime.Location = new System.Drawing.Point(349, 197);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(338, 21);
            this.lblDateTime.TabIndex = 8;
            this.lblDateTime.Text = "DateTime";
            // 
            // lblStart
            // 
            this.lblStart.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.lblStart.Appearance.Options.UseTextOptions = true;
            this.lblStart.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblStart.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lblStart.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStart.Location = new System.Drawing.Point(4, 197);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(338, 21);
            this.lblStart.TabIndex = 9;
            this.lblStart.Text = "start";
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
            this.pnlMapNavigation.Size = new System.Drawing.Size(123, 192);
            this.pnlMapNavigation.Text = "Navigation";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.tableLayoutPanel1);
            this.dockPanel3_Container.Location = new System.Drawing.Point(4, 25);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(114, 163);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.zoomNavigate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(114, 163);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // zoomNavigate
            // 
            this.zoomNavigate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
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
            this.zoomNavigate.Size = new System.Drawing.Size(17, 97);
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
            this.btnNavigateCenter.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.btnNavigateCenter.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_center;
            this.btnNavigateCenter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateCenter.Location = new System.Drawing.Point(15, 15);
            this.btnNavigateCenter.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateCenter.Name = "btnNavigateCenter";
            this.btnNavigateCenter.Size = new System.Drawing.Size(24, 24);
            this.btnNavigateCenter.TabIndex = 0;
            this.btnNavigateCenter.Click += new System.EventHandler(this.btnNavigateCenter_Click);
            // 
            // btnNavigateUp
            // 
            this.btnNavigateUp.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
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
            this.btnNavigateRight.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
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
            this.btnNavigateLeft.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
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
            this.btnNavigateDown.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.btnNavigateDown.Image = global::DraveTor.UI.Properties.Resources.navigate_arrow_down;
            this.btnNavigateDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNavigateDown.Location = new System.Drawing.Point(15, 39);
            this.btnNavigateDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnNavigateDown.Name = "btnNavigateDown";
            this.btnNavigateDown.Size = new System.Drawing.Size(24, 16);
            this.btnNavigateDown.TabIndex = 0;
            this.btnNavigateDown.Click += new System.EventHandler(this.btnNavigateDown_Click);
            // 
            // Map
            // 
            this.Map.Bearing = 0F;
            this.Map.CanDragMap = true;
            this.Map.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Map.Dock = DockStyle.Fill;
            this.Map.EmptyTileColor = System.Drawing.Color.Navy;
            this.Map.GrayScaleMode = false;
            this.Map.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShowHelperLines;
            this.Map.LevelsKeepInMemmory = 5;
            this.Map.Location = new System.Drawing.Point(123, 144);
            this.Map.MarkersEnabled = true;
            this.Map.MaxZoom = 18;
            this.Map.MinZoom = 2;
            this.Map.MouseWheelZoomEnabled = true;
            this.Map.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.Map.Name = "Map";
            this.Map.NegativeMode = false;
            this.Map.PolygonsEnabled = false;
            this.Map.RetryLoadTile = 0;
            this.Map.RoutesEnabled = true;
            this.Map.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.Map.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.Map.ShowTileGridLines = false;
            this.Map.Size = new System.Drawing.Size(921, 192);
            this.Map.TabIndex = 2;
            this.Map.Zoom = 15D;
            this.Map.OnMapDrag += new GMap.NET.MapDrag(this.Map_OnMapDrag);
            this.Map.OnMapZoomChanged += new GMap.NET.MapZoomChanged(this.Map_OnMapZoomChanged);
            this.Map.CursorChanged += new System.EventHandler(this.Map_CursorChanged);
            this.Map.Paint += new System.Windows.Forms.PaintEventHandler(this.Map_Paint);
            this.Map.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Map_MouseDown);
            this.Map.MouseEnter += new System.EventHandler(this.Map_MouseEnter);
            this.Map.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Map_MouseMove);
            this.Map.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Map_MouseUp);
            // 
            // printDocument1
            // 
            this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.Document_EndPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.Document_PrintPage);
            // 
            // picMarkerImage
            // 
            this.picMarkerImage.Cursor = System.Windows.Forms.Cursors.Default;
            this.picMarkerImage.EditValue = global::DraveTor.UI.Properties.Resources.LLB_car2;
            this.picMarkerImage.Location = new System.Drawing.Point(438, 186);
            this.picMarkerImage.MenuManager = this.ribbon;
            this.picMarkerImage.Name = "picMarkerImage";
            this.picMarkerImage.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            this.picMarkerImage.Properties.ZoomAccelerationFactor = 1D;
            this.picMarkerImage.Size = new System.Drawing.Size(100, 96);
            this.picMarkerImage.TabIndex = 7;
            this.picMarkerImage.Visible = false;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            // Mono registers a menu shortcut only when it is set before the item is added.
            this.adminToolStripMenuItem.ShortcutKeys = ((Keys)(((((Keys.Control | Keys.Shift) 
            | Keys.Alt) 
            | Keys.A))));
            this.supportToolStripMenuItem.ShortcutKeys = ((Keys)((((Keys.Control | Keys.Shift) 
            | Keys.Alt) 
            | Keys.S)));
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
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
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
            this.zoomInToolStripMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.Space | Keys.Back)));
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.ShortcutKeys = ((Keys)((((Keys.Control | Keys.Space) 
            | Keys.RButton) 
            | Keys.MButton)));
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
            this.copyCoordinatesToolStripMenuItem.Click += new System.EventHandler(this.copyCoordinatesToolStripMenuItem_Click);
            // 
            // editPersonalLocationNameToolStripMenuItem
            // 
            this.editPersonalLocationNameToolStripMenuItem.Name = "editPersonalLocationNameToolStripMenuItem";
            this.editPersonalLocationNameToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.editPersonalLocationNameToolStripMenuItem.Text = "Edit Personal Location Name...";
            this.editPersonalLocationNameToolStripMenuItem.Click += new System.EventHandler(this.editPersonalLocationNameToolStripMenuItem_Click);
            // 
            // createPersonalLocationNameToolStripMenuItem
            // 
            this.createPersonalLocationNameToolStripMenuItem.Name = "createPersonalLocationNameToolStripMenuItem";
            this.createPersonalLocationNameToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.createPersonalLocationNameToolStripMenuItem.Text = "Create Personal Location Name...";
            this.createPersonalLocationNameToolStripMenuItem.Click += new System.EventHandler(this.createPersonalLocationNameToolStripMenuItem_Click);
            // 
            // btnRibbonMapProviderOviTerrain
            // 
            this.btnRibbonMapProviderOviTerrain.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnRibbonMapProviderOviTerrain.Caption = "Terrain";
            this.btnRibbonMapProviderOviTerrain.Id = 33;
            this.btnRibbonMapProviderOviTerrain.ImageOptions.LargeImage = global::DraveTor.UI.Properties.Resources.terrain_large;
            this.btnRibbonMapProviderOviTerrain.Name = "btnRibbonMapProviderOviTerrain";
            this.btnRibbonMapProviderOviTerrain.Tag = "74";
            this.btnRibbonMapProviderOviTerrain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRibbonProvider_ItemClick);
            // 
            // form_TripEdit
            // 
            this.ClientSize = new System.Drawing.Size(1044, 689);
            ContextMenuStrip = contextMenuStrip2;
            this.Controls.Add(this.picMarkerImage);
            this.Controls.Add(this.Map);
            this.Controls.Add(this.pnlMapNavigation);
            this.Controls.Add(this.pnlTripGraph);
            this.Controls.Add(this.pnlTripList);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(771, 525);
            this.Name = "form_TripEdit";
            this.Ribbon = this.ribbon;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Trip Editor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TripEdit_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.pnlTripList.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.pnlTripGraph.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.pnlMapNavigation.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNavigate)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picMarkerImage.Properties)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
