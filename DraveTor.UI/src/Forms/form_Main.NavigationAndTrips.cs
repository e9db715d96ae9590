/*
 * Drives the main form's navigation: the ribbon menus for online help videos and stores, the list
 * of vehicles, opening and closing a vehicle, and showing its trips by month. LoadVehiclesAsync
 * starts the flow. It rebuilds the vehicle menus and then either auto-clicks the only open vehicle
 * or calls LoadTrips. Opening a vehicle first passes through SharedCloseVehicle, then a login
 * dialog, and sets Program.Device, Program.UserData, Program.UserSettings and _lastDeviceId.
 * LoadTrips reads those globals to show either the empty welcome state or the vehicle's trips, and
 * clicks the first month link so the grid is filled. SharedCloseVehicle clears the same globals
 * and calls LoadTrips again, so the screen always follows the current Program.Device.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.UI.Models;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using NLog;
using DraveTor.UI.Properties;
using DevExpress.XtraEditors;
using DraveTor.PreviousObjects;
using DataHandler = DraveTor.BusinessObjects.DataHandler;
using LINQtoCSV;

#endregion

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        #region Methods

        #region Online Resources

        /// <summary>
        /// Rebuilds the help-video ribbon button from Program.OnlineResourcesConfig, counting only
        /// EmbeddedHelp resources. With none (or missing or disabled config) the button is hidden.
        /// With exactly one it becomes a plain button carrying that resource in its Tag. With two
        /// or more it becomes a dropdown over pnlOnlineVideos with one nav item per resource.
        /// </summary>
        public void RefreshOnlineResources()
        {
            // Links and Tag are reset before any branch, so a call that finds fewer or no
            // resources leaves no stale menu entries; the Tag is set again only in the
            // single-resource case.
            navOnlineVideos.ItemLinks.Clear();
            btnRibbonVideoLinks.Tag = null;
            if (Program.OnlineResourcesConfig==null || !Program.OnlineResourcesConfig.Enabled || Program.OnlineResourcesConfig.OnlineResources ==null)
            {
                btnRibbonVideoLinks.Visibility = BarItemVisibility.Never;
                return;
            }

            // Resources of any other type are ignored here, so a config holding only
            // non-EmbeddedHelp entries hides the button just like an empty one.
            var Resources = Program.OnlineResourcesConfig.OnlineResources.Where(item=>item.ResourceType== OnlineResourceType.EmbeddedHelp).ToArray();
            if (Resources.Length==0)
            {
                btnRibbonVideoLinks.Visibility = BarItemVisibility.Never;
                return;
            }

            btnRibbonVideoLinks.Visibility = BarItemVisibility.Always;
            if (Resources.Length == 1)
            {
                btnRibbonVideoLinks.ActAsDropDown = false;
                btnRibbonVideoLinks.ButtonStyle = BarButtonStyle.Default;
                btnRibbonVideoLinks.DropDownControl = null;
                // Only this visibility change is routed through Util.InvokeIfNecessary; the other
                // property changes in this method are made directly.
                Util.InvokeIfNecessary(this, () => { pnlOnlineVideos.Visible = false; });
                btnRibbonVideoLinks.Tag = Resources[0];
                return;
            }

            btnRibbonVideoLinks.ActAsDropDown = true;
            btnRibbonVideoLinks.ButtonStyle = BarButtonStyle.DropDown;
            btnRibbonVideoLinks.DropDownControl = pnlOnlineVideos;
            navOnlineVideos.Expanded = true;
            navOnlineVideos.Caption = "Online Video Resources";
            foreach (var item in Resources)
            {
                // Each refresh creates new items after the Clear above, and each new item gets its
                // own LinkClicked subscription to the shared handler.
                var NavBarItemLink = navOnlineVideos.AddItem();
                NavBarItemLink.Item.Tag = item;
                NavBarItemLink.Item.Appearance.BackColor = Color.Black;
                NavBarItemLink.Item.Appearance.ForeColor = Color.White;
                NavBarItemLink.Item.Caption = item.MenuCaption;
                NavBarItemLink.Item.LinkClicked += OnlineResourceItemLink_LinkClicked;
            }
            // The first video link is preselected so the dropdown opens with an item highlighted.
            navOnlineVideos.SelectedLinkIndex = 0;
        }

        /// <summary>
        /// Opens the help page for a clicked video item. The page URL is built from the region's
        /// domain name, the application's product version and the resource's Parameters. Items
        /// without an OnlineResource tag or with empty Parameters are ignored silently. Failures
        /// are logged and also shown to the user.
        /// </summary>
        private void OnlineResourceItemLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // These links exist only in the multi-resource mode, where DropDownControl is
                // pnlOnlineVideos, so the popup is closed before the browser opens.
                btnRibbonVideoLinks.DropDownControl.HidePopup();
                var Res = e.Link.Item.Tag as OnlineResource;
                if (Res == null || string.IsNullOrEmpty(Res.Parameters)) return;
                // Parameters is appended verbatim after the last '&', so it must already be in
                // query-string form such as key=value pairs.
                var URL = string.Format("https://{0}/llbgHelpFile.aspx?application=llbg&version={1}&{2}", DataHandler.RegionData.DomainName, Application.ProductVersion.ToString(), Res.Parameters);
                WinUtil.OpenUrl(URL);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Online Video Resource...");
            }
        }
        #endregion


        #region Storefronts

        /// <summary>
        /// Same three-way pattern as the video button, driven by Program.RegionData.Storefronts:
        /// null hides the buy button, one store makes it a plain button with the store in its Tag,
        /// and several build a dropdown over pnlStores with one item per store name.
        /// </summary>
        public void RefreshStoreSelector()
        {
            // Before the window handle exists nothing is changed at all, including the links, Tag
            // and visibility set below.
            if (!IsHandleCreated) return;
            navStores.ItemLinks.Clear();
            btnRibbonBuyDevice.Tag = null;
            if (Program.RegionData.Storefronts == null)
            {
                btnRibbonBuyDevice.Visibility = BarItemVisibility.Never;
                return;
            }

            btnRibbonBuyDevice.Visibility = BarItemVisibility.Always;
            if (Program.RegionData.Storefronts.Length == 1)
            {
                btnRibbonBuyDevice.ActAsDropDown = false;
                btnRibbonBuyDevice.ButtonStyle = BarButtonStyle.Default;
                btnRibbonBuyDevice.DropDownControl = null;
                Util.InvokeIfNecessary(this, () => { pnlStores.Visible = false;  });
                btnRibbonBuyDevice.Tag = Program.RegionData.Storefronts[0];
                return;
            }

            btnRibbonBuyDevice.ActAsDropDown = true;
            btnRibbonBuyDevice.ButtonStyle = BarButtonStyle.DropDown;
            btnRibbonBuyDevice.DropDownControl = pnlStores;
            navStores.Expanded = true;
            navStores.Caption = "Stores";
            foreach (var item in Program.RegionData.Storefronts)
            {
                var NavBarItemLink = navStores.AddItem();
                NavBarItemLink.Item.Tag = item;
                NavBarItemLink.Item.Appearance.BackColor = Color.Black;
                NavBarItemLink.Item.Appearance.ForeColor = Color.White;
                NavBarItemLink.Item.Caption = item.Name;
                NavBarItemLink.Item.LinkClicked += StoreItemLink_LinkClicked;
            }
            navStores.SelectedLinkIndex = 0;
        }

        /// <summary>
        /// Opens the clicked store's Url in the browser; items without a Storefront tag or with an
        /// empty Url do nothing. Unlike the video handler, errors here are only logged and never
        /// shown.
        /// </summary>
        private void StoreItemLink_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                btnRibbonBuyDevice.DropDownControl.HidePopup();
                var Storefront = e.Link.Item.Tag as Storefront;
                if (Storefront == null || string.IsNullOrEmpty(Storefront.Url)) return;
                WinUtil.OpenUrl(Storefront.Url);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        #endregion

        #region Trips

        /// <summary>
        /// Resets the trips area and then shows one of two states. With no Program.Device it hides
        /// the trips panel and shows a welcome text when no devices are registered, or the logo
        /// otherwise. With a device it first checks the report folders and then loads that device's
        /// trips. Next it fills the month selector, opens the first month and switches the ribbon
        /// to the Trips page. The wait screen is hidden in finally on every path.
        /// </summary>
        private void LoadTrips()
        {
            try
            {
                _logger.Debug("Loading trips...");
                Application.DoEvents();
                ShowWaitScreen();
                btnRibbonTripsSelectMonthDate.Enabled = true;
                btnRibbonTripsSelectDateRange.Enabled = true;
                // The grid, cached lists and captions are cleared before branching, so nothing
                // from the previous vehicle survives a switch or close.
                smartGrid1.DataSource = null; 
                _trips = null;
                _tripTypes = null;
                lblSelectedVehicle.Caption = "";
                lblCurrentOdometer.Caption = "";
                pnlTripsContainer.Text = "Trips - No Month Selected";

                if (Program.Device == null)
                {
                    _logger.Debug("Device is null, setting control visibility...");
                    pnlTripsContainer.Visible = false;
                    lblSelectedVehicle.Visibility = BarItemVisibility.Never;
                    lblCurrentOdometer.Visibility = BarItemVisibility.Never;

                    _logger.Debug("Getting registered device count...");
                    // The registered-device count decides the empty screen: zero devices shows the
                    // instructional text filling the form, and any other count shows the logo
                    // instead.
                    if (DraveTor.BusinessObjects.Device.GetDeviceCount() == 0)
                    {
                        _logger.Debug("Setting background info to the text template");
                        lblBackgroundInfoText.Text = BackgroundInfoTextTemplate;
                        lblBackgroundInfoText.Visible = true;
                        lblBackgroundInfoText.Dock = DockStyle.Fill;
                        lblBackgroundInfoText.BringToFront();
                    }
                    else
                    {
                        _logger.Debug("Setting background logo to visible");
                        picBackgroundLogo.Visible = true;
                        picBackgroundLogo.Dock = DockStyle.Fill;
                        picBackgroundLogo.BringToFront();
                    }

                    _logger.Debug("Clearing trips");
                    Trips.Clear();

                    _logger.Debug("Refreshing date selector");
                    RefreshDateSelector();

                    _logger.Debug("Calling SetScreen");
                    SetScreen();
                }
                else
                {
                    
                    // When UserSettings is null the folder check is skipped entirely and loading
                    // goes on.
                    if (Program.UserSettings != null)
                    {
                        _logger.Debug("Usersettings is not null");
                        var ReportsFolder = (Program.UserSettings.ReportsFolder ?? "").Trim();
                        var AlternativeReportsFolder = (Program.UserSettings.AlternativeReportsFolder ?? "").Trim();
                        // The main reports folder must be non-blank and exist; the alternative
                        // folder is optional, but if given it must exist. Example: main folder
                        // present and alternative set to spaces passes after trimming, while an
                        // alternative path that does not exist opens the configuration dialog.
                        if (ReportsFolder.Length==0 || !Directory.Exists(ReportsFolder) ||
                            (AlternativeReportsFolder.Length > 0 && !Directory.Exists(AlternativeReportsFolder)))
                        {
                            HideWaitScreen();
                            _logger.Debug("Report folder not configured for this vehicle, showing configuraration screen...");
                            WinUtil.ShowInformationMessage(this, "The reporting folders are not configured for this vehicle." + Environment.NewLine + Environment.NewLine + "Please revise these settings before continuing.", "Configure Report Folders...");
                            using var dlg = new form_UserReportFolders(Program.Device, Program.UserSettings);
                            if (dlg.ShowDialog() != DialogResult.OK)
                            {
                                _logger.Debug("Report folder still not configured for this vehicle...");
                                WinUtil.ShowErrorMessage(this, "The reporting folders were not configured for this vehicle.", "Report Folder Configuration...");
                                // A forced close clears Program.Device and calls LoadTrips again,
                                // which now takes the no-device branch; returning here stops this
                                // call from going on with a null device.
                                SharedCloseVehicle(true, 0);
                                return;
                            }
                        }
                    }
                    btnRibbonRememberMe.Down = Program.Device.PasswordSaved;
                    lblBackgroundInfoText.Visible = false;
                    lblSelectedVehicle.Visibility = BarItemVisibility.Always;
                    lblCurrentOdometer.Visibility = BarItemVisibility.Always;
                    _logger.Debug("Setting trips container visibility");
                    pnlTripsContainer.Visible = true;
                    pnlTripsContainer.Dock = DockStyle.Fill;
                    pnlTripsContainer.BringToFront();
                    this.lblSelectedVehicle.Caption = string.Format("Vehicle: {0} ({1} {2})", Program.Device.RegistrationNumber, Program.Device.Make, Program.Device.Year);
                    this.lblCurrentOdometer.Caption = "";
                    Application.DoEvents();

                    _logger.Debug("Getting trips for selected vehicle...");
                    // Trips are kept newest first, ordered by StartDate descending.
                    _trips = Trip.GetByDeviceId(Program.Device.DeviceId).OrderByDescending(s => s.StartDate).ToList();
                    _logger.Debug("Finished getting trips for selected vehicle...");

                    RefreshOdometer(Program.Device);
                    RefreshDateSelector();
                    SetScreen();

                    // With no month groups the vehicle has no trips to browse: the month and range
                    // buttons are disabled and the vehicle menu is clicked instead. Otherwise the
                    // first group is expanded and its first link clicked, which loads that month
                    // into the grid.
                    if (dateSelectorNavBar.Groups.Count == 0)
                    {
                        btnRibbonTripsSelectMonthDate.Enabled = false;
                        btnRibbonTripsSelectDateRange.Enabled = false;
                        btnRibbonTripsSelectVehicle.PerformClick();
                    }
                    else
                    {
                        dateSelectorNavBar.Groups[0].Expanded = true;
                        dateSelectorNavBar.Groups[0].ItemLinks[0].PerformClick();
                    }
                    ribbon.SelectedPage = rpTrips;

                    smartGrid1.HideLoadingPanel();
                    Application.DoEvents();
                    // The reminder check is started only after the trips screen is fully shown.
                    CheckRemindersAsync();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Loading Trips...");
            }
            finally
            {
                HideWaitScreen();
            }
        }

        /// <summary>
        /// Shows the trips of the clicked month link. The link Tag is a year-month string;
        /// appending "-01" parses it as midnight on the first of that month. The end bound is one
        /// second before the next month begins, 23:59:59 on the last day. Both bounds are converted
        /// with Geometry.TimeZone.GetUtcDateTime and compared inclusively with StartDate, so
        /// StartDate is treated as UTC. A null Tag leaves the grid empty with the "No Month
        /// Selected" caption.
        /// </summary>
        private void TripDateRangeItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                btnRibbonTripsSelectMonthDate.DropDownControl.HidePopup();
                smartGrid1.ShowLoadingPanel();
                Application.DoEvents();
                List<Trip> TripsToDisplay = null;
                // The selected month key is kept on the panel Tag, and _lastDateRange keeps the
                // local (unconverted) bounds of the last month shown.
                pnlTripsContainer.Tag = e.Link.Item.Tag;
                dateSelectorNavBar.SelectedLink = e.Link;
                
                if (e.Link.Item.Tag != null)
                {
                    var TheMonth = DateTime.Parse(e.Link.Item.Tag+"-01");
                    var EndOfTheMonth = TheMonth.AddMonths(1).AddSeconds(-1);
                    var FromDateUtc = Geometry.TimeZone.GetUtcDateTime(TheMonth);
                    var ToDateUtc = Geometry.TimeZone.GetUtcDateTime(EndOfTheMonth);
                    TripsToDisplay = Trips.Where(s => s.StartDate >= FromDateUtc && s.StartDate <= ToDateUtc).ToList();
                    _lastDateRange = new DateTime[]{TheMonth, EndOfTheMonth};
                    // The header combines the month name and year with the summary text
                    // TripManager builds from the filtered trips.
                    pnlTripsContainer.Text = "Trips - " + TheMonth.ToString("MMMM yyyy") + ": " + TripManager.GetTripsHeaderString(TripsToDisplay.ToArray());
                }
                else
                {
                    pnlTripsContainer.Text = "Trips - No Month Selected";    
                }
                smartGrid1.DataSource = TripsToDisplay;
                smartGrid1.HideLoadingPanel();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            
        }

        #endregion

        #region Events

        /// <summary>
        /// Starts a BackgroundWorker whose DoWork hands LoadVehicles to Util.InvokeIfNecessary with
        /// this form, passing the auto-select flag as the worker argument.
        /// </summary>
        private void LoadVehiclesAsync(bool AutoSelectIfOnlyOneVehicle)
        {
            var worker = new BackgroundWorker();

            worker.DoWork += backgroundWorkerLoadVehicles_DoWork;
            worker.RunWorkerAsync(AutoSelectIfOnlyOneVehicle);
        }


        private void backgroundWorkerLoadVehicles_DoWork(object sender, DoWorkEventArgs e)
        {
            Util.InvokeIfNecessary(this, () => LoadVehicles((bool)e.Argument));
        }

        /// <summary>
        /// Rebuilds the four vehicle-selection menus (device, vehicle, trips and reports ribbons)
        /// from all registered devices. Closed devices get a grey icon and are never auto-select
        /// candidates; the first open device is. Afterwards it either clicks that device's button
        /// or just calls LoadTrips, and it always runs SetScreen and hides the wait screen.
        /// </summary>
        private void LoadVehicles(bool AutoSelectIfOnlyOneVehicle)
        {
            try
            {
                ShowWaitScreen();
                _logger.Debug("Loading vehicles");
                btnRibbonDeviceSelectVehicle.ItemLinks.Clear();
                btnRibbonVehicleSelectVehicle.ItemLinks.Clear();
                btnRibbonTripsSelectVehicle.ItemLinks.Clear();
                btnRibbonReportsSelectVehicle.ItemLinks.Clear();
                _logger.Debug("Button links cleared, getting devices...");
                var AllDevices = DraveTor.BusinessObjects.Device.GetDevices();
                _logger.Debug("Finished getting devices, iterating devices to build new button links...");
                BarButtonItem AutoSelectButton = null;
                foreach (var device in AllDevices)
                {
                    var Button = new BarButtonItem
                    {
                        Caption =  device.RegistrationNumber + ": (" + device.Make + " " + device.Year + ")",
                    };
                    if (device.Closed)
                    {
                        Button.ImageOptions.Image = Properties.Resources.car_grey.ToBitmap();
                    }
                    else
                    {
                        if (AutoSelectButton == null) AutoSelectButton = Button;
                        Button.ImageOptions.Image = Properties.Resources.LLB_car2_small;
                    }
                    Button.Tag = device;
                    Button.ItemClick += deviceButton_ItemClick;

                    // A single BarButtonItem per device is linked into all four menus, so they
                    // share one Tag and one click handler.
                    btnRibbonTripsSelectVehicle.ItemLinks.Add(Button);
                    btnRibbonReportsSelectVehicle.ItemLinks.Add(Button);
                    btnRibbonVehicleSelectVehicle.ItemLinks.Add(Button);
                    btnRibbonDeviceSelectVehicle.ItemLinks.Add(Button);
                }
                // Auto-selection needs the caller's flag, exactly one open device, and
                // Program.Stick either null or not present. Example: three devices with two
                // closed, and no stick present, auto-click the open one; two open devices fall
                // through to LoadTrips with the current Program.Device.
                AutoSelectIfOnlyOneVehicle = AutoSelectIfOnlyOneVehicle && AllDevices.Where(item => !item.Closed).Count() == 1 && (Program.Stick == null || !Program.Stick.IsPresent);
                _logger.Debug("Finished iterating devices.");
                if (AutoSelectIfOnlyOneVehicle && AutoSelectButton != null)
                {
                    AutoSelectButton.PerformClick();
                }
                else
                {
                    LoadTrips();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                SetScreen();
                HideWaitScreen();
            }
        }


        /// <summary>
        /// Opens the vehicle behind a menu button. SharedCloseVehicle is asked to close the current
        /// vehicle first, with the target id so reselecting the same vehicle is refused. After a
        /// successful login the session globals are set, the user is registered online, the grid
        /// columns are refreshed for the time-zone setting and the trips are loaded. The close
        /// happens before the login, so cancelling the login leaves no vehicle open.
        /// </summary>
        private void deviceButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var Device = e.Item.Tag as DraveTor.BusinessObjects.Device;
                var TheDevice = Device;
                if (Device != null && SharedCloseVehicle(false, TheDevice.DeviceId))
                {
                    using var dlg = new form_DeviceLogin(TheDevice, true);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        _lastDeviceId = TheDevice.DeviceId;
                        Program.Device = TheDevice;
                        var UserData = new UserData();
                        UserData.DeviceSerial = Program.Device.DeviceSerial;
                        UserData.RegistrationNumber = Program.Device.RegistrationNumber;
                        UserData.RegistrationDate = Program.Device.RegistrationDate;

                        Program.UserData = UserData;
                        // UserSettings must be assigned before RefreshColumns reads
                        // IncludeTimeZone and before LoadTrips checks the report folders.
                        Program.UserSettings = UserSettings.GetSettings(TheDevice.UserId);
                        var TheUser = User.GetById(TheDevice.UserId);
                        AppUtil.RegisterUserOnline(false, TheUser,TheDevice);
                        TripManager.RefreshColumns(smartGrid1, Program.UserSettings.IncludeTimeZone, false);
                        LoadTrips();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                HideWaitScreen();
            }
        }


        /// <summary>
        /// When the remote config shows cloud buttons and a cloud account is registered, it looks
        /// for executables matching DraveTor.Cloud.*.exe in the application data folder. Every
        /// match is logged, but only the first one returned by Directory.GetFiles is started.
        /// Errors are logged and shown, and SetScreen runs in every case.
        /// </summary>
        private void LoadCloudStorageServices()
        {
            try
            {
                if (Program.RemoteConfig.CloudStorageConfiguration.ButtonsVisible &&
                    Program.ApplicationSettings.IsCloudAccountRegistered)
                {
                    var CloudFacilities = Directory.GetFiles(Program.ApplicationDataFolder, "DraveTor.Cloud.*.exe").ToList();
                    _logger.Debug("Available cloud backup facilities...");
                    CloudFacilities.ForEach(item=>_logger.Debug(item));
                    if (CloudFacilities.Count > 0)
                    {
                        var File = CloudFacilities[0];
                        _logger.Debug("Starting cloud backup facility: '{0}'", File);
                        Process.Start(File);
                        _logger.Debug("Finished starting cloud backup facility: '{0}'", File);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                WinUtil.ShowErrorMessage(this, "An error occured while loading a cloud storage plugin.", ex, "Error Loading Cloud Storage Plugin...");
            }
            finally
            {
                SetScreen();
            }

        }






        /// <summary>
        /// A single selected trip refreshes the ribbon state and then opens that trip for editing;
        /// selecting several trips (next handler) only refreshes the ribbon state.
        /// </summary>
        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            try
            {
                SetScreen();
                SharedEditSelectedTrip();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            try
            {
                SetScreen();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private void btnBackstageExit_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            Program.Shutdown();
        }

        private void btnBackstageHelp_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // Reuses the ribbon help handler, passing null event args.
            btnRibbonHelpManual_ItemClick(sender, null);
        }

        private void btnBackstageWebsite_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            var Url = string.Format("http://www.{0}", Program.RegionData.WebsiteUrl);
            _logger.Debug("Starting process: '{0}'", Url);
            WinUtil.OpenUrl(Url);
        }

        /// <summary>
        /// Same open flow as deviceButton_ItemClick, reached from the application-menu vehicle
        /// selector. It closes that menu first. It does not register the user online or refresh
        /// grid columns before LoadTrips.
        /// </summary>
        private void vehicleSelector1_VehicleSelected(object Sender, VehicleSelectedEventArgs e)
        {
            _logger.Debug("Vehicle selected: '{0}'", e.SelectedDevice.ToString());
            ribbon.HideApplicationButtonContentControl();
            if (SharedCloseVehicle(false, e.SelectedDevice.DeviceId))
            {
                using var dlg = new form_DeviceLogin(e.SelectedDevice, true);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Program.Device = e.SelectedDevice;
                    _lastDeviceId = Program.Device.DeviceId;
                    Program.UserData = new UserData() { DeviceSerial = Program.Device.DeviceSerial, RegistrationNumber = Program.Device.RegistrationNumber, RegistrationDate = Program.Device.RegistrationDate };
                     _logger.Debug("User data is: '{0}'", Program.UserData.ToString());
                    Program.UserSettings = UserSettings.GetSettings(Program.Device.UserId);
                     _logger.Debug("User settings are: '{0}'", Program.UserSettings.ToString());
                    LoadTrips();
                }
            }
            else
            {
                _logger.Debug("Did not close current vehicle");
            }
        }

        /// <summary>
        /// Passes -1, the value _lastDeviceId holds when no vehicle is open, as the switch target.
        /// </summary>
        private void btnRibbonCloseVehicle_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SharedCloseVehicle(false, -1);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                HideWaitScreen();
            }
        }

        /// <summary>
        /// Returns true if the current vehicle was closed. ForceClose, or no loaded trips, closes
        /// without asking. With trips loaded, a target equal to _lastDeviceId is refused, and any
        /// other target needs a Yes to the data-integrity question. Example: vehicle 5 open with
        /// trips; choosing 5 returns false with no login, while choosing 7 asks first and closes on
        /// Yes. Closing clears the session globals and reloads the empty trips screen. An exception
        /// is only logged, and the result stays as set before it.
        /// </summary>
        private bool SharedCloseVehicle(bool ForceClose, long SwitchWithDeviceId)
        {
            var result = true;
            try
            {
                if (!ForceClose && Trips.Count > 0)
                {
                    if (_lastDeviceId != SwitchWithDeviceId)
                    {
                        HideWaitScreen();
                        if (
                            WinUtil.ShowQuestionMessage(this, "Please confirm that you are satisfied that the trip data is correct?",
                                                        "Confirm Data Integrity...") != DialogResult.Yes)
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                if (result)
                {
                    ShowWaitScreen("Closing Trip Data...");
                    Program.Device = null;
                    Program.UserData = null;
                    Program.UserSettings = null;
                    _lastDeviceId = -1;
                    // LoadTrips now takes the no-device branch, showing the welcome text or logo.
                    Util.InvokeIfNecessary(this, () => LoadTrips());
                }
                HideWaitScreen();
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                _logger.Error(ex);
            }
            return result;
        }


        /// <summary>
        /// Starts a non-forced device download through SharedDownloadDevice; any exception is only
        /// logged.
        /// </summary>
        private void btnRibbonDeviceDownload_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SharedDownloadDevice(false);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        #endregion

        #region Utility Methods
        
        /// <summary>
        /// Parameterless form of ShowWaitScreen, passing null as the message.
        /// </summary>
        public void ShowWaitScreen()
        {
            ShowWaitScreen(null);
        }
        #endregion

        #endregion

        }
}
