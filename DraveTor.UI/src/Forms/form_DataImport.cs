/*
 * Copies data from older per-vehicle source files into the current business objects on a
 * BackgroundWorker, while the form shows two progress bars. OnLoad asks for the source vehicles
 * with form_DataImportSelect, stores them in _vehicles and starts the worker. For each selected
 * item, worker_DoWork loads the old records, then finds, logs in to or creates a new Device. It
 * then builds two lookup tables (old trip type UID to new TripTypeId, and old negative place-name
 * id to new GeoNameId), and uses both to convert trips before optionally copying odometer
 * readings. All UI updates from the worker are posted with BeginInvoke or InvokeIfNecessary, and
 * _mustExit, set when the form closes, is polled so the worker can stop early. After the last
 * vehicle, global GPS-rollover and time-zone passes run, and worker_RunWorkerCompleted reports the
 * outcome and closes the form.
 */
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.Geometrics;
using DraveTor.UI.Resources;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DraveTor.PreviousObjects;
using GeoName = DraveTor.BusinessObjects.GeoName;
using User = DraveTor.BusinessObjects.User;
using Trip = DraveTor.BusinessObjects.Trip;
using Vehicle = DraveTor.PreviousObjects.Vehicle;
using DataHandler = DraveTor.PreviousObjects.DataHandler;
using Odometer = DraveTor.BusinessObjects.Odometer;
using Util = DraveTor.Utilities.Util;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;
    /// <summary>
    /// The form builds no data of its own; everything it imports comes from the selection made in
    /// OnLoad and is written through the business-object Insert and Save calls inside
    /// worker_DoWork.
    /// </summary>
    public class form_DataImport : XtraForm
    {
        /// <summary>
        /// Set on the UI thread in OnLoad before the worker starts, then only read by the worker,
        /// both for the outer loop and as the divisor for the vehicle progress bar.
        /// </summary>
        private List<ImportVehicle> _vehicles;
        /// <summary>
        /// Written by OnFormClosing on the UI thread and read by the worker at the start of each
        /// selected item, at each old vehicle and just before each trip insert, where the worker
        /// returns at once.
        /// </summary>
        private bool _mustExit;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl lblTitle;
        /// <summary>
        /// Shows the share of selected items finished, as a whole percent.
        /// </summary>
        private ProgressBarControl pgVehicles;
        /// <summary>
        /// Shows the share of the current vehicle's records processed, as a percent of the
        /// totalrecs count built in worker_DoWork.
        /// </summary>
        private ProgressBarControl pgObjects;

        /// <summary>
        /// Only builds the controls; the selection dialog and the import itself wait until OnLoad,
        /// when the form is being shown.
        /// </summary>
        public form_DataImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drives the start-up sequence: bring the form forward, ask for the vehicles, then either
        /// start the worker or cancel and close.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Raises this form above others before the modal selection dialog opens on top of
                // it.
                this.InvokeIfNecessary(delegate
                {
                    BringToFront();
                    Activate();
                });
                var dataImportSelect = new form_DataImportSelect();
                // Any result other than OK counts as a cancel, and the import form closes without
                // loading anything.
                if (dataImportSelect.ShowDialog() == DialogResult.OK)
                {
                    this._vehicles = dataImportSelect.SelectedItems;
                    // If OK is pressed with an empty selection, no worker is started and the form
                    // stays open showing its initial title.
                    if (_vehicles.Count > 0)
                    {
                        var worker = new BackgroundWorker {WorkerReportsProgress = true};
                        // Both handlers are attached before RunWorkerAsync, so the completion
                        // handler runs even when DoWork ends at once.
                        worker.DoWork += worker_DoWork;
                        worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                        worker.RunWorkerAsync();
                    }
                }
                else
                {
                    // Setting DialogResult before Close lets the caller of this form see the
                    // cancel.
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // An error while preparing the import is shown, and the form stays open with no
                // worker running.
                this.ShowErrorMessage(ex, "Error Loading Data Import...");
            }
        }

        /// <summary>
        /// The flag is raised before the base handler runs, so a worker still running sees it at
        /// its next check; closing itself is not blocked.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            this._mustExit = true;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Because the worker was created on the UI thread in OnLoad, this handler runs on the UI
        /// thread, so it may touch controls directly.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An early return from worker_DoWork (Abort at the connection prompt, Cancel in
                // the place-name dialog, or _mustExit) also arrives here with no Error, so those
                // cases are reported as finished as well.
                if (e.Error == null)
                {
                    DialogResult = DialogResult.OK;
                    // If the form's handle is already gone, because it was closed during the
                    // import, no message or Close is attempted.
                    if (this.IsHandleCreated)
                    {
                        // Shows a full bar before the completion message, whatever the last
                        // computed percentage was.
                        this.pgObjects.EditValue = 100;
                        Program.HideSplashScreen();
                        this.ShowInformationMessage("Data import finished.", "Data Import...");
                        // Close is posted instead of called, so it runs after this handler and its
                        // message box have returned.
                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            Close();
                        }));    
                    }
                }
                else if (this.IsHandleCreated)
                {
                    // Reached when worker_DoWork rethrew an exception; its message is appended to
                    // the failure text.
                    DialogResult = DialogResult.Cancel;
                    this.ShowErrorMessage("Data import failed." + Environment.NewLine + e.Error.Message, "Data Import...");
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        Close();
                    }));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends one line per failed trip to TripImportExceptions.log, a relative path resolved
        /// against the process's current directory; any failure while logging is swallowed so that
        /// it cannot stop the import loop.
        /// </summary>
        private void LogTripException(Trips Trip, Exception Exception)
        {
            try
            {
                var tripLogEntry = "Trip Id: {0}; Start Date: {1}; End Date: {2}; Status: {3}; Trip Reason: {4}; Trip Data: {5}; Vehicle UID: {6}; Distance: {7}; Duration: {8}; Error Message: {9};";
                // TRIPDATA is logged only as its length, or as the text NULL, so no raw trip data
                // reaches the log; the dates use a 24-hour minute format.
                tripLogEntry = String.Format(tripLogEntry, Trip.TRIPID, Trip.STARTDT.ToString("yyyy-MM-dd HH:mm"), Trip.ENDDT.ToString("yyyy-MM-dd HH:mm"), Trip.STATUS, Trip.TRIPREASON, Trip.TRIPDATA == null ? "NULL" : Trip.TRIPDATA.Length.ToString(), Trip.VEHICLEUID, Trip.DISTANCE, Trip.DURATION, Exception.Message);
                // Each line starts with the local time down to ten-thousandths of a second, so
                // entries written in quick succession stay in order.
                System.IO.File.AppendAllText("TripImportExceptions.log", DateTime.Now.ToString("HH:mm:ss:ffff") + " - " + tripLogEntry.Trim() + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread; every control update below is therefore posted to the UI
        /// thread rather than set directly, and every dialog is shown through the form.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var vehicleProgress = 0;
                var mustCancel = false;
                System.Windows.Forms.Application.DoEvents();
                var worker = (BackgroundWorker)sender;
                bool isConnected;
                // Repeats the connectivity check while the user picks Retry; Abort ends the
                // import, and Ignore leaves isConnected false, which is later passed to each
                // Proximity.GetClosestGeoName call.
                while (!(isConnected = Program.IsConnectedToInternet(true)))
                {
                    DialogResult result =
                        MessageBox.Show(
                            "There is limited to no Internet connection.  If you proceed, any location names that have not been personalised will be marked as 'Unknown'." + Environment.NewLine +
                            "Are you sure that you would like to continue?", "No Internet Connection...",
                            MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2);

                    if (result == DialogResult.Retry)
                    {
                        continue;
                    }
                    if (result == DialogResult.Abort)
                    {
                        return;
                    }

                    break;
                }

                // One pass per item chosen in the selection dialog; vehicleProgress advances once
                // per pass, however many old vehicles the pass matches.
                foreach (var selected in this._vehicles)
                {
                    if (this._mustExit)
                    {
                        return;
                    }
                    // Called with the item's source file before any GetAll below; it is paired
                    // with DataHandler.Close at the end of this pass, which an early return skips.
                    DataHandler.ConnectionCheck(selected.FileName);
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        this.lblTitle.Text = string.Format("Preloading Source Data for {0}", selected.Registration + " (" + selected.MAKE + ")");
                    }));
                    // Only the old vehicles whose UID matches the selection are processed, while
                    // devices, place names, odometers, trips and trip types are loaded whole and
                    // filtered per vehicle below.
                    var vehicles = Vehicle.GetAll().Where(c => c.UID == selected.UID).ToList();
                    var devices = DraveTor.PreviousObjects.Device.GetAll();
                    var placeNames = GeoNames.GetAll();
                    var odometers = Odo.GetAll();
                    var trips = Trips.GetAll();
                    // Only trip types with UID above 2 are copied; trip statuses of 2 or less are
                    // used as the new TripTypeId unchanged when trips are converted.
                    var triptypes = Triptypes.GetAll().Where(c => c.UID > 2).ToList();
                    foreach (var oldVehicle in vehicles)
                    {
                        if (this._mustExit)
                        {
                            return;
                        }
                        int totalrecs = 0;
                        // The progress divisor is all negative-id place names (deleted ones
                        // included) plus all of this vehicle's trips and odometer readings,
                        // unfiltered; for example 10 names, 80 trips and 10 readings give 100, so
                        // 25 processed records show 25 percent.
                        totalrecs += placeNames.Count(c => c.GEONAMEID < 0);
                        // Trips removed by the filter further down never advance progress, so the
                        // bar can stop short of 100 until it is set to 100 after the pass.
                        totalrecs += trips.Where(c => c.VEHICLEUID == oldVehicle.UID).Count();
                        totalrecs += odometers.Where(c => c.VEHICLEUID == oldVehicle.UID).Count();
                        int progress = 0;
                        // After the form is closed its handle may be gone, and posting to it would
                        // fail, so each update is guarded.
                        if (this.IsHandleCreated)
                        {
                            this.BeginInvoke(new MethodInvoker(delegate
                            {
                                this.lblTitle.Text = "Loading Vehicle...";
                            }));
                            this.BeginInvoke(new MethodInvoker(delegate
                            {
                                this.lblTitle.Text = string.Format("Pre-Loading Source Data for {0}", oldVehicle.REGISTRATION + " (" + oldVehicle.MAKE + ")");
                            }));
                        }
                        // First throws when no old device has this vehicle's DEVICEUID, and the
                        // outer catch then ends the whole import.
                        var oldDevice = devices.Where(c => c.UID == oldVehicle.DEVICEUID).First();
                        // This result is kept only when the old device's STATUS is 0; otherwise it
                        // is replaced by the open-device lookups below.
                        var newDevice = Device.GetDeviceByVehicle(oldVehicle.REGISTRATION, oldDevice.SERIAL, oldDevice.VEHICLEUID);

                        // Becomes true only when no open new device matches the serial under
                        // either vehicle UID; it later decides whether odometer readings are
                        // copied.
                        var mustClose = false;

                        // A nonzero STATUS marks the old device as not closed (new devices get
                        // Closed = STATUS == 0), so an open new device is searched for: first
                        // under the old vehicle UID, then under UID 0, then by registration alone.
                        if (oldDevice.STATUS != 0)
                        {
                            newDevice = Device.GetOpenDeviceByVehicle(oldVehicle.REGISTRATION, oldDevice.SERIAL,
                                oldDevice.VEHICLEUID);
                            if (newDevice == null)
                            {
                                newDevice = Device.GetOpenDeviceByVehicle(oldVehicle.REGISTRATION, oldDevice.SERIAL,
                                    0);
                                if (newDevice == null)
                                {
                                    mustClose = true;
                                    newDevice = Device.GetOpenDeviceByRegistrationNumber(oldVehicle.REGISTRATION);
                                    if (newDevice != null)
                                    {
                                        // A registration that is already held by an open device,
                                        // but with a different serial, blocks this vehicle.
                                        MessageBox.Show(
                                                "The registration number for '" + oldVehicle.REGISTRATION + "' is already in use.  " +
                                                "Please deregister the vehicle in the old version 1 software before importing the trips for this vehicle.",
                                                "Registration Already In Use...",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);
                                        // Skips to the next old vehicle without importing anything
                                        // for this one; mustClose is left true but is not used on
                                        // this path.
                                        continue;
                                    }
                                }
                            }
                        }
                        // Gates the whole copy step below; it is set only by a saved password, a
                        // successful login or a completed new-device setup.
                        var processPassed = false;
                        User user = null;
                        if (newDevice != null)
                        {
                            // With a saved password no login prompt is shown, and the owning user
                            // is loaded by the device's UserId.
                            if (newDevice.PasswordSaved)
                            {
                                user = User.GetById(newDevice.UserId);
                                processPassed = true;
                            }
                        }
                        if (!processPassed)
                        {
                            if (newDevice != null)
                            {
                                // After a successful login here, user stays null and is passed to
                                // RegisterUserOnline as null.
                                var passwordForm = new form_DeviceLogin(newDevice, true);
                                if (passwordForm.ShowDialog() == DialogResult.OK)
                                {
                                    processPassed = true;
                                }
                            }
                            else
                            {
                                // No new device exists, so the user first confirms the old details
                                // and then completes a user-details form, which creates the
                                // device.
                                var createForm = new form_DeviceLogin(oldVehicle, oldDevice);
                                if (createForm.ShowDialog() == DialogResult.OK)
                                {
                                    // Runs on the UI thread; newDevice, user and processPassed are
                                    // captured locals, so values set inside are seen by the worker
                                    // once this returns.
                                    this.InvokeIfNecessary((MethodInvoker)delegate 
                                    {
                                        var form = new form_EditUserDetails(oldDevice.EMAIL, oldVehicle.REGISTRATION, oldVehicle.MAKE, oldDevice.VEHICLEUID, oldDevice.SERIAL, oldVehicle.TAXYEARSTART)
                                            {StartPosition = FormStartPosition.CenterParent, TopMost = true};
                                        if (form.ShowDialog(this) == DialogResult.OK)
                                        {
                                            user = form.User;
                                            // The earliest reading for this vehicle becomes
                                            // OdometerStart; with no readings the start is 0.
                                            var odo = odometers.Where(c => c.VEHICLEUID == oldVehicle.UID)
                                                    .OrderBy(c => c.DATETIME)
                                                    .FirstOrDefault();
                                            float openingReading = 0;
                                            if (odo != null)
                                            {
                                                openingReading = odo.READING;
                                            }
                                            // Settings not held in the old data, such as the
                                            // distance unit and time zone, come from Geometry
                                            // defaults, and the registration date is stored as
                                            // text in the ddMMMyyyy format.
                                            newDevice = new Device
                                                    {
                                                        AutoAgps = 0,
                                                        AutoUpdate = true,
                                                        Closed = oldDevice.STATUS == 0,
                                                        DeviceSerial = oldDevice.SERIAL,
                                                        DistanceUnit = (int) Geometry.GetDefaultDistanceUnit(),
                                                        VehicleUid = oldDevice.VEHICLEUID,
                                                        TimeZoneId = Geometry.GetDefaultTimeZoneId(),
                                                        LastPointer = 0,
                                                        Make = oldVehicle.MAKE,
                                                        OdometerStart = openingReading,
                                                        Password = oldDevice.DEVPASSWD,
                                                        PasswordSaved = oldDevice.REMEMBERME == 1,
                                                        PurchaseValue = (int) oldVehicle.PURCHASEVALUE,
                                                        RegistrationDate = oldDevice.DATETIME.ToString("ddMMMyyyy"),
                                                        RegistrationNumber = oldVehicle.REGISTRATION,
                                                        UserId = user.UserId,
                                                        Year = oldVehicle.YOM.ToString()
                                                    };
                                            newDevice.Insert();
                                            processPassed = true;
                                        }
                                    });
                                }
                            }
                        }
                        if (processPassed)
                        {
                            // The device is registered online before any trip types, names or
                            // trips are copied to it.
                            AppUtil.RegisterUserOnline(false, user, newDevice);
                            processPassed = false;
                            //Do trip types
                            var tripTypeDictionary = new Dictionary<long, int>();

                            foreach (var tripType in triptypes)
                            {
                                var key = tripType.UID;
                                // An existing trip type with the same description on this device
                                // is reused, so running the import again does not duplicate types.
                                var newTripType = TripType.GetByTripType(tripType.TYPE, newDevice.DeviceId);
                                if (newTripType == null)
                                {
                                    newTripType = new TripType
                                    {
                                        Description = tripType.TYPE,
                                        IconIndex = (int)tripType.ICONINDEX,
                                        DeviceId = newDevice.DeviceId,
                                        UserId = newDevice.UserId
                                    };
                                    newTripType.Insert();
                                }
                                // Add throws if two old trip types share a UID; the outer catch
                                // would then end the import.
                                tripTypeDictionary.Add(key, newTripType.TripTypeId);
                            }

                            processPassed = false;
                            if (this.IsHandleCreated)
                            {
                                this.BeginInvoke(new MethodInvoker(delegate
                                {
                                    this.lblTitle.Text = string.Format("Loading GeoNames for {0}",
                                        newDevice.RegistrationNumber + " (" + newDevice.Make + ")");
                                }));
                            }
                            // Maps each non-deleted negative old place-name id to the new
                            // GeoNameId; 0 and positive ids never enter it.
                            var idRevDictionary = new Dictionary<long, int>();
                            foreach (var oldName in placeNames.Where(c => c.GEONAMEID < 0))
                            {
                                // Deleted old names are not copied and get no mapping, so trips
                                // that point at them fall back to the proximity lookup.
                                if (oldName.DELETED == 0)
                                {
                                    // An exact match on device, coordinates and name is used as is
                                    // and is not saved again.
                                    var newName = GeoName.FindDuplicate(newDevice.DeviceId, oldName.LONGITUDE,
                                        oldName.LATITUDE,
                                        oldName.NAME);
                                    if (newName == null)
                                    {
                                        // Without an exact match, names near the same point on
                                        // this device are offered to the user before a new one is
                                        // created.
                                        var customFileMatch =
                                            GeoName.FindProximityDuplicates(newDevice.DeviceId, oldName.LONGITUDE,
                                                oldName.LATITUDE)
                                                .ToList();

                                        if (customFileMatch.Count > 0)
                                        {
                                            var tempName = GeoName.FromOldGeoName(oldName, newDevice.DeviceId,
                                                newDevice.UserId);
                                            var closest = customFileMatch.OrderBy(item => item.Distance).First();
                                            // The position of the nearest match is passed to the
                                            // dialog, which receives it as its starting choice.
                                            var closestIndex = customFileMatch.IndexOf(closest);
                                            var personalLocationNameDuplicateSelectorScreen =
                                                new form_PersonalLocationNameDuplicateSelector(tempName,
                                                    customFileMatch.ToArray(), closestIndex);
                                            var dialogResult = DialogResult.Abort;
                                            // The dialog is shown on the UI thread; dialogResult
                                            // keeps its Abort start value only if the delegate
                                            // does not run.
                                            this.InvokeIfNecessary((MethodInvoker)delegate
                                            {
                                                dialogResult =
                                                    personalLocationNameDuplicateSelectorScreen.ShowDialog(this);
                                            });
                                            // No takes the name picked in the dialog; Cancel
                                            // returns from the whole worker, skipping
                                            // DataHandler.Close; Yes and any other result fall
                                            // through, so a new name is created.
                                            if (dialogResult != DialogResult.Yes)
                                            {
                                                if (dialogResult == DialogResult.No)
                                                {
                                                    newName = personalLocationNameDuplicateSelectorScreen.SelectedGeoName;
                                                }
                                                else
                                                {
                                                    if (dialogResult == DialogResult.Cancel)
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                        // Also reached when No was pressed but the dialog returned
                                        // no SelectedGeoName.
                                        if (newName == null)
                                        {
                                            newName = new GeoName
                                                {
                                                    Altitude = 0,
                                                    BlockName = "Private",
                                                    Description = oldName.NAME,
                                                    IsDeleted = oldName.DELETED == 1,
                                                    Latitude = oldName.LATITUDE,
                                                    Longitude = oldName.LONGITUDE,
                                                    Type = "Private",
                                                    DeviceId = newDevice.DeviceId,
                                                    UserId = newDevice.UserId
                                                };
                                            // The new name is added to Proximity.GeoNames before
                                            // it is saved.
                                            Proximity.GeoNames.Add(newName);
                                        }
                                        // Runs for a newly created name and for one picked in the
                                        // dialog, but not for an exact duplicate found earlier.
                                        newName.Save();
                                    }
                                    // Add throws if two old names share a GEONAMEID, which would
                                    // end the import through the outer catch.
                                    idRevDictionary.Add(oldName.GEONAMEID, newName.GeoNameId);
                                }
                                // Counted for every negative-id name, deleted or not, matching how
                                // totalrecs counted them.
                                progress++;
                                if (this.IsHandleCreated)
                                {
                                    // The lambda captures the progress variable, not its value, so
                                    // the bar shows whatever count has been reached when the UI
                                    // thread runs it.
                                    this.BeginInvoke(new MethodInvoker(() =>
                                            this.pgObjects.EditValue = progress / Convert.ToDouble(totalrecs) * 100));
                                }
                            }
                            if (this.IsHandleCreated)
                            {
                                this.BeginInvoke(new MethodInvoker(delegate
                                {
                                    this.lblTitle.Text = string.Format("Loading Trips for {0}",
                                        newDevice.RegistrationNumber + " (" + newDevice.Make + ")");
                                }));
                            }
                            // Only trips whose STATUS is not -1, whose end is after their start,
                            // whose distance and duration are positive and whose LINKED is not
                            // negative are converted.
                            var oldTrips =
                                trips.Where(
                                    c =>
                                        c.VEHICLEUID == oldVehicle.UID && c.STATUS != -1 && c.ENDDT > c.STARTDT &&
                                        c.DISTANCE > 0 && c.DURATION > 0 && c.LINKED >= 0);
                            Trip.GetByDeviceId(newDevice.DeviceId);
                            foreach (var oldTrip in oldTrips)
                            {
                                Application.DoEvents();
                                // A trip with the same start and end already on the device is
                                // skipped, so a repeated import adds no duplicates, though it
                                // still counts toward progress.
                                if (!Trip.CheckExist(newDevice.DeviceId, oldTrip.STARTDT, oldTrip.ENDDT))
                                {
                                    // STATUS above 2 is translated through tripTypeDictionary; a
                                    // status with no entry throws KeyNotFoundException here,
                                    // outside the per-trip try, which ends the import through the
                                    // outer catch.
                                    var newTrip = new Trip
                                    {
                                        DeviceId = newDevice.DeviceId,
                                        UserId = newDevice.UserId,
                                        Distance = oldTrip.DISTANCE,
                                        Duration = (int)oldTrip.DURATION,
                                        EndTagId = (int)oldTrip.ENDGEOID,
                                        EndDate = oldTrip.ENDDT,
                                        IsDeleted = oldTrip.STATUS == -1,
                                        StartTagId = (int)oldTrip.STARTGEOID,
                                        StartDate = oldTrip.STARTDT,
                                        GeoData = oldTrip.TRIPDATA,
                                        TripReason = oldTrip.TRIPREASON,
                                        TripTypeId = oldTrip.STATUS == -1 ? 0 : (oldTrip.STATUS > 2 ? tripTypeDictionary[oldTrip.STATUS] : oldTrip.STATUS)
                                    };
                                    // Trips that carry a trip type have both place tags marked
                                    // with state 1.
                                    if (newTrip.TripTypeId > 0)
                                    {
                                        newTrip.StartTagState = 1;
                                        newTrip.EndTagState = 1;
                                    }
                                    try
                                    {
                                        // The trip's start and end coordinates come from the first
                                        // and last cached points; with no points they keep their
                                        // defaults and are still used for the nearest-name
                                        // lookups.
                                        var tempFirst = newTrip.PointCache.FirstOrDefault();
                                        if (tempFirst != null)
                                        {
                                            newTrip.StartLatitude = tempFirst.Latitude;
                                            newTrip.StartLongitude = tempFirst.Longitude;
                                        }
                                        var tempLast = newTrip.PointCache.LastOrDefault();
                                        if (tempLast != null)
                                        {
                                            newTrip.EndLatitude = tempLast.Latitude;
                                            newTrip.EndLongitude = tempLast.Longitude;
                                        }
                                        try
                                        {
                                            // A positive ENDGEOID is used directly as a new id; if
                                            // no place has that id, the nearest name to the end
                                            // coordinates is taken, else the end becomes Unknown
                                            // with tag state 0.
                                            if (oldTrip.ENDGEOID > 0)
                                            {
                                                var endPlace = GeoName.GetById(newTrip.EndTagId);
                                                if (endPlace != null)
                                                {
                                                    newTrip.EndDescription = endPlace.Description;
                                                }
                                                else
                                                {
                                                    var endPlace2 = Proximity.GetClosestGeoName(true,
                                                        (double)newTrip.EndLatitude, (double)newTrip.EndLongitude,
                                                        newDevice.DeviceId, isConnected);
                                                    if (endPlace2 != null)
                                                    {
                                                        newTrip.EndTagId = endPlace2.GeoNameId;
                                                        newTrip.EndDescription = endPlace2.Description;
                                                    }
                                                    else
                                                    {
                                                        newTrip.EndTagState = 0;
                                                        newTrip.EndTagId = 0;
                                                        newTrip.EndDescription = "Unknown";
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Zero and negative ids go through idRevDictionary;
                                                // 0 and deleted ids have no entry, and a mapped id
                                                // whose name cannot be loaded throws on Description,
                                                // so all of these fall to the nearest-name catch.
                                                try
                                                {
                                                    newTrip.EndTagId = idRevDictionary[oldTrip.ENDGEOID];
                                                    newTrip.EndDescription = GeoName.GetById(newTrip.EndTagId).Description;
                                                }
                                                catch
                                                {
                                                    var endPlace = Proximity.GetClosestGeoName(true,
                                                        (double)newTrip.EndLatitude, (double)newTrip.EndLongitude,
                                                        newDevice.DeviceId, isConnected);
                                                    if (endPlace != null)
                                                    {
                                                        newTrip.EndTagId = endPlace.GeoNameId;
                                                        newTrip.EndDescription = endPlace.Description;
                                                    }
                                                    else
                                                    {
                                                        newTrip.EndTagState = 0;
                                                        newTrip.EndTagId = 0;
                                                        newTrip.EndDescription = "Unknown";
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // Any failure in the lookups above, such as a failing
                                            // proximity call, leaves the end as Unknown rather
                                            // than losing the trip.
                                            newTrip.EndTagState = 0;
                                            newTrip.EndTagId = 0;
                                            newTrip.EndDescription = "Unknown";
                                        }
                                        // The start place is resolved the same way as the end,
                                        // from STARTGEOID and the start coordinates.
                                        try
                                        {
                                            if (oldTrip.STARTGEOID > 0)
                                            {
                                                var startPlace = GeoName.GetById(newTrip.StartTagId);
                                                if (startPlace != null)
                                                {
                                                    newTrip.StartDescription = startPlace.Description;
                                                }
                                                else
                                                {
                                                    var startPlace2 =
                                                        Proximity.GetClosestGeoName(true, (double)newTrip.StartLatitude,
                                                            (double)newTrip.StartLongitude, newDevice.DeviceId,
                                                            isConnected);
                                                    if (startPlace2 != null)
                                                    {
                                                        newTrip.StartTagId = startPlace2.GeoNameId;
                                                        newTrip.StartDescription = startPlace2.Description;
                                                    }
                                                    else
                                                    {
                                                        newTrip.StartTagState = 0;
                                                        newTrip.StartTagId = 0;
                                                        newTrip.StartDescription = "Unknown";
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    newTrip.StartTagId = idRevDictionary[oldTrip.STARTGEOID];
                                                    newTrip.StartDescription = GeoName.GetById(newTrip.StartTagId).Description;
                                                }
                                                catch
                                                {
                                                    var startPlace =
                                                        Proximity.GetClosestGeoName(true, (double)newTrip.StartLatitude,
                                                            (double)newTrip.StartLongitude, newDevice.DeviceId,
                                                            isConnected);
                                                    if (startPlace != null)
                                                    {
                                                        newTrip.StartTagId = startPlace.GeoNameId;
                                                        newTrip.StartDescription = startPlace.Description;
                                                    }
                                                    else
                                                    {
                                                        newTrip.StartTagState = 0;
                                                        newTrip.StartTagId = 0;
                                                        newTrip.StartDescription = "Unknown";
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // As for the end tag, a failure in the start lookup
                                            // marks the start Unknown with tag state 0.
                                            newTrip.StartTagState = 0;
                                            newTrip.StartTagId = 0;
                                            newTrip.StartDescription = "Unknown";
                                        }
                                        if (newTrip.PointCache != null && newTrip.PointCache.Length > 0)
                                        {
                                            // PoiCount counts only the cached points whose FixType
                                            // is Location.
                                            newTrip.PoiCount =
                                                newTrip.PointCache.Where(item => item.FixType == EnumFixType.Location)
                                                            .Count();
                                        }

                                        // The rollover and time-zone passes run on each trip
                                        // before it is inserted; the parameterless passes after
                                        // the loop cover all trips again.
                                        Trip.FixGpsRollover(newTrip);
                                        Trip.UpdateTimeZoneGlobalisation(newTrip);
                                        // Checked as the last step before writing, so closing the
                                        // form stops the import before another trip is stored.
                                        if (this._mustExit)
                                        {
                                            return;
                                        }
                                
                                        newTrip.Insert();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure for one trip is logged and the loop moves on
                                        // to the next trip.
                                        LogTripException(oldTrip, ex);
                                    }
                                }
                                // Counted for each filtered trip, whether inserted, skipped as
                                // existing or failed.
                                progress++;
                                if (this.IsHandleCreated)
                                {
                                    this.BeginInvoke(new MethodInvoker(() =>
                                            this.pgObjects.EditValue = progress / Convert.ToDouble(totalrecs) * 100));
                                }
                            }
                            // Odometer readings are copied only when mustClose was set; otherwise
                            // the user is asked to check them by hand.
                            if (mustClose)
                            {
                                this.BeginInvoke(new MethodInvoker(delegate
                                    {
                                        this.lblTitle.Text = string.Format("Loading Odometer Readings for {0}",
                                            newDevice.RegistrationNumber + " (" + newDevice.Make + ")");
                                    }));
                                foreach (var old in odometers.Where(c => c.VEHICLEUID == oldVehicle.UID))
                                {
                                    // A reading whose date already exists on the device is
                                    // skipped, so a repeat import adds no duplicates.
                                    if (Odometer.FindDuplicate(newDevice.DeviceId, old.DATETIME) == null)
                                    {
                                        OdometerAbstract newOdo = new Odometer();
                                        // SpecifyKind only labels the stored time as UTC and does
                                        // not shift its value.
                                        newOdo.Date = DateTime.SpecifyKind(old.DATETIME, DateTimeKind.Utc);
                                        newOdo.DeviceId = newDevice.DeviceId;
                                        newOdo.Reading = old.READING;
                                        newOdo.Save();
                                    }
                                    progress++;
                                    if (this.IsHandleCreated)
                                    {
                                        this.BeginInvoke(new MethodInvoker(() =>
                                                this.pgObjects.EditValue = progress / Convert.ToDouble(totalrecs) * 100));
                                    }
                                }
                            }
                            else
                            {
                                this.ShowInformationMessage(
                                    "Please ensure that the odometers for this vehicle are correct: '" + oldVehicle.REGISTRATION + " (" +
                                    oldVehicle.MAKE + ")'.", "Odometer Import...");
                            }
                        }
                    }
                    // Counted once per selected item; for example 2 of 3 items done gives
                    // (int)66.67, so the bar shows 66.
                    vehicleProgress++;
                    if (this.IsHandleCreated)
                    {
                        // Forces the object bar to full after each item, since filtered trips and
                        // uncopied readings can leave it short.
                        this.BeginInvoke(new MethodInvoker(() => this.pgObjects.EditValue = 100));
                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            this.pgVehicles.EditValue = (int)(vehicleProgress / Convert.ToDouble(this._vehicles.Count) * 100);
                        }));
                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            // Shown after every selected item, not only the last, until the next
                            // item's title replaces it.
                            this.lblTitle.Text = "Finished!";
                        }));
                    }
                    // Pairs with the ConnectionCheck at the start of this pass; early returns
                    // inside the pass skip it.
                    DataHandler.Close();
                }
                // Runs across the stored data after all items, even when the loop ended because no
                // old vehicle matched.
                Trip.FixGpsRollover();
                // The first callback shows progress on the splash screen; the second hides it and
                // asks to go on, and a No both cancels the pass and sets mustCancel.
                Trip.UpdateTimeZoneGlobalisation(delegate(int ProgressPercentage, string Message)
                {
                    Program.ShowSplashScreen(false);
                    Program.UpdateSplashScreen(Message, ProgressPercentage);
                }, delegate(CancelEventArgs cancelEventArgs)
                {
                    Program.HideSplashScreen();
                    if (this.ShowQuestionMessage(
                        "A data upgrade process is required which could take a few minutes to complete." + Environment.NewLine
                                    + Environment.NewLine + "Would you like to continue with the upgrade?", "Please Confirm Continue...") == DialogResult.No)
                    {
                        cancelEventArgs.Cancel = true;
                        mustCancel = true;
                    }
                });
                if (mustCancel)
                {
                    // Declining the data pass shuts the whole program down, not only this form.
                    Program.Shutdown();
                }
                // These resets and the device and odometer time-zone passes run only after the
                // trip pass was not declined.
                Program.ResetProxy();
                Program.ResetRegionalData();
                Device.UpdateTimeZoneGlobalisation();
                Odometer.UpdateTimeZoneGlobalisation();
            }
            catch (Exception ex)
            {
                this.ShowErrorMessage(ex, "Error Importing Data...");
                // The error is shown here and then rethrown, so e.Error is set and the completion
                // handler also shows its failure message and closes the form.
                throw;
            }
        }

        /// <summary>
        /// Disposes the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title across both columns in the first of three 27-pixel rows, with a label
        /// and progress bar in each of the next two, and lets a fourth row take the remaining
        /// space.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(form_DataImport));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.lblTitle = new LabelControl();
            this.pgVehicles = new ProgressBarControl();
            this.pgObjects = new ProgressBarControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pgVehicles.Properties)).BeginInit();
            ((ISupportInitialize)(this.pgObjects.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 77F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pgVehicles, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pgObjects, 1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(378, 86);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = AnchorStyles.Right;
            this.labelControl1.Location = new Point(32, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(42, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Vehicles:";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = AnchorStyles.Right;
            this.labelControl2.Location = new Point(28, 61);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(46, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Progress:";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Location = new Point(116, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(146, 13);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Determining Source Vehicles...";
            // 
            // pgVehicles
            // 
            this.pgVehicles.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.pgVehicles.Location = new Point(80, 31);
            this.pgVehicles.Name = "pgVehicles";
            this.pgVehicles.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.pgVehicles.Properties.ShowTitle = true;
            this.pgVehicles.Size = new Size(295, 18);
            this.pgVehicles.TabIndex = 3;
            // 
            // pgObjects
            // 
            this.pgObjects.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.pgObjects.Location = new Point(80, 58);
            this.pgObjects.Name = "pgObjects";
            this.pgObjects.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.pgObjects.Properties.ShowTitle = true;
            this.pgObjects.Size = new Size(295, 18);
            this.pgObjects.TabIndex = 3;
            // 
            // form_DataImport
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(384, 92);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "form_DataImport";
            this.Padding = new Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Data Importing...";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pgVehicles.Properties)).EndInit();
            ((ISupportInitialize)(this.pgObjects.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
