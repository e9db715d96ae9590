/*
 * Drives the USB logging stick from the main form: downloading trip logs, clearing the device,
 * showing usage and aiding (AGPS) status, registering, deregistering or replacing it, and raising
 * due reminders. The handlers share the globals Program.Stick, Program.Device and
 * Program.UserData, so each step reads what the one before it stored there. The flags
 * _downloadBusy, _remindersBusy and _isLoading gate the wait screen, which is hidden rather than
 * shown while any of them is set. Registration and replacement both end in
 * SharedDownloadDevice(true), which aligns the start odometer and then starts a reminder check.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.ComponentModel;
using System.Resources;

using DraveTor.Device;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.BusinessObjects.Collections;
using DraveTor.BusinessObjects.Filters;
using DraveTor.Geometrics;
using DraveTor.Sentient;
using DraveTor;
using DraveTor.UI.Forms;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using DraveTor.Windows.Forms.Maps;
using DraveTor.UI.Reports.Trips.Footprints;
using DraveTor.UI.Reports;
using DraveTor.UI.Resources;

using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Repository;
using NLog;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using DevExpress.XtraSplashScreen;
using System.Xml.Serialization;

namespace DraveTor.UI.Forms
{
    public partial class form_Main : ApplicationForm
    {
        // HELPERS
        #region Helpers

        public void ShowWaitScreen(string Message)
        {
            // Any of the three busy flags turns a show request into a hide. This keeps the wait
            // form from covering the modal dialogs that downloads and reminders raise. An empty or
            // null Message only ensures the form is shown and leaves its description as it was.
            try
            {
                if (!_isLoading && !_downloadBusy && !_remindersBusy)
                {
                    // The form is activated before ShowWaitForm so the wait form opens over this
                    // window. The visibility check keeps a second call from opening another one.
                    Util.InvokeIfNecessary(this, delegate()
                    {
                        if (!_waitScreenManager.IsSplashFormVisible)
                        {
                            this.Activate();
                            _waitScreenManager.ShowWaitForm();
                        }
                    });

                    if (!string.IsNullOrEmpty(Message))
                    {
                        Util.InvokeIfNecessary(this, delegate()
                        {
                            // Visibility is checked again because the form may have been closed
                            // between the two marshalled calls.
                            if (_waitScreenManager.IsSplashFormVisible)
                            {
                                _waitScreenManager.SetWaitFormDescription(Message);
                            }
                        });
                    }
                }
                else
                {
                    HideWaitScreen();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a wait-screen problem never interrupts the device
                // operation that asked for it.
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Closes both the program-level splash and this form's wait form, then reactivates the
        /// main window. Closing is done on the UI thread and only when the wait form is visible, so
        /// extra calls are harmless.
        /// </summary>
        public void HideWaitScreen()
        {
            try
            {
                Program.HideSplashScreen();

                Util.InvokeIfNecessary(this, delegate()
                {
                    if (_waitScreenManager.IsSplashFormVisible)
                    {
                        _waitScreenManager.CloseWaitForm();
                    }
                    this.Activate();
                });
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        #endregion

        // DOWNLOAD DEVICE SHARED METHODS
        #region Shared Device Download Methods

        private void SharedDownloadDevice(bool AlignStartOdometer)
        {
            // Re-entrancy guard: a second request while a download runs is dropped silently. It
            // returns before the finally block below, so it does not clear the flag the running
            // download owns.
            if (_downloadBusy)
            {
                return;
            }

            _logger.Debug("Download device called...");
            // The wait screen is closed first because this method shows a chain of modal dialogs
            // (login, download, results).
            this.HideWaitScreen();

            // An absent stick ends the request here. A null Stick passes this test and is left to
            // the detection step inside the try.
            if (Program.Stick != null && !Program.Stick.IsPresent)
            {
                return;
            }

            _downloadBusy = true;

            try
            {
                // Detection runs only when either global is missing and is expected to fill in
                // Program.Device. If Device is still null afterwards, the download ends quietly,
                // and because that return is inside the try, the reminder check at the bottom is
                // skipped too.
                if (Program.Device == null || Program.Stick == null)
                {
                    _logger.Debug("Detecting device...");
                    Program.Stick.DetectDevice();
                    _logger.Debug("Finished detecting device...");
                }

                if (Program.Device == null || Program.Stick == null)
                {
                    _logger.Debug("No device detected...");
                    return;
                }

                // The device record is reloaded to match the serial in Program.UserData. The
                // registration handlers set Program.UserData before calling this method.
                if (Program.Device.DeviceSerial != Program.UserData.DeviceSerial)
                {
                    Program.Device = BusinessObjects.Device.GetDevice(Program.UserData.DeviceSerial);
                }

                _logger.Debug("Device detected: {0}", Program.Device == null ? new string[] { null } : new string[] { Program.Device.ToString() });
                using form_DeviceLogin formLogin = new form_DeviceLogin(true);
                DialogResult result = formLogin.ShowDialog(this);
                // Both the dialog result and the device's LoggedIn flag must hold. Closing the
                // dialog with OK while the stick refused the password does not start a download.
                if (result == DialogResult.OK && Program.Device.LoggedIn)
                {
                    skytraq_config config = Program.Stick.LogConfigureGet();
                    _logger.Debug("Device log config: {0}", config == null ? new string[] { null } : new string[] { config.ToString() });

                    // A write pointer above zero means the log holds data to download. At zero,
                    // only the sector usage is reported.
                    if (config.log_wr_ptr > 0)
                    {
                        form_DeviceDownload formDownload = new form_DeviceDownload(EnumBufferType.Log);
                        DialogResult downloadResult = formDownload.ShowDialog(this);

                        if (downloadResult == DialogResult.OK)
                        {
                            // For example, a TripCount of 12 and a TripCountNew of 3 gives "12
                            // downloaded. 3 new." The trip list is reloaded only when something
                            // new arrived.
                            string downloadMessage = formDownload.TripCount.ToString() + " downloaded. " + formDownload.TripCountNew.ToString() + " new.";

                            _logger.Debug(downloadMessage);
                            WinUtil.ShowInformationMessage(this, downloadMessage, "Little LogBook Trip Download Result...");

                            if (formDownload.TripCountNew > 0)
                            {
                                LoadTrips();
                            }

                            if (AlignStartOdometer)
                            {
                                // Set start equal to odometer reading at the date of the first trip
                                Odometer[] odometerReadings = Odometer.GetByDeviceId(Program.Device.DeviceId).OrderBy(item => item.Date).ToArray();
                                // Alignment runs only when the device has exactly one odometer
                                // reading. With none or several, nothing is changed.
                                if (odometerReadings.Length == 1)
                                {
                                    // The last element of _trips is taken as the first trip, and
                                    // its StartDate becomes the date of the aligned reading.
                                    // Distances are summed in kilometres.
                                    Trip firstTrip = _trips.LastOrDefault();
                                    decimal totalTripsDistance = (decimal)_trips.Sum(item => item.Distance);
                                    if (firstTrip != null && totalTripsDistance > 0)
                                    {
                                        Odometer newOdometer = odometerReadings[0];
                                        if (newOdometer == null)
                                        {
                                            decimal? enteredValue = null;
                                            do
                                            {
                                                // The prompt is given the trip total truncated to a
                                                // whole number, along with decimal.MaxValue.
                                                // Cancelling returns null and abandons the
                                                // alignment.
                                                enteredValue = InputValue.Show(
                                                    "Please provide the vehicle odometer as it stands now (after the trips that have now been download)",
                                                    "Vehicle Odometer Reading (" + Geometry.DistanceSymbol + ")...", false, (decimal)(int)(totalTripsDistance), decimal.MaxValue, null);

                                                if (enteredValue != null)
                                                {
                                                    // The entered value is in display units and is
                                                    // converted to kilometres before the logged distance
                                                    // is subtracted. For example, an entry of 10,000 km
                                                    // with 250 km logged gives a start reading of 9,750.
                                                    double initValue = Geometry.DistanceToKilometers((double)enteredValue.Value);
                                                    newOdometer = new Odometer { Reading = (float)(initValue - _trips.Sum(item => item.Distance)) };
                                                }
                                                else
                                                {
                                                    newOdometer = null;
                                                    break;
                                                }
                                            } while (newOdometer.Reading < 0 && MessageBox.Show(
                                                "The odometer reading that you have specified is lower than the total distance that you have logged.  This will force your odometer reading below zero." + Environment.NewLine +
                                                "Are you convinced that this is correct?", "Curious Odometer Reading...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes);
                                        }
                                        else
                                        {
                                            // An existing reading is moved back by the total
                                            // logged distance. For example, 10,000 minus 250 gives
                                            // 9,750, which is then dated at the first trip and
                                            // stored as OdometerStart.
                                            newOdometer.Reading = newOdometer.Reading - (float)_trips.Sum(item => item.Distance);
                                        }

                                        if (newOdometer != null)
                                        {
                                            newOdometer.Date = firstTrip.StartDate;
                                            newOdometer.DeviceId = Program.Device.DeviceId;
                                            // The reading is saved before OdometerStart is copied
                                            // onto the device, so the stored reading and the
                                            // device record agree.
                                            newOdometer.Save();
                                            Program.Device.OdometerStart = newOdometer.Reading;
                                            Program.Device.Update();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            WinUtil.ShowInformationMessage(this, "The trip download was cancelled", "Little LogBook Trip Download Cancelled...");
                        }

                        double usagePercent = 0;
                        // The usage percentage is read back from the progress bar that
                        // UpdateDeviceStats last filled in. Concatenating with "" turns a null
                        // EditValue into an empty string, which fails to parse and leaves the
                        // usage at 0.
                        double.TryParse(("" + prgDeviceUsage.EditValue).Replace("%", "").Trim(), out usagePercent);
                        // Rounding moves the thresholds. For example, 79.6 rounds to 80 and
                        // triggers the "almost full" warning, while 99.5 rounds to 100 and
                        // triggers the "full" one.
                        if (Math.Round(usagePercent) >= 80 && Math.Round(usagePercent) < 100)
                        {
                            WinUtil.ShowWarningMessage(this, "Your device is almost full.  Please clear the device soon.", "Device Usage...");
                        }
                        else if (Math.Round(usagePercent) >= 100)
                        {
                            WinUtil.ShowWarningMessage(this, "Your device is full.  Please clear the device.", "Device Usage...");
                        }
                    }
                    else
                    {
                        // For example, 200 total sectors with 50 left gives 150 / 200 × 100, shown
                        // as "75.00%". The division is guarded because a sector count of zero
                        // means the stick sent bad data.
                        decimal sectorsUsed = config.total_sectors - config.sectors_left;
                        decimal sectorsTotal = config.total_sectors;
                        decimal usagePercent = 0;

                        if (sectorsTotal > 0)
                        {
                            usagePercent = sectorsUsed / sectorsTotal * 100;
                            WinUtil.ShowInformationMessage(this, "No new data available to download." + Environment.NewLine +
                                        Environment.NewLine +
                                        "Usage: " + usagePercent.ToString("0.00") + "%", "Download");
                        }
                        else
                        {
                            WinUtil.ShowErrorMessage(this, "The device has reported that it has no sectors.  This is due to bad data while communicating with the device.  Please reinsert the device, wait for it to be properly detected and then try again.", "Invalid Device Data Received...");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in detection, login, download or odometer alignment ends up here as
                // a single error dialog. The finally block then releases the download flag.
                WinUtil.ShowErrorMessage(this, ex, "Error Downloading Data...");
            }
            finally
            {
                _downloadBusy = false;
            }

            // This runs after the finally block, so reminders are checked once the download flag
            // is clear. That includes downloads that failed with an exception, but not the early
            // returns above.
            CheckRemindersAsync();
        }

        /// <summary>
        /// A check already in progress makes this a no-op. The worker only hands CheckReminders
        /// back to the UI thread, so the reminder dialogs run there and this method returns without
        /// waiting for them.
        /// </summary>
        private void CheckRemindersAsync()
        {
            if (_remindersBusy) return;
            BackgroundWorker reminderWorker = new BackgroundWorker();
            reminderWorker.DoWork += new DoWorkEventHandler(reminderWorker_DoWork);
            reminderWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and immediately marshals the whole check onto the form's thread,
        /// because CheckReminders shows modal forms.
        /// </summary>
        void reminderWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Util.InvokeIfNecessary(this, delegate()
            {
                CheckReminders();
            });
        }

        /// <summary>
        /// While this runs, _remindersBusy makes ShowWaitScreen hide instead of show. The flag is
        /// cleared after the catch, so an exception still releases it.
        /// </summary>
        private void CheckReminders()
        {
            _remindersBusy = true;

            try
            {
                BusinessObjects.Device device = Program.Device;
                if (device != null)
                {
                    // Today is local midnight converted to UTC. That value is used both to pick
                    // due reminders and to advance them, so the two stay consistent.
                    DateTime today = DateTime.Now.Date.ToUniversalTime();
                    double currentOdometer = device.OdometerReading;
                    Reminders[] dueReminders = Reminders.GetDueReminders(device.DeviceId, currentOdometer, today).ToArray();

                    foreach (Reminders reminder in dueReminders)
                    {
                        string reminderText = reminder.GetReminderText(currentOdometer, today, device.RegistrationNumber);
                        string reminderName = reminder.GetReminderTitle();
                        // A reminder whose text comes back empty is skipped without a dialog and
                        // is not advanced.
                        if (reminderText.Length > 0)
                        {
                            // Only a Completed answer advances the reminder. Any other choice
                            // leaves it due, so it is shown again on the next check.
                            if (form_ReminderAction.Show(reminderText, reminderName + "...") == EnumReminderAction.Completed)
                            {
                                reminder.AdvanceNextDue(currentOdometer, today);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            _remindersBusy = false;
        }
        #endregion

        // RIBBON EVENTS (DEVICE)
        #region Ribbon Events (Device)

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // open context menu on right click
            if (e.Button == MouseButtons.Right && this.IsHandleCreated)
            {
                // The popup is shown only for a right-click and only once the window handle
                // exists. It opens at the cursor's screen position.
                popupMenu1.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Ribbon entry point. All of the clearing logic is in SharedClearDevice.
        /// </summary>
        private void btnRibbonDeviceClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedClearDevice();
        }

        #region Shared Methods
        /// <summary>
        /// Factory-resets the stick after a confirmation, then rewrites its identity (serial,
        /// registration date and number), password, login and logging configuration from
        /// Program.Device. Up to three reset attempts are made, with a one-second pause between
        /// failed ones.
        /// </summary>
        private void SharedClearDevice()
        {
            try
            {
                if (Program.Stick.IsPresent)
                {
                    if (MessageBox.Show("Are you sure that you have downloaded your trip data and want to clear the device?",
                        "Clear Device...", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // Initialize
                        int retryCounter = 0;

                        do
                        {
                            // Application.DoEvents lets the wait form paint its attempt number
                            // while the UI thread is blocked on the device.
                            this.ShowWaitScreen("Clearing Device (Attempt " + (retryCounter + 1) + ")...");
                            Application.DoEvents();
                            // The identity comes from Program.Device rather than the stick, so the
                            // device keeps its registration through the reset.
                            UserData userData = new UserData()
                            {
                                DeviceSerial = Program.Device.DeviceSerial,
                                RegistrationDate = Program.Device.RegistrationDate,
                                RegistrationNumber = Program.Device.RegistrationNumber
                            };

                            if (Program.Stick.FactoryReset(userData))
                            {
                                Program.Stick.UserDataSet(userData);
                                Program.Stick.PasswordSet(Program.Device.Password);
                                Program.Stick.Login(Program.Device.Password);
                                // The log configuration is read back at once, and the write
                                // pointer decides the next step.
                                Program.Stick.LogConfigureSet(3, 3, 3, 3, 3, 3, true, 20);

                                skytraq_config config = Program.Stick.LogConfigureGet();
                                // A write pointer above 20 after the reset ends the loop
                                // immediately. That path skips the cold start, the stats refresh
                                // and the success message.
                                if (config.log_wr_ptr > 20)
                                {
                                    break;
                                }
                                else
                                {
                                    // Otherwise the pointer is stored as the device's LastPointer.
                                    Program.Device.LastPointer = config.log_wr_ptr;
                                    Program.Device.Update();
                                }

                                Program.Stick.ColdStart();
                                // The usage figures are refreshed before the success message so
                                // the ribbon already shows the cleared state.
                                UpdateDeviceStats();
                                HideWaitScreen();
                                MessageBox.Show("Device successfully cleared." + Environment.NewLine +
                                    Environment.NewLine +
                                    "You can remove the device from the computer.",
                                    "Device Successfully Cleared...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                            else
                            {
                                retryCounter++;
                                // On the third failed reset the user is told to check the
                                // connection, and the loop condition then ends the retries.
                                if (retryCounter == 3)
                                {
                                    this.HideWaitScreen();
                                    WinUtil.ShowInformationMessage(this, "Please ensure that the device is plugged into a working USB port. Wait a few seconds for the device to be detected and driver installed, then retry.", "Device not found");
                                }
                                else
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(1000);
                                }
                            }
                        } while (retryCounter < 3);
                    }
                }
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Clearing Device...");
            }
        }
        #endregion

        #endregion

        // RIBBON EVENTS (AGPS)
        #region Ribbon Events (AGPS)

        private void UpdateDeviceStats()
        {
            // Both status items are hidden first, so they reappear only when fresh figures are
            // read. If the stick is absent, no device is known, the login fails or the
            // configuration is null, they stay hidden.
            try
            {
                prgDeviceUsage.Visibility = BarItemVisibility.Never;
                lblAgpsStatus.Visibility = BarItemVisibility.Never;

                if (Program.Stick.IsPresent && Program.Device != null)
                {
                    ShowWaitScreen("Getting device usage information...");
                    // NMEA output is turned off before logging in and querying the log
                    // configuration.
                    Program.Stick.NMEADisable();
                    Program.Device.LoggedIn = Program.Stick.Login(Program.Device.Password);
                    if (Program.Device.LoggedIn)
                    {
                        skytraq_config config = Program.Stick.LogConfigureGet();
                        // An empty message keeps the wait form up without changing its text.
                        ShowWaitScreen("");
                        if (config != null)
                        {
                            float sectorsUsed = config.total_sectors - config.sectors_left;
                            float sectorsTotal = config.total_sectors;
                            float usagePercent = 0;

                            // With zero total sectors an error is shown, but the bar is still
                            // displayed, at 0%.
                            if (sectorsTotal > 0)
                            {
                                usagePercent = (sectorsUsed / sectorsTotal) * 100;
                            }
                            else
                            {
                                WinUtil.ShowErrorMessage(this, "The device has reported that it has no sectors.  This is due to bad data while communicating with the device.  Please reinsert the device, wait for it to be properly detected, then try again.", "Invalid Device Data Received...");
                            }

                            prgDeviceUsage.Caption = "Device Usage: ";
                            prgDeviceUsage.EditValue = usagePercent;

                            RepositoryItemProgressBar prgUsage = (RepositoryItemProgressBar)prgDeviceUsage.Edit;
                            Color color = Color.Green;
                            // Red takes precedence over orange. For example, 50 stays green, 50.1
                            // turns orange and 80 stays orange, while 80.1 turns red.
                            if (usagePercent > 50)
                            {
                                color = Color.Orange;
                            }

                            if (usagePercent > 80)
                            {
                                color = Color.Red;
                            }

                            prgUsage.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
                            prgUsage.StartColor = color;
                            prgUsage.EndColor = color;

                            prgDeviceUsage.Visibility = BarItemVisibility.Always;

                            bool isOldGenerationDevice = false;
                            Util.InvokeIfNecessary(this, delegate()
                            {
                                // The generation flag is read through InvokeIfNecessary onto the
                                // form's thread, and the result is captured in a local.
                                isOldGenerationDevice = Program.Stick.IsOldGenerationDevice;
                            });

                            if (isOldGenerationDevice)
                            {
                                // The status value is split by 24. The quotient goes into hours
                                // and the remainder into days, and the caption prints them in that
                                // order. For example, 50 gives "2 days, 2 hours". Zero or negative
                                // values skip the split and show 0 for hours.
                                long days = Program.Stick.AGPSStatus();
                                long hours = 0;
                                if (days > 0)
                                {
                                    hours = Math.DivRem(days, 24, out days);
                                }

                                lblAgpsStatus.Caption = "Aiding (AGPS): " +
                                                        string.Format("{0} day{1}, {2} hour{3}", hours, hours == 1 ? "" : "s", days, days == 1 ? "" : "s");
                                lblAgpsStatus.Visibility = BarItemVisibility.Always;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The finally block still closes the wait screen.
                _logger.Error(ex);
            }
            finally { this.HideWaitScreen(); }
        }

        /// <summary>
        /// Only old-generation devices offer the AGPS download. For any other device the click does
        /// nothing after the detection attempt.
        /// </summary>
        private void btnRibbonAgps_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (Program.Device == null)
            {
                Program.Stick.DetectDevice();
            }

            if (Program.Stick.IsOldGenerationDevice)
            {
                if (Program.Device != null)
                {
                    // A device that is not logged in but has a saved password logs in silently. In
                    // every other case, including one already logged in, the login dialog is
                    // shown.
                    if (!Program.Device.LoggedIn && Program.Device.PasswordSaved)
                    {
                        Program.Device.LoggedIn = Program.Stick.Login(Program.Device.Password);
                    }
                    else
                    {
                        using form_DeviceLogin loginForm = new form_DeviceLogin(Program.Device, true);
                        loginForm.ShowDialog();
                    }
                }

                if (Program.Device != null && Program.Device.LoggedIn)
                {
                    form_AgpsDownload downloadForm = new form_AgpsDownload();
                    DialogResult result = downloadForm.ShowDialog();
                    // OK refreshes the usage and AGPS caption. Cancel is silent, and any other
                    // result is treated as the device not being reachable.
                    if (result == DialogResult.OK)
                    {
                        UpdateDeviceStats();
                        return;
                    }
                    else if (result != DialogResult.Cancel)
                    {
                        WinUtil.ShowInformationMessage(this, "Please ensure that the device is plugged into a working USB port. Wait a few seconds for the device to be detected and driver installed, then retry.", "Device Not Found...");
                    }
                }
            }
        }
        #endregion

        // RIBBON EVENTS (DEBUG)
        #region Ribbon Events (Debug)

        private void btnRibbonDeviceRegister_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The stick's user data is read and looked up by serial before the presence check. An
            // exception thrown there is caught below like any other registration error.
            try
            {
                UserData userData = Program.Stick.UserDataGet();
                BusinessObjects.Device deviceFromSerial = BusinessObjects.Device.GetByDeviceSerial(userData.DeviceSerial);

                    ShowWaitScreen("Registering Device...");

                    // Register
                    if (Program.Stick != null && Program.Stick.IsPresent)
                    {
                        using form_DeviceRegister formRegister = new form_DeviceRegister();
                        HideWaitScreen();
                        DialogResult result = formRegister.ShowDialog(this);
                        if (result == DialogResult.OK)
                        {
                            ShowWaitScreen("Downloading Trips...");
                            // The new device, settings and user data are stored in the globals
                            // before the follow-up work runs. SharedDownloadDevice reads
                            // Program.Device and Program.UserData.
                            Program.Device = formRegister.Device;
                            _lastDeviceId = formRegister.Device.DeviceId;
                            Program.UserSettings = formRegister.UserSettings;
                            Program.UserData = formRegister.UserData;
                            SetDeviceScreen(formRegister.UserData, formRegister.Device);
                            // The follow-up runs in order on the form's thread: usage stats, then
                            // the vehicle list, then trip loading started in the background, then
                            // a download with odometer alignment.
                            Util.InvokeIfNecessary(
                                this, 
                                () => {
                                                UpdateDeviceStats();
                                                LoadVehicles(false);
                                                LoadTripsAsync();
                                                SharedDownloadDevice(true);
                                            }
                            );
                        }
                        else
                        {
                            // A cancelled or failed registration still reloads the vehicle list,
                            // marshalled through Invoke.
                            this.Invoke((MethodInvoker)delegate()
                            {
                                LoadVehicles(true);
                            });                            
                        }
                    }
                    else
                    {
                        HideWaitScreen();
                        MessageBox.Show("Please connect device and try again.",
                            "Device Error...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
            }
            catch (Exception ex)
            {
                this.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Registering Device...");
            }
            // The wait screen is closed again on every path, including after the error dialog.
            this.HideWaitScreen();
        }

        /// <summary>
        /// After a successful deregistration the screen is reset to no device and the stats
        /// refreshed. A Yes answer then re-runs the registration handler through PerformClick, and
        /// No reloads the vehicle list in the background.
        /// </summary>
        private void btnRibbonDeviceDeregister_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Deregister
            if (Program.Stick != null && Program.Stick.IsPresent)
            {
                form_DeviceDeregister formDeregister = new form_DeviceDeregister();
                if (formDeregister.ShowDialog(this) == DialogResult.OK)
                {                    
                    DialogResult result = MessageBox.Show("Deregistration of the device was successful. \r\nDo you want to register the device to a new vehicle?", "Deregistration",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        SetDeviceScreen(null, null);
                        UpdateDeviceStats();
                        btnRibbonDeviceRegister.PerformClick();
                    }
                    else
                    {
                        SetDeviceScreen(null, null);
                        UpdateDeviceStats();
                        LoadVehiclesAsync(true);
                    }
                }
            }
            else
            {
                MessageBox.Show("Please connect device and try again.",
                    "Device Error...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes an existing vehicle's identity and password onto a blank stick, verifies the
        /// result by reading it back and logging in, then adopts the stick as that vehicle's
        /// device. A stick that still has a registration number is refused until it is
        /// deregistered.
        /// </summary>
        private void btnRibbonDeviceRegisterReplacement_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Replace
            try
            {
                if (Program.Stick != null && Program.Stick.IsPresent)
                {
                    UserData userData = Program.Stick.UserDataGet();

                    // An empty registration number marks the stick as free to be used as a
                    // replacement.
                    if (userData.RegistrationNumber.Length > 0)
                    {
                        WinUtil.ShowInformationMessage(this, "The device has been registered to '" + userData.RegistrationNumber +
                                                "' and cannot be registered as a replacement until it has been deregistered.", "Device Registered Elsewhere...");
                    }
                    else
                    {
                        form_VehicleSelect formVehicleSelect = new form_VehicleSelect(false, true);
                        DialogResult result = formVehicleSelect.ShowDialog(this);
                        if (result == DialogResult.OK)
                        {
                            BusinessObjects.Device selectedDevice = formVehicleSelect.SelectedDevice;

                            if (selectedDevice != null)
                            {
                                // These two flags track the two independent checks that follow.
                                // Both must pass before anything is saved.
                                bool deviceSerialUpdated, passwordUpdated;

                                // A vehicle without a serial gets a new one from the current UTC
                                // OLE date, with commas swapped for dots so the value doesn't
                                // depend on the locale's decimal separator. The registration date
                                // is set at the same point. A vehicle with a serial keeps it, and
                                // the stick is given it with the vehicle's registration date.
                                if (selectedDevice.DeviceSerial.Length == 0)
                                {
                                    userData.DeviceSerial = DateTime.Now.ToUniversalTime().ToOADate().ToString().Replace(",", ".");
                                    userData.RegistrationDate = DateTime.Now.ToUniversalTime().ToString("ddMMMyyyy");
                                }
                                else
                                {
                                    userData.DeviceSerial = selectedDevice.DeviceSerial;
                                    userData.RegistrationDate = selectedDevice.RegistrationDate;
                                }

                                userData.RegistrationNumber = selectedDevice.RegistrationNumber;

                                // The user data is written first, then the password is cleared and
                                // set twice in succession.
                                Program.Stick.UserDataSet(userData);
                                Program.Stick.PasswordClear();
                                Program.Stick.PasswordSet(selectedDevice.Password);
                                Program.Stick.PasswordClear();
                                Program.Stick.PasswordSet(selectedDevice.Password);

                                deviceSerialUpdated = false;
                                passwordUpdated = false;
                                string writtenSerial = userData.DeviceSerial;
                                // The user data is re-read from the stick, so the checks below
                                // compare what the stick actually holds.
                                userData = Program.Stick.UserDataGet();

                                // Success here needs the serial and the registration read back
                                // to be the ones just written to the stick.
                                if (userData != null && (userData.DeviceSerial == writtenSerial && selectedDevice.RegistrationNumber == userData.RegistrationNumber))
                                {
                                    deviceSerialUpdated = true;
                                }

                                // A successful login with the vehicle's password is the check that
                                // the password was written.
                                if (Program.Stick.Login(selectedDevice.Password))
                                {
                                    passwordUpdated = true;
                                    selectedDevice.LoggedIn = true;
                                }

                                StringBuilder message = new StringBuilder();
                                bool erroredOut = false;
                                // The message lists the outcome of both checks. Either failure
                                // makes it an error dialog and leaves the database and globals
                                // untouched.
                                if(deviceSerialUpdated)
                                {
                                    message.AppendLine("The user data was successfully updated on the device.");
                                } else
                                {
                                    erroredOut = true;
                                    message.AppendLine("The user data was not successfully updated on the device.");
                                }
                                if(passwordUpdated)
                                {
                                    message.AppendLine("The password was successfully updated on the device.");
                                } else
                                {
                                    erroredOut = true;
                                    message.AppendLine("The password was not successfully updated on the device.");
                                }
                                if(erroredOut)
                                {
                                    WinUtil.ShowErrorMessage(this, message.ToString().Trim(), "Device Update Unsuccessful...");
                                } else
                                {
                                    // LastPointer is reset to 0 for the new stick, and the serial
                                    // stored is the one read back from it.
                                    selectedDevice.DeviceSerial = userData.DeviceSerial;
                                    selectedDevice.LastPointer = 0;
                                    selectedDevice.LoggedIn = true;
                                    selectedDevice.Update();
                                    Program.Device = selectedDevice;
                                    _lastDeviceId = selectedDevice.DeviceId;
                                    Program.UserData = userData;
                                    SetDeviceScreen(userData, selectedDevice);

                                    // The download with odometer alignment runs before the trip
                                    // reload is started, and the success message appears only
                                    // after the download's own dialogs.
                                    this.Invoke((MethodInvoker)delegate()
                                    {
                                        SharedDownloadDevice(true);
                                        LoadTripsAsync();
                                    });

                                    WinUtil.ShowInformationMessage(this, message.ToString().Trim(), "Device Successfully Replaced...");
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please connect device and try again.",
                        "Device Error...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch(Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Device Replacement Error...");
            }
        }

        /// <summary>
        /// Replacement through the registration dialog with Replacement set. After OK, the download
        /// and trip reload run through Invoke, as in the newer replacement handler.
        /// </summary>
        private void btnRibbonDeviceRegisterReplacement_ItemClickOld(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Replace
            if (Program.Stick != null && Program.Stick.IsPresent)
            {
                using form_DeviceRegister formRegister = new form_DeviceRegister();
                formRegister.Replacement = true;
                if (formRegister.ShowDialog(this) == DialogResult.OK)
                {
                    // Both lookups are done and their results discarded. Only the calls themselves
                    // take place here.
                    if (BusinessObjects.Device.GetDevice(Program.UserData.DeviceSerial) == null)
                    {
                        BusinessObjects.Device.GetDeviceByRegistrationNumber(Program.UserData.RegistrationNumber);
                    }
                    this.Invoke((MethodInvoker)delegate()
                    {
                        SharedDownloadDevice(true);
                        LoadTripsAsync();
                    });
                }
            }
            else
            {
                MessageBox.Show("Please connect device and try again.",
                    "Device Error...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        // RIBBON EVENTS (MANAGED TRIPS)
        #region Ribbon Events (Manage Trips)


        private void btnRibbonAddManualTrip_GetItemData(object sender, EventArgs e)
        {
            // The Before and After submenu is built only while the button has no links, so
            // repeated data requests don't add duplicates.
            if (btnRibbonAddManualTrip.ItemLinks.Count == 0)
            {
                btnRibbonAddManualTrip.LinksPersistInfo.Clear();

                BarButtonItem beforeItem = new BarButtonItem();
                beforeItem.Caption = "Before";
                beforeItem.ImageOptions.Image = global::DraveTor.UI.Properties.Resources.LLB_car2_small;
                // The tag carries the choice to the shared click handler, which compares it to
                // "AFTER".
                beforeItem.Tag = "BEFORE";
                beforeItem.ItemClick += new ItemClickEventHandler(btnRibbonAddManualTrip_ItemClick);

                BarButtonItem afterItem = new BarButtonItem();
                afterItem.Caption = "After";
                afterItem.ImageOptions.Image = global::DraveTor.UI.Properties.Resources.LLB_car2_small;
                afterItem.Tag = "AFTER";
                afterItem.ItemClick += new ItemClickEventHandler(btnRibbonAddManualTrip_ItemClick);

                btnRibbonAddManualTrip.ItemLinks.Add(beforeItem);
                btnRibbonAddManualTrip.ItemLinks.Add(afterItem);
            }
        }

        /// <summary>
        /// Both submenu items share this handler. "AFTER" passes true and any other tag, such as
        /// "BEFORE", passes false.
        /// </summary>
        private void btnRibbonAddManualTrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SharedAddManualTrip(((string)e.Item.Tag).Equals("AFTER"));
        }

        #endregion
    }
}
