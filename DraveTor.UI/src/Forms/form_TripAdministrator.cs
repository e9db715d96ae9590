/*
 * Provides a window for bulk maintenance of one vehicle's trips. The filter row builds an SQL
 * query from the vehicle id, trip type and trip status, and Apply loads the matching trips into
 * the grid. Selected rows can then be deleted, undeleted, or given another user or vehicle id;
 * each action walks the selected Trip objects, persists them and refreshes those rows.
 * _selectedDevice follows the vehicle id editor and feeds only the vehicle label. SetScreen reruns
 * after each action and selection change, and any filter change re-enables Apply, which disables
 * itself after a successful load.
 */
#region Using Directives

using System.Collections.Generic;

using DevExpress.XtraEditors;

using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

#endregion

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;
    /// <summary>
    /// This form provides administration functions that pertain to trips - for internal use only.
    /// </summary>
    public partial class form_TripAdministrator : XtraForm
    {
        #region - Class level declarations -
        
        /// <summary>
        /// May be null, which SetScreen shows as "No Vehicle"; it is reloaded whenever the vehicle
        /// id editor's value changes.
        /// </summary>
        private Device _selectedDevice;

        #endregion

        #region - Constructor code -

        public form_TripAdministrator()
        {
            this.InitializeComponent();
        }

        #endregion

        #region - Event Handlers -

        protected override void OnLoad(System.EventArgs e)
        {
            // Configures the grid before base.OnLoad raises the Load event, so the grid is set up
            // before any Load handler runs.
            TripManager.BindSmartGrid(this.smartGrid1, false, true);

            base.OnLoad(e);

            //show all.
            this.cmbTripStatus.SelectedIndex = 0; 
            // Index 0 is "(All)" in both lists, so no type or status clause is added to the query
            // until the user picks another entry.
            this.cmbTripType.SelectedIndex = 0;

            //set the default device.
            this._selectedDevice = Device.GetById((int)this.txtVehicleId.Value);

            //prepare the screen.
            this.SetScreen();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Reports Cancel to a caller that showed the form as a dialog, even if trips were
            // saved while it was open.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Restores each selected trip unless Trip.HasOverlap reports a clash; such a trip stays
        /// deleted, an error naming it is shown, and the loop moves on to the next trip.
        /// </summary>
        private void btnUndelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.MainForm.ShowWaitScreen("Undeleting...");

                var objs = this.smartGrid1.GetSelectedRows();
                foreach (Trip trip in objs)
                {
                    //ensure that there is no overlap.
                    if (Trip.HasOverlap(trip) == true)
                    {
                        // The wait screen is hidden while the message box is up and shown again
                        // before the loop continues.
                        Program.MainForm.HideWaitScreen();

                        var data = "There is already a trip that overlaps with this trip. Start Date: '{0}', End Date: '{1}', Start Location: '{2}', End Location: '{3}', Duration: '{4}', Distance: '{5}'";
                        data = string.Format(data, trip.StartDateLocal.ToString("ddd, dd MMM yyyy HH:mm"), trip.EndDateLocal.ToString("ddd, dd MMM yyyy HH:mm"), trip.StartDescription, trip.EndDescription, trip.DurationText, trip.DistanceText);
                        WinUtil.ShowErrorMessage(this, data, "Trip Overlap...");

                        Program.MainForm.ShowWaitScreen("Undeleting...");
                    }
                    else
                    {
                        trip.IsDeleted = false;
                        trip.Save();
                    }
                }

                // Rows are refreshed once after the loop, including any that stayed deleted
                // because of an overlap.
                this.smartGrid1.RefreshRows(objs);
            }
            catch (System.Exception ex)
            {
                // Hiding the wait screen before the error box keeps the message from sitting
                // behind it; finally hides it again and restores button states.
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Trip Undelete Error...");
            }
            finally
            {
                this.SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }

        /// <summary>
        /// Soft-deletes by setting IsDeleted and saving, so Undelete can reverse it; unlike
        /// Undelete there is no overlap check here.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.MainForm.ShowWaitScreen("Deleting...");

                var objs = this.smartGrid1.GetSelectedRows();
                foreach (Trip trip in objs)
                {
                    // If a save throws, trips before it stay saved, the rest are skipped, and
                    // RefreshRows is not reached.
                    trip.IsDeleted = true;
                    trip.Save();
                }

                this.smartGrid1.RefreshRows(objs);
            }
            catch (System.Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Trip Delete Error...");
            }
            finally
            {
                this.SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }
        
        private void btnSetUserId_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A cancelled prompt yields no value, and then nothing is changed.
                var id = InputValue.Show("Please provide the required user id", "User ID...");
                if (id.HasValue == true)
                {
                    //set the user id on the user's trips.
                    Program.MainForm.ShowWaitScreen("Setting user ID...");
                    
                    var objs = this.smartGrid1.GetSelectedRows();
                    foreach (Trip trip in objs)
                    {
                        trip.UserId = (int)id.Value;
                        // Written with AdminUpdate rather than the Save used by Delete and
                        // Undelete.
                        trip.AdminUpdate();
                    }

                    this.smartGrid1.RefreshRows(objs);
                }
            }
            catch (System.Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Trip User ID Error...");
            }
            finally
            {
                this.SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }

        private void btnSetVehicleId_Click(object sender, System.EventArgs e)
        {
            try
            {
                var id = InputValue.Show("Please provide the required vehicle id", "Vehicle ID...");
                if (id.HasValue == true)
                {
                    //set the vehicle id on the trips.
                    Program.MainForm.ShowWaitScreen("Setting Vehicle ID...");
                    
                    var objs = this.smartGrid1.GetSelectedRows();
                    foreach (Trip trip in objs)
                    {
                        // The same pattern as Set User ID, applied to DeviceId.
                        trip.DeviceId = (int)id.Value;
                        trip.AdminUpdate();
                    }

                    this.smartGrid1.RefreshRows(objs);
                }
            }
            catch (System.Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Trip Vehicle ID Error...");
            }
            finally
            {
                this.SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }

        /// <summary>
        /// Removal and both selection events feed SetScreen, so button states track the current
        /// selection.
        /// </summary>
        private void smartGrid1_ObjectRemoved(object Sender, ObjectSelectedEventArgs e)
        {
            //show the current state of the screen.
            this.SetScreen();
        }

        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            //show the current state of the screen.
            this.SetScreen();
        }

        private void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            //show the current state of the screen.
            this.SetScreen();
        }


        /// <summary>
        /// Recomputes control state from the grid's selection count and _selectedDevice. All four
        /// row actions share one rule, so with zero rows selected none can run. The label reads
        /// "Vehicle: REG (MAKE YEAR)" from RegistrationNumber, Make and Year.
        /// </summary>
        private void SetScreen()
        {
            //enable or disable various items on the screen
            //against the state.
            //
            //enable if there is any selection.
            this.btnUndelete.Enabled = this.smartGrid1.SelectedRowCount > 0;
            this.btnDelete.Enabled = this.smartGrid1.SelectedRowCount > 0;
            this.btnSetVehicleId.Enabled = this.smartGrid1.SelectedRowCount > 0;
            this.btnSetUserId.Enabled = this.smartGrid1.SelectedRowCount > 0;

            if (this._selectedDevice == null)
            {
                this.lblVehicle.Text = "No Vehicle";
            }
            else
            {
                this.lblVehicle.Text = string.Format("Vehicle: {0} ({1} {2})", this._selectedDevice.RegistrationNumber, this._selectedDevice.Make, this._selectedDevice.Year);
            }
        }

        /// <summary>
        /// Handles the applying of the trip filter.
        /// </summary>
        private void btnApplyFilter_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.MainForm.ShowWaitScreen("Applying Filter...");

                // The left join with the IS NULL test keeps only trips with no TripLink row.
                // HasTripData flags trips whose TripData has non-zero length.
                var sql = "SELECT Trip.*, LENGTH(Trip.TripData) > 0 AS HasTripData FROM Trip LEFT JOIN TripLink ON TripLink.TripId = Trip.TripId WHERE TripLink.TripId IS NULL";
                //device id.
                sql += " AND Trip.DeviceId = " + (int)this.txtVehicleId.Value;
                //trip type.
                if ("(All)".Equals(this.cmbTripType.Text, System.StringComparison.InvariantCultureIgnoreCase) == false)
                {
                    // Business maps to TripTypeId 1, Private to 2, and any other entry, which in
                    // this list is Unclassified, to 0.
                    if ("Business".Equals(this.cmbTripType.Text, System.StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        sql += " AND Trip.TripTypeId = 1";
                    }
                    else if ("Private".Equals(this.cmbTripType.Text, System.StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        sql += " AND Trip.TripTypeId = 2 AND Trip.TripTypeId <> 0";
                    }
                    else
                    {
                        sql += " AND Trip.TripTypeId = 0";
                    }
                }
                //trip status.
                if ("(All)".Equals(this.cmbTripStatus.Text, System.StringComparison.InvariantCultureIgnoreCase) == false)
                {
                    // Deleted matches any non-zero IsDeleted and Not Deleted matches zero. For
                    // example, vehicle 7 with Business and Deleted appends " AND Trip.DeviceId = 7
                    // AND Trip.TripTypeId = 1 AND Trip.IsDeleted <> 0".
                    if ("Deleted".Equals(this.cmbTripStatus.Text, System.StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        sql += " AND Trip.IsDeleted <> 0";
                    }
                    else
                    {
                        sql += " AND Trip.IsDeleted = 0";
                    }
                }
                //get the data.
                IEnumerable<Trip> trips = Trip.GetBySql(sql);
                
                //bind to the grid.
                this.smartGrid1.DataSource = trips;
                // Apply is disabled only after a successful load and stays so until a filter
                // control changes, which marks the grid as matching the current filter. After a
                // failure it stays enabled.
                this.btnApplyFilter.Enabled = false;
            }
            catch (System.Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Trip Filter Error...");
            }
            finally
            {
                Program.MainForm.HideWaitScreen();
            }
        }

        private void btnVehicleSelector_Click(object sender, System.EventArgs e)
        {
            //show the vehicle selector.
            try
            {
                var selector = new form_VehicleSelect(true, false);
                // Only an OK result changes anything; a null SelectedDevice resets the id editor
                // to 0.
                if (selector.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //set the selected device.
                    this._selectedDevice = selector.SelectedDevice;
                    if (this._selectedDevice != null)
                    {
                        // When this changes the value, EditValueChanged looks the device up again
                        // by id and enables Apply.
                        this.txtVehicleId.EditValue = this._selectedDevice.DeviceId;
                    }
                    else
                    {
                        this.txtVehicleId.EditValue = 0;
                    }

                    // Called here as well because EditValueChanged does not run when the chosen id
                    // equals the current one.
                    this.SetScreen();
                }
            }
            catch (System.Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Selecting Vehicle...");
            }
        }

        /// <summary>
        /// Runs for typed ids and for ids set by the vehicle selector. If the cast or lookup
        /// throws, an error is shown and _selectedDevice keeps its previous value.
        /// </summary>
        private void txtVehicleId_EditValueChanged(object sender, System.EventArgs e)
        {
            //set the selected device.
            try
            {
                int deviceId = (int)this.txtVehicleId.Value;
                this._selectedDevice = Device.GetById(deviceId);
                this.btnApplyFilter.Enabled = true;

                this.SetScreen();
            }
            catch (System.Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Selecting Vehicle...");
            }
        }

        private void txtUserId_EditValueChanged(object sender, System.EventArgs e)
        {
            this.btnApplyFilter.Enabled = true;
        }

        /// <summary>
        /// A change to the type or status list only marks the filter as stale; the query is rebuilt
        /// when Apply is clicked.
        /// </summary>
        private void cmbTripType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.btnApplyFilter.Enabled = true;
        }

        private void cmbTripStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.btnApplyFilter.Enabled = true;
        }
        #endregion
    }
}
