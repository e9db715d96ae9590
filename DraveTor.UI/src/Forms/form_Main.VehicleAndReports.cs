/*
 * Ribbon and backstage click handlers on the main window cover vehicle costs, GPS device resets,
 * the database password, reports and report folders, vehicle import and export, reminders, account
 * settings and personal location names. Most ribbon handlers open a modal dialog inside a try
 * block whose catch reports the failure through WinUtil.ShowErrorMessage. Afterwards they refresh
 * the window through shared members such as SetScreen, LoadVehiclesAsync,
 * SharedLoadReportFinancialYearButtons, smartGrid1 and RefreshDateSelector. State is shared
 * through static Program members: Program.Device is the current vehicle, Program.Stick the
 * attached GPS device, and Program.UserSettings the persisted preferences. Long-running work is
 * bracketed by ShowWaitScreen and HideWaitScreen, and error paths hide the wait screen before
 * showing a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraScheduler;
using DevExpress.XtraSplashScreen;
using DraveTor.Sentient.Device;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;
using DraveTor.UI.Properties;
using DraveTor.Utilities;
using NLog;
using DraveTor.UI.Classes;
using ScriptDatabase;
using DevExpress.XtraGrid;
using DevExpress.XtraBars.Helpers;
using DraveTor.BusinessObjects.Base;
using System.Net.NetworkInformation;
using DevExpress.XtraScheduler.Translation;
using DevExpress.XtraScheduler.Localization;
using DraveTor.UI.Classes.Schedule;
using DevExpress.XtraBars.Ribbon;
using DraveTor.Windows.Forms.Classes;
using DraveTor.Windows.Forms.UserControls;
using DevExpress.XtraReports.UI;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;
    /// <summary>
    /// The main window of Little LogBook
    /// </summary>
    public partial class form_Main : ApplicationForm
    {
        /// <summary>
        /// Opens the cost editor for vehicle-type costs. Program.DeviceHoldDetection is raised only
        /// while the modal editor is open.
        /// </summary>
        private void btnRibbonCostCaptureVehicle_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Program.DeviceHoldDetection = true;
                form_VehicleCostEditor f = new form_VehicleCostEditor(EnumVehicleCostTypes.Vehicle) { StartPosition = FormStartPosition.CenterParent };
                f.ShowDialog(this);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Capturing Cost...");
            }
            finally
            {
                // Runs in finally, so an exception from the editor cannot leave
                // DeviceHoldDetection set to true.
                Program.DeviceHoldDetection = false;
            }
        }

        private void btnRibbonSoftResetDevice_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each answer leads to a different action. Cancel, which is the default button
            // (Button3), does nothing. No resets the device inside this process. Yes restarts the
            // application with a command-line switch.
            var dr = MessageBox.Show("Would you like to soft reset the device with a restart of this application?\r\n\r\n(Sometime a GPS device that requires resetting gets stuck while communicating with it and 'freezes' up the application)", "GPS Reset...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            if (dr == DialogResult.No)
            {
                // The null check comes first so that IsPresent is never read on a missing Stick
                // object.
                if (Program.Stick == null || !Program.Stick.IsPresent)
                {
                    MessageBox.Show("No device was detected", "GPS Reset", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                // DeviceReset reports success as a bool, and that value alone chooses which
                // message is shown.
                if (Program.Stick.DeviceReset())
                {

                    MessageBox.Show("The GPS device was successfully soft reset.", "GPS Fatory Reset", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("The GPS device was not successfully soft reset.", "GPS Factory Reset", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                return;
            }

            // Only the Yes answer reaches here. A new instance of the same executable is started
            // with the -SOFTRESETGPSDEVICE switch, and then this process is killed. Kill ends the
            // process at once, so no form-closing or shutdown code in this instance runs.
            Process.Start(new ProcessStartInfo(System.Reflection.Assembly.GetExecutingAssembly().Location, " -SOFTRESETGPSDEVICE"));
            Process.GetCurrentProcess().Kill();
        }

        private void btnRibbonFactoryResetDevice_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same three-way choice as the soft reset. Cancel is the default, No resets
            // in-process, and Yes relaunches the application with a switch.
            var dr = MessageBox.Show("Would you like to factory reset the device with a restart of this application?\r\n\r\n(Sometime a GPS device that requires resetting gets stuck while communicating with it and 'freezes' up the application)", "GPS Reset...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            if (dr == DialogResult.No)
            {
                // An in-process reset needs a present device. A null Stick and an absent device
                // both stop here.
                if (Program.Stick == null || !Program.Stick.IsPresent)
                {
                    MessageBox.Show("No device was detected", "GPS Reset", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                // User data is read from the same device immediately before the reset and passed
                // into FactoryReset. The bool result decides which message is shown.
                if (Program.Stick.FactoryReset(Program.Stick.UserDataGet()))
                {
                    MessageBox.Show("The GPS device was successfully reset to factory settings.", "GPS Fatory Reset", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("The GPS device was not successfully reset to factory settings.", "GPS Factory Reset", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                return;
            }

            // Starts a new instance with the -HARDRESETGPSDEVICE switch and then kills the current
            // process immediately.
            Process.Start(new ProcessStartInfo(System.Reflection.Assembly.GetExecutingAssembly().Location, " -HARDRESETGPSDEVICE"));
            Process.GetCurrentProcess().Kill();
        }

        private void btnRibbonClearDatabasePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // ClearPassword returns false without raising an exception when nothing was
                // cleared. In that case nothing is shown and the method simply returns.
                if (DataHandler.ClearPassword())
                {
                    if (WinUtil.ShowQuestionMessage(this, "The database password was cleared, would you like to exit the application now?", "Database Password Cleared...") == DialogResult.Yes)
                    {
                        // The database path is built by plain concatenation, so DataFolder must
                        // already end with a path separator for "llb.s3db" to land inside it.
                        // Environment.Exit then ends the process with exit code 0.
                        Process.Start(DataHandler.DataFolder + "llb.s3db");
                        Environment.Exit(0);
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Clearing Database Password...");
            }
        }

        private void btnBackstageDeviceDownload_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // Starts a device download through the shared routine, passing false.
            SharedDownloadDevice(false);
        }

        private void btnBackstageConfigureDevice_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // The configure item delegates entirely to SharedClearDevice.
            SharedClearDevice();
        }

        private void btnRibbonSyncOdometer_ItemClick(object sender, ItemClickEventArgs e)
        {
            form_VehicleOdometerEditor f = new form_VehicleOdometerEditor();
            // The dialog's result is not checked. The odometer display for the current vehicle is
            // refreshed however the editor was closed.
            f.ShowDialog();
            RefreshOdometer(Program.Device);
        }

        private void reportDetailedFinancialYearButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The clicked item's Tag carries the financial year and the orientation. If the
                // Tag is some other type, "as" yields null, the next line throws
                // NullReferenceException, and the catch reports it.
                DetailedReportLinkParameters financialYear = e.Item.Tag as DetailedReportLinkParameters;
                form_AdvanceReports reportWindow = new form_AdvanceReports("Trip Detailed", ReportTypes.TripDetail, financialYear.FinancialYear, financialYear.IsLandscape);
                reportWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Report Error in Detailed Financial Year...");
            }
        }

        private void reportSummaryFinancialYearButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Tag must hold a FinancialYear. The summary report is always opened in portrait,
                // because false is passed for the landscape flag.
                FinancialYear financialYear = e.Item.Tag as FinancialYear;
                form_AdvanceReports reportWindow = new form_AdvanceReports("Trip Summary", ReportTypes.TripSummary, financialYear, false);
                // Resets the cursor to the default before the modal report window opens, so a busy
                // cursor does not stay visible over the dialog.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                reportWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Report Error in Summary Financial Year...");
            }
        }

        private void btnRibbonReportCustom_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The filter dialog is TopMost and centred on this window. A report is produced
                // only when the dialog returns OK.
                form_ReportFilter f = new form_ReportFilter { StartPosition = FormStartPosition.CenterParent, TopMost = true };
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Every choice made in the filter dialog is copied into one ReportFilter,
                    // which is the only input the filtered report window receives.
                    ReportFilter rFilter = new ReportFilter
                    {
                        StartDate = f.SelectedDateFrom,
                        EndDate = f.SelectedDateTo,
                        TripDateTimeZone = f.TripDateTimeZone,
                        TripDateTimeZoneDisplay = f.TripDateTimeZoneDisplay,
                        IncludeTripTimeZones = f.IncludeTripTimeZones,
                        ExportType = f.SelectedExportType,
                        TripGrouping = f.SelectedTripGrouping,
                        BusinessGeoName = f.SelectedBusinessGeoName,
                        OtherTripType = f.SelectedOtherTripType,
                        IncludeUnknownTrips = f.IncludeUnknownTrips,
                        IncludeDistanceCost = f.IncludeDistanceCost
                    };
                    form_AdvanceReports reportWindow = new form_AdvanceReports("Trips Filtered", rFilter);
                    reportWindow.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Report Error in Custom Report...");
            }
        }

        private void btnRibbonReportFolderDefaultLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var dlg = new SaveFileDialog();
                // A null setting is treated as an empty string. Any non-blank value is reported to
                // the user before the picker opens.
                string currentReportFolder = (Program.UserSettings.ReportsFolder ?? "").Trim();
                if (currentReportFolder.Length > 0)
                {
                    string state = "OFFLINE";
                    // The picker starts in the saved folder only when that folder exists.
                    // Otherwise the folder is reported as OFFLINE and the dialog opens at its own
                    // default location.
                    if (Directory.Exists(currentReportFolder))
                    {
                        dlg.InitialDirectory = currentReportFolder;
                        state = "ONLINE";
                    }
                    WinUtil.ShowInformationMessage(this, "The current default reports folder is " + state + " '" + currentReportFolder + "'", "Default Reports Folder...");
                }

                // A SaveFileDialog acts as a folder picker here. CheckFileExists is off and the
                // file name is a placeholder, because only the directory part of the chosen path
                // is kept.
                dlg.CheckFileExists = false;
                dlg.FileName = "Select default automatic report folder...";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The file name is dropped. For example,
                    // "D:\Reports\ABC123\Select default..." becomes "D:\Reports\ABC123".
                    var newReportsFolder = Path.GetDirectoryName(dlg.FileName);
                    // Path.GetDirectoryName returns a trailing backslash only for a drive root.
                    // For example, "D:\" becomes "D:" after the last character is cut and the
                    // result is trimmed.
                    if (newReportsFolder.EndsWith("\\"))
                    {
                        newReportsFolder = newReportsFolder.Substring(0, newReportsFolder.Length - 1).Trim();
                    }
                    // A trailing registration-number folder is stripped so the saved setting is
                    // the parent folder. For example, "D:\Reports\ABC123" becomes "D:\Reports\",
                    // and the trailing backslash remains. The match and the cut both ignore
                    // case.
                    if (newReportsFolder.EndsWith(Program.Device.RegistrationNumber.Trim(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        newReportsFolder = newReportsFolder.Substring(0, newReportsFolder.LastIndexOf(Program.Device.RegistrationNumber.Trim(), StringComparison.InvariantCultureIgnoreCase));
                    }
                    // The normalised folder is saved straight away, and the save is confirmed to
                    // the user only after Save returns.
                    Program.UserSettings.ReportsFolder = newReportsFolder;
                    Program.UserSettings.Save();
                    WinUtil.ShowInformationMessage(this, "The selected default location for all automated report generation was succesfully saved.", "Default Report Folder...");
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Default Report Folder Error...");
            }

            // SetScreen runs after the try/catch, so the screen is refreshed whether the folder
            // was saved, the dialog was cancelled or an error was shown.
            SetScreen();
        }

        private void btnRibbonReportFolderAlternativeLocation_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var dlg = new SaveFileDialog();
                // Mirrors the default-folder handler step for step, but reads and writes
                // AlternativeReportsFolder instead of ReportsFolder.
                string currentReportFolder = (Program.UserSettings.AlternativeReportsFolder ?? "").Trim();
                if (currentReportFolder.Length > 0)
                {
                    string state = "OFFLINE";
                    if (Directory.Exists(currentReportFolder))
                    {
                        dlg.InitialDirectory = currentReportFolder;
                        state = "ONLINE";
                    }
                    WinUtil.ShowInformationMessage(this, "The current alternative reports folder is " + state + " '" + currentReportFolder + "'", "Alternative Reports Folder...");
                }

                dlg.CheckFileExists = false;
                dlg.FileName = "Select alternative automatic report folder...";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Applies the same normalisation as the default-folder handler: a root's
                    // trailing backslash is dropped, and a trailing registration-number folder is
                    // cut off without regard to case.
                    var newReportsFolder = Path.GetDirectoryName(dlg.FileName);
                    if (newReportsFolder.EndsWith("\\"))
                    {
                        newReportsFolder = newReportsFolder.Substring(0, newReportsFolder.Length - 1).Trim();
                    }
                    if (newReportsFolder.EndsWith(Program.Device.RegistrationNumber.Trim(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        newReportsFolder = newReportsFolder.Substring(0, newReportsFolder.LastIndexOf(Program.Device.RegistrationNumber.Trim(), StringComparison.InvariantCultureIgnoreCase));
                    }
                    Program.UserSettings.AlternativeReportsFolder = newReportsFolder;
                    Program.UserSettings.Save();
                    WinUtil.ShowInformationMessage(this, "The selected alternative location for all automated report generation was succesfully saved.", "Alternative Report Folder...");
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Alternative Report Folder Error...");
            }
            finally
            {
                // Here SetScreen is placed in finally, which gives the same every-path refresh as
                // the default-folder handler.
                SetScreen();
            }
        }

        private void btnRibbonVehicleImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Only files with the .lpd extension are offered. The import work, including its
                // wait screen, happens in VehicleImport.
                var ofdImport = new OpenFileDialog {  Filter = "Little LogBook Portable Data Format (*.lpd)|*.lpd" };
                if (ofdImport.ShowDialog() == DialogResult.OK)
                {
                    VehicleImport(ofdImport.FileName);
                }
            }
            catch (Exception ex)
            {
                // VehicleImport shows the wait screen before work that can throw, so the catch
                // hides it before reporting the error.
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Importing Vehicle...");
            }
        }

        private void btnRibbonVehicleExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (WinUtil.ShowQuestionMessage(this, "Do you want to export the selected vehicle to a portable data format?", "Vehicle Export...") == DialogResult.Yes)
                {
                    // The suggested file name is the current vehicle's registration number with
                    // the .lpd extension.
                    SaveFileDialog sfdExport = new SaveFileDialog { FileName = Program.Device.RegistrationNumber + ".lpd", Filter = "Little LogBook Portable Data Format (*.lpd)|*.lpd" };
                    if (sfdExport.ShowDialog() == DialogResult.OK)
                    {
                        VehicleExport(sfdExport.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Exporting Vehicle...");
            }
        }

        private void VehicleImport(string FileName)
        {
            // The wait screen stays up through extraction, parsing and the duplicate check, and is
            // hidden just before any message or dialog.
            Program.MainForm.ShowWaitScreen("Preparing Vehicle Import File...");

            // The .lpd file is treated as a zip archive. Entries matching the "export.tmp" filter
            // are extracted into the user application-data folder, and that extracted file is read
            // as the import source.
            var fastZip = new FastZip();
            fastZip.ExtractZip(FileName, Application.UserAppDataPath, "export.tmp");
            var sSourceImport = Application.UserAppDataPath + "\\export.tmp";

            // importFormat stays null until a parser succeeds. JSON is tried first and XML second.
            // If both fail, the XML exception is rethrown to the caller's catch, which hides the
            // wait screen.
            ExportFormat importFormat = null;
            //Validate JSON or XML
            try
            {
                importFormat = Util.DeserialiseJson<ExportFormat>(sSourceImport);
            }
            catch (Exception jsonEx)
            {
                _logger.Error(jsonEx, "Possibly not JSON, trying XML");
                try
                {
                    _logger.Debug("Possibly not JSON, trying XML...");
                    // The XML path deserialises the same ExportFormat type. An empty handler is
                    // attached to UnknownElement, so elements the type does not declare raise no
                    // further action.
                    var serializer = new XmlSerializer(typeof(ExportFormat));
                    serializer.UnknownElement += delegate { };

                    // The XmlReader prohibits DTD processing and has no resolver, so the document
                    // is read without DTDs and without resolving external resources.
                    using (var reader = File.OpenText(sSourceImport))
                    using (var xmlReader = System.Xml.XmlReader.Create(reader, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        importFormat = (ExportFormat)serializer.Deserialize(xmlReader);
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "XML failed with error");
                    throw;
                }
            }

            //Check if vehicle not already registered on this device
            var drGetDevice = Device.GetDevices();
            var isOKDevice = true;
            // A vehicle counts as already present when an open (not Closed) device has the same
            // device serial and the same make and registration number, with the text compared
            // case-insensitively. Closed records with matching details do not block the import.
            var existingDevice = drGetDevice.Where(c => c.DeviceSerial == importFormat.Vehicle.DeviceSerial && !c.Closed && c.Make.Equals(importFormat.Vehicle.Make, StringComparison.InvariantCultureIgnoreCase) && c.RegistrationNumber.Equals(importFormat.Vehicle.RegistrationNumber, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            Program.MainForm.HideWaitScreen();
            // A match stops the import with an error message, and the import dialog is never
            // shown.
            if (existingDevice != null)
            {
                isOKDevice = false;
                WinUtil.ShowErrorMessage(this, "This vehicle already exists.  Please either deregister this vehicle or do another export and delete the vehicle from the database afterwards.", "Cannot Import Vehicle...");
            }

            if (isOKDevice)
            {
                // The import dialog's result is not checked. Afterwards the temporary file is
                // deleted, proximity data is refreshed and the vehicle list is reloaded in every
                // case.
                new form_VehicleImport(importFormat).ShowDialog(this);
                File.Delete(Application.UserAppDataPath + "\\export.tmp");
                Proximity.Refresh();
                LoadVehiclesAsync(true);
            }
        }

        private void VehicleExport(string FileName)
        {
            // The export dialog is given the destination path chosen by the user and writes the
            // export itself.
            form_VehicleExport f = new form_VehicleExport(FileName);

            if (f.ShowDialog() == DialogResult.OK)
            {
                // BeginInvoke queues the delete prompt on the UI thread's message loop. It
                // therefore runs after the current click handler has finished, not inside the
                // export dialog's closing.
                BeginInvoke((MethodInvoker)delegate
                {
                    if (WinUtil.ShowQuestionMessage(this, "The export was successful. Do you want to delete this vehicle?", "Export Complete...") == DialogResult.Yes)
                    {
                        // Deleting needs two separate Yes answers. Either No leaves the vehicle
                        // untouched.
                        if (WinUtil.ShowQuestionMessage(this, "Are you sure?", "Confirm Delete Vehicle...") == DialogResult.Yes)
                        {
                            // After the current vehicle is deleted, it is closed through
                            // SharedCloseVehicle with the arguments true and -1, and then the
                            // vehicle list is reloaded.
                            Program.Device.Delete();
                            SharedCloseVehicle(true, -1);
                            LoadVehiclesAsync(true);
                        }
                    }
                });
            }
            else
            {
                BeginInvoke((MethodInvoker)delegate
                {
                });
            }

        }

        private void btnRibbonVehicleImportV1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The ribbon button is disabled while the import runs so that it cannot be clicked
                // again, and the finally block re-enables it on every path.
                btnRibbonDeviceImportV1.Enabled = false;
                ShowWaitScreen();
                // DoEvents lets the wait screen paint before the backup, which blocks the UI
                // thread.
                Application.DoEvents();

                // The V1 import dialog opens only if the V1 database backup succeeds. When the
                // backup returns false, the method skips straight to hiding the wait screen.
                if (PerformV1DatabaseBackup(true))
                {
                    HideWaitScreen();

                    form_DataImport f = new form_DataImport();

                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        LoadVehiclesAsync(true);
                    }
                }

                // This second HideWaitScreen covers the path where the backup failed and the inner
                // hide never ran.
                HideWaitScreen();
            }
            catch (Exception ex)
            {
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Importing V1 Vehicles...");
            }
            finally
            {
                btnRibbonDeviceImportV1.Enabled = true;
            }
        }

        private void btnRibbonReminderServiceInterval_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using form_ReminderServiceInterval f = new form_ReminderServiceInterval();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Reminder...");
            }
        }

        private void btnRibbonReminderLicenceRenewal_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using form_ReminderLicenceRenewal f = new form_ReminderLicenceRenewal();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Reminder...");
            }
        }

        private void btnRibbonReminderCustom_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                form_ReminderCustom f = new form_ReminderCustom();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Reminder...");
            }
        }

        private void btnRibbonRememberMe_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // With no current vehicle, nothing is saved, but the screen is still refreshed.
                if (Program.Device != null)
                {
                    // The toggle button's Down state is copied into PasswordSaved. Update is
                    // called only when the two differ, so clicks that change nothing do not write
                    // to the database.
                    if (Program.Device.PasswordSaved != btnRibbonRememberMe.Down)
                    {
                        Program.Device.PasswordSaved = btnRibbonRememberMe.Down;
                        Program.Device.Update();
                    }
                }

                SetScreen();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Value...");
            }
        }

        private void btnRibbonRecoveryEmail_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using form_DeviceLogin f = new form_DeviceLogin(true, Program.Device, false);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The user whose email is changed is loaded by the current vehicle's UserId.
                    form_EmailChange f2 = new form_EmailChange(User.GetById(Program.Device.UserId));
                    f2.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Changing Email...");
            }
        }

        private void btnRibbonSecurityQuestion_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                using form_DeviceLogin f = new form_DeviceLogin(true, Program.Device, false);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    form_SecurityQuestionChange f2 = new form_SecurityQuestionChange(User.GetById(Program.Device.UserId));
                    f2.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Changing Security Question...");
            }
        }

        private void btnRibbonChangePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Changing the password needs an attached device. A null Stick and an absent
                // device both get the connect prompt.
                if (Program.Stick != null && Program.Stick.IsPresent)
                {
                    form_DevicePasswordChange f = new form_DevicePasswordChange();
                    f.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Please connect device and try again.", "Device Error...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Changing Password...");
            }
        }

        private void btnRibbonStopInterval_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Opens the stop-interval settings dialog and ignores its result.
                form_StopInterval f = new form_StopInterval();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Stop Interval...");
            }
        }

        private void btnRibbonMapProvider_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Opens the map provider dialog, passing true, and ignores its result.
                form_MapProvider f = new form_MapProvider(true);
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Map Provider...");
            }
        }

        private void btnRibbonReportsReportPeriod_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Forwards to the report period button, so both ribbon items run the same handler
            // below.
            btnRibbonReportPeriod.PerformClick();
        }

        private void btnRibbonReportPeriod_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                form_ReportPeriod f = new form_ReportPeriod();
                // Only an OK result rebuilds the financial-year report buttons, because the report
                // period may have changed.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    SharedLoadReportFinancialYearButtons();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Report Period...");
            }
        }

        private void btnRibbonPersonalLocationNameEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                form_PersonalLocationNameEditor f = new form_PersonalLocationNameEditor();

                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    ShowWaitScreen("Updating Trips...");
                    // The grid selection is captured before the trips are changed so that it can
                    // be restored after the rows are refreshed. objRows stays null when nothing
                    // was selected.
                    IEnumerable<object> objRows = null;
                    if (smartGrid1.SelectedRowCount > 0) 
                    { 
                        objRows = smartGrid1.GetSelectedRows(); 
                    }

                    // The dialog's updates, inserts and deletes are applied to every loaded trip.
                    // The connectivity check result is passed along as well.
                    TripManager.UpdateGeoNames(Trips.ToArray(), f.Updates.ToArray(), f.Inserts.ToArray(), f.Deletes.ToArray(), Program.IsConnectedToInternet());

                    ShowWaitScreen("Applying Automark™ Rules...");
                    // AutoMark runs after the location names change and before saving, so the
                    // single bulk save writes both the renamed trips and the rule results.
                    AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);

                    ShowWaitScreen("Saving Trips...");
                    // All trips are saved in one bulk update, then the grid rows and the date
                    // selector are refreshed from the same Trips collection.
                    Trip.BulkUpdate(Trips);
                    smartGrid1.RefreshRows(Trips);
                    RefreshDateSelector();

                    if (objRows != null) 
                    { 
                        smartGrid1.SelectRow(objRows); 
                    }
                    HideWaitScreen();
                }

            }
            catch (Exception ex)
            {
                // Hides a wait screen opened earlier in the try block before the error is shown.
                HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Error Editing Locations");
            }
        }

        private void btnRibbonPersonalLocationNameExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only shows a message; no export is performed.
            WinUtil.ShowInformationMessage(this, "This functionality has not yet been developed or implemented", "Immature Functionality...");
        }

        private void SharedPersonalLocationNamesImport()
        {
            // The device count includes the current vehicle, so importing requires at least one
            // other recorded vehicle, as the message on the else branch states.
            if (Device.GetDevices().Count > 1)
            {
                if (new form_PrivateTagImport().ShowDialog(this) == DialogResult.OK)
                {
                    ShowWaitScreen("Applying Personal Location Names...");
                    Proximity.Refresh();
                    // Private tags are applied to all loaded trips, then AutoMark rules are
                    // applied, then everything is saved in bulk. This is the same order the
                    // location editor uses.
                    GeoName.ApplyPrivateTags(Trips, Program.IsConnectedToInternet());
                    ShowWaitScreen("Applying Automark™ Rules...");
                    AutoMark.ApplyAutoMark(Trips, Program.Device.DeviceId);
                    ShowWaitScreen("Saving Trips...");
                    Trip.BulkUpdate(Trips);
                    // Unlike the editor path, the whole grid is refreshed and no earlier selection
                    // is restored.
                    smartGrid1.RefreshRows();
                    RefreshDateSelector();
                    HideWaitScreen();
                }
            }
            else
            {
                // Hides any wait screen left open before the message is shown.
                HideWaitScreen();
                WinUtil.ShowInformationMessage(this, "You have no other vehicles.", "Vehicles Not Found...");
            }
        }

        private void btnRibbonAutoMarkRuleAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only shows a message; no rule is added.
            WinUtil.ShowInformationMessage(this, "This functionality has not yet been developed or implemented", "Immature Functionality...");
        }
    }
}
