/*
 * Loads the personal location names (GeoName records) stored for one vehicle ID into a
 * multi-select grid, then lets an administrator soft-delete, restore, or change the user ID or
 * vehicle ID of the selected names. The vehicle ID can come from the spin editor or from a vehicle
 * selector dialog. Either way, _selectedDevice and the label are updated and Apply is enabled, but
 * the grid's data source changes only when Apply fetches GeoName.GetPrivateDeviceTags for the
 * editor's ID. Each row action writes every selected GeoName in turn and then refreshes just those
 * rows. SetScreen runs after each selection change and action, keeping the buttons in step with
 * the grid's selection and the label in step with _selectedDevice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;
    /// <summary>
    /// Modeless or modal administration form; the grid's selection and _selectedDevice are the only
    /// state the handlers share.
    /// </summary>
    public class form_PersonalLocationNameAdministrator : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Device whose details fill the vehicle label; null shows "No Vehicle". It is set by the
        /// lookups on load and on ID edits, and by the selector dialog. It never filters the grid:
        /// Apply reads the spin editor instead.
        /// </summary>
        private Device _selectedDevice = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnUndelete;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.GroupControl pnlTripsContainer;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
        private DevExpress.XtraEditors.SimpleButton btnSetVehicleId;
        private DevExpress.XtraEditors.SimpleButton btnSetUserId;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DraveTor.Windows.Forms.SpinEdit txtVehicleId;
        private DevExpress.XtraEditors.SimpleButton btnApplyFilter;
        private DevExpress.XtraEditors.SimpleButton btnVehicleSelector;
        private DevExpress.XtraEditors.LabelControl lblVehicle;

        public form_PersonalLocationNameAdministrator()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // The grid is bound before base.OnLoad, so it is set up before Load handlers run.
                PersonalLocationNameManager.BindSmartGrid(smartGrid1, true);

                base.OnLoad(e);

                // The editor starts at 0, so this looks up device 0. The label shows "No Vehicle"
                // when no device comes back.
                _selectedDevice = Device.GetById((int)txtVehicleId.Value);
            }
            catch (Exception ex)
            {
                // A failure is only reported; the form still opens with whatever grid binding and
                // device were reached before the error.
                WinUtil.ShowErrorMessage(this, ex, "Load Error...");
            }
            finally
            {
                // Runs even if the load fails, so the buttons and the vehicle label always match
                // the grid's selection and the device.
                SetScreen();
            }
        }

        /// <summary>
        /// Setting DialogResult ends a modal session, and Close also covers the form being shown
        /// modelessly.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Restores soft-deleted names, using the same wait-screen and per-row save pattern as
        /// Delete but clearing the flag.
        /// </summary>
        private void btnUndelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait screen goes up first so it covers the whole loop. The catch hides it
                // before the error box so the message is not left behind it. The finally hides it
                // again on every path.
                Program.MainForm.ShowWaitScreen("Undeleting...");
                object[] SelectedRows = this.smartGrid1.GetSelectedRows();
                // Each selected row is saved one at a time. If a save throws, the rows before it
                // stay undeleted in storage, but the grid is not refreshed.
                foreach (GeoName obj in SelectedRows)
                {
                    // Undelete only clears the IsDeleted flag. Rows stay in the list and are not
                    // reloaded, so RefreshRows is enough to redraw them.
                    obj.IsDeleted = false;
                    obj.Update();
                }
                // Runs only once every row has saved, so the grid never shows a state for rows
                // that were not written.
                smartGrid1.RefreshRows(SelectedRows);

            }
            catch (Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Personal Location Name Undelete Error...");
            }
            finally
            {
                SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.MainForm.ShowWaitScreen("Deleting...");
                object[] SelectedRows = this.smartGrid1.GetSelectedRows();
                // The cast to GeoName happens per element; a selected row of another type throws
                // InvalidCastException, which the catch reports after earlier rows were already
                // saved.
                foreach (GeoName obj in SelectedRows)
                {
                    // Delete is a flag set through Update. The row stays in the grid and can be
                    // restored with Undelete.
                    obj.IsDeleted = true;
                    obj.Update();
                }
                smartGrid1.RefreshRows(SelectedRows);
            }
            catch (Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Personal Location Name Delete Error...");
            }
            finally
            {
                SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }

        /// <summary>
        /// Assigns one typed user ID to every selected name. Cancelling the prompt leaves all rows
        /// untouched but still passes through the wait screen and SetScreen.
        /// </summary>
        private void btnSetUserId_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt runs before the wait screen is raised, so the user is asked before
                // anything is shown over the form.
                decimal? val = InputValue.Show(
                    "Please provide the required user ID",
                    "User ID...",
                    false, 0, 0, null);

                // The wait screen is shown even when the prompt was cancelled (val is null). The
                // finally block still hides it.
                Program.MainForm.ShowWaitScreen("Setting User ID...");

                // Only a non-null value changes rows. For example, 12.7 stores UserId 12 and -3.5
                // stores -3, since the decimal-to-int cast truncates toward zero.
                if (val != null)
                {
                    object[] SelectedRows = this.smartGrid1.GetSelectedRows();
                    foreach (GeoName obj in SelectedRows)
                    {
                        // The decimal is cut to an int, dropping any fraction. A value outside the
                        // int range throws OverflowException, which the catch reports. A failure
                        // partway leaves the earlier rows already changed.
                        obj.UserId = (int)val.Value;
                        // Uses AdminUpdate rather than Update, as for the vehicle ID below,
                        // because the owning user is changing.
                        obj.AdminUpdate();
                    }
                    smartGrid1.RefreshRows(SelectedRows);
                }
            }
            catch (Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Personal Location Name User ID Error...");
            }
            finally
            {
                SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }

        /// <summary>
        /// Same flow as the user ID action, but writes DeviceId; a cancelled prompt again changes
        /// nothing.
        /// </summary>
        private void btnSetVehicleId_Click(object sender, EventArgs e)
        {
            try
            {
                decimal? val = InputValue.Show(
                    "Please provide the required vehicle ID",
                    "Vehicle ID...",
                    false, 0, 0, null);

                Program.MainForm.ShowWaitScreen("Setting Vehicle ID...");

                if (val != null)
                {
                    object[] SelectedRows = this.smartGrid1.GetSelectedRows();
                    foreach (GeoName obj in SelectedRows)
                    {
                        // Moves the name to the typed vehicle ID. The grid still lists the row
                        // under the filtered vehicle until Apply is pressed again.
                        obj.DeviceId = (int)val.Value;
                        obj.AdminUpdate();
                    }
                    smartGrid1.RefreshRows(SelectedRows);
                }
            }
            catch (Exception ex)
            {
                Program.MainForm.HideWaitScreen();
                WinUtil.ShowErrorMessage(this, ex, "Personal Location Name Vehicle ID Error...");
            }
            finally
            {
                SetScreen();
                Program.MainForm.HideWaitScreen();
            }
        }


        /// <summary>
        /// The three grid event handlers all funnel into SetScreen, so the buttons follow the
        /// grid's selection whether one row, several rows, or a removal changed it.
        /// </summary>
        private void smartGrid1_ObjectRemoved(object Sender, ObjectSelectedEventArgs e)
        {
            SetScreen();
        }

        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            SetScreen();
        }

        private void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            SetScreen();
        }

        /// <summary>
        /// The four row actions need at least one selected row. Every selection event and every
        /// action ends here to keep that rule.
        /// </summary>
        private void SetScreen()
        {
            this.btnUndelete.Enabled = smartGrid1.SelectedRowCount > 0;
            this.btnDelete.Enabled = smartGrid1.SelectedRowCount > 0;
            this.btnSetVehicleId.Enabled = smartGrid1.SelectedRowCount > 0;
            this.btnSetUserId.Enabled = smartGrid1.SelectedRowCount > 0;

            // With RegistrationNumber "XY12", Make "Make" and Year 2010, the label reads "Vehicle:
            // XY12 (Make 2010)", formatted with the current culture.
            if (_selectedDevice == null)
            {
                lblVehicle.Text = "No Vehicle";
            }
            else
            {
                lblVehicle.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "Vehicle: {0} ({1} {2})",
                    (_selectedDevice == null) ? "" : _selectedDevice.RegistrationNumber,
                    (_selectedDevice == null) ? "" : _selectedDevice.Make,
                    (_selectedDevice == null) ? "" : _selectedDevice.Year
                    );
            }
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Apply reloads only the private names of this device ID. It then disables itself
                // until the ID changes again.
                int deviceId = (int)this.txtVehicleId.Value;

                // Assigning DataSource swaps in the whole fetched list. If the fetch throws, the
                // old list stays bound and Apply stays enabled, so the user can retry.
                List<GeoName> items = GeoName.GetPrivateDeviceTags(deviceId);
                smartGrid1.DataSource = items;

                btnApplyFilter.Enabled = false;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Applying Filter...");
            }
        }

        private void txtVehicleId_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // If the conversion or the lookup throws, the catch reports it and leaves both
                // _selectedDevice and Apply as they were, since neither assignment has been
                // reached.
                int value = (int)this.txtVehicleId.Value;

                // This only resolves the device for the label. The grid keeps the old list until
                // Apply is pressed.
                _selectedDevice = Device.GetById(value);
                // Apply is enabled even when no device matches the ID, so names can still be
                // loaded for an ID that has no device record.
                this.btnApplyFilter.Enabled = true;

                SetScreen();
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Selecting Vehicle...");
            }
        }

        /// <summary>
        /// Only marks the loaded list as out of date by enabling Apply. It leaves the device and
        /// label alone and ignores any exception.
        /// </summary>
        private void txtUserId_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApplyFilter.Enabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as above: re-enables Apply and nothing else.
        /// </summary>
        private void cmbTripType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApplyFilter.Enabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as above: re-enables Apply and nothing else.
        /// </summary>
        private void cmbTripStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApplyFilter.Enabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the vehicle selector modally. Only an OK result changes anything, and then the
        /// chosen device is pushed into the spin editor so the editor stays the source Apply reads.
        /// </summary>
        private void btnVehicleSelector_Click(object sender, EventArgs e)
        {
            try
            {
                form_VehicleSelect frm = new form_VehicleSelect(true, false);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // This direct assignment is normally replaced by the lookup in
                    // txtVehicleId_EditValueChanged once EditValue is set below.
                    _selectedDevice = frm.SelectedDevice;
                    if (_selectedDevice != null)
                    {
                        // Setting EditValue raises txtVehicleId_EditValueChanged, which looks the
                        // device up again by ID and re-enables Apply.
                        this.txtVehicleId.EditValue = _selectedDevice.DeviceId;
                    }
                    else
                    {
                        // No device was returned, so the ID is reset to 0, the same start value as
                        // on load.
                        this.txtVehicleId.EditValue = 0;
                    }
                    // Refreshes the buttons and label after the dialog's choice is in place.
                    SetScreen();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Selecting Vehicle...");
            }

        }

        /// <summary>
        /// Standard dispose pattern: designer components are released only on an explicit Dispose
        /// (disposing true), then the base form cleans up its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three docked areas. At the top is a table holding the "Vehicle ID:" label, the
        /// spin editor (starting at 0, integer mask), the "..." selector, the vehicle label and
        /// Apply. The grid fills the middle group with multi-select on. At the bottom, the four
        /// row-action buttons sit docked left and start disabled until SetScreen enables them,
        /// while Close is docked right and set as CancelButton so Esc triggers it. Click, edit and
        /// grid selection events are wired here.
        /// </summary>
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtVehicleId = new DraveTor.Windows.Forms.SpinEdit();
            this.btnVehicleSelector = new DevExpress.XtraEditors.SimpleButton();
            this.btnApplyFilter = new DevExpress.XtraEditors.SimpleButton();
            this.lblVehicle = new DevExpress.XtraEditors.LabelControl();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTripsContainer)).BeginInit();
            this.pnlTripsContainer.SuspendLayout();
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
            this.panel2.Location = new System.Drawing.Point(3, 444);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(561, 33);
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
            this.btnClose.Location = new System.Drawing.Point(474, 0);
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
            this.pnlTripsContainer.Location = new System.Drawing.Point(3, 40);
            this.pnlTripsContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTripsContainer.Name = "pnlTripsContainer";
            this.pnlTripsContainer.Size = new System.Drawing.Size(561, 404);
            this.pnlTripsContainer.TabIndex = 29;
            this.pnlTripsContainer.Text = "Personal Location Names";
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
            this.smartGrid1.Size = new System.Drawing.Size(557, 381);
            this.smartGrid1.TabIndex = 0;
            this.smartGrid1.ObjectRemoved += new DraveTor.Windows.Forms.ObjectRemovedHandler(this.smartGrid1_ObjectRemoved);
            this.smartGrid1.ObjectsSelected += new DraveTor.Windows.Forms.ObjectsSelectedHandler(this.smartGrid1_ObjectsSelected);
            this.smartGrid1.ObjectSelected += new DraveTor.Windows.Forms.ObjectSelectedHandler(this.smartGrid1_ObjectSelected);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 224F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtVehicleId, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnVehicleSelector, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApplyFilter, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblVehicle, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 4);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(561, 36);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl4.Location = new System.Drawing.Point(51, 10);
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
            this.txtVehicleId.Location = new System.Drawing.Point(108, 5);
            this.txtVehicleId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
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
            this.txtVehicleId.Size = new System.Drawing.Size(99, 20);
            this.txtVehicleId.TabIndex = 8;
            this.txtVehicleId.EditValueChanged += new System.EventHandler(this.txtVehicleId_EditValueChanged);
            // 
            // btnVehicleSelector
            // 
            this.btnVehicleSelector.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnVehicleSelector.Location = new System.Drawing.Point(210, 1);
            this.btnVehicleSelector.Margin = new System.Windows.Forms.Padding(0);
            this.btnVehicleSelector.Name = "btnVehicleSelector";
            this.btnVehicleSelector.Size = new System.Drawing.Size(37, 30);
            this.btnVehicleSelector.TabIndex = 10;
            this.btnVehicleSelector.Text = "...";
            this.btnVehicleSelector.Click += new System.EventHandler(this.btnVehicleSelector_Click);
            // 
            // btnApplyFilter
            // 
            this.btnApplyFilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnApplyFilter.Location = new System.Drawing.Point(475, 1);
            this.btnApplyFilter.Margin = new System.Windows.Forms.Padding(0);
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Size = new System.Drawing.Size(80, 30);
            this.btnApplyFilter.TabIndex = 10;
            this.btnApplyFilter.Text = "&Apply";
            this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
            // 
            // lblVehicle
            // 
            this.lblVehicle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVehicle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblVehicle.Location = new System.Drawing.Point(254, 4);
            this.lblVehicle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(218, 25);
            this.lblVehicle.TabIndex = 11;
            this.lblVehicle.Text = "(No Vehicle)";
            // 
            // form_PersonalLocationNameAdministrator
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(567, 481);
            this.Controls.Add(this.pnlTripsContainer);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(502, 430);
            this.Name = "form_PersonalLocationNameAdministrator";
            this.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Text = "Personal Location Name Administrator...";
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTripsContainer)).EndInit();
            this.pnlTripsContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVehicleId.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
