/*
 * Runs the trip editor form's interactive behaviour: switching to full screen, panning and zooming
 * the map, keyboard shortcuts, closing with a save prompt and map teardown, printing the map,
 * exporting raw trip bytes, splitting and deleting trips, timed playback along the speed graph,
 * and choosing the map provider. The handlers share state such as _selectedTrip, _selectedRoute,
 * the Trips, NewTrips and DeletedTrips lists, the measurement points and flags like _isClosing and
 * _mustStopPlayTripTimer. Printing is split in two steps: SharedPrintMap captures _mapToPrint and
 * sets _suppressPagePrintRoi, and Document_PrintPage uses the image and clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;


using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.UI.UserControls.Base;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;


namespace DraveTor.UI.Forms {
	public partial class form_TripEdit : RibbonForm {

		#region Support Methods

		/// <summary>
		/// Flips between full screen and the previous window state. _suppressDockPanelMenuLayout is
		/// held while panel visibility changes so the docked panels menu is rebuilt only once, at
		/// the end. In full screen every dock panel is set to auto-hide and the ribbon is
		/// minimized; both buttons then show the restore image.
		/// </summary>
		void SharedToggleFullScreen() {
			_suspendDockPanelMenuLayout = true;

			_isFullScreen = !_isFullScreen;

			if (_isFullScreen) {
				_previousWindowState = WindowState;
				this.WindowState = FormWindowState.Maximized;
				foreach (DockPanel p in dockManager1.Panels) p.Visibility = DockVisibility.AutoHide;
			} else {
				this.WindowState = _previousWindowState;
				ResetPanels();
			}
			ribbon.Minimized = _isFullScreen;

			var resources = new System.ComponentModel.ComponentResourceManager(typeof(form_TripEdit));
			if (_isFullScreen) {
				btnTitleRestoreScreen.Visibility = BarItemVisibility.Always;
				btnTitleRestoreScreen.ImageOptions.Image = (System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image"));
				btnTitleRestoreScreen.ImageOptions.LargeImage = (System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage"));
				btnRibbonFullScreen.ImageOptions.Image = (System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.Image"));
				btnRibbonFullScreen.ImageOptions.LargeImage = (System.Drawing.Image)(resources.GetObject("btnTitleRestoreScreen.ImageOptions.LargeImage"));
				btnRibbonFullScreen.Caption = "Restore Screen";
			} else {
				btnTitleRestoreScreen.Visibility = BarItemVisibility.Never;
				btnTitleRestoreScreen.ImageOptions.Image = (System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image"));
				btnTitleRestoreScreen.ImageOptions.LargeImage = (System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage"));
				btnRibbonFullScreen.ImageOptions.Image = (System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.Image"));
				btnRibbonFullScreen.ImageOptions.LargeImage = (System.Drawing.Image)(resources.GetObject("btnRibbonFullScreen.ImageOptions.LargeImage"));
				btnRibbonFullScreen.Caption = "Full Screen";
			}

			_suspendDockPanelMenuLayout = false;
			RefreshDockedPanelsPopupMenu();
		}

		/// <summary>
		/// Nothing counts as changed while _allowSave is false. Split edits or a dirty original
		/// trip count first. Outside split mode, queued deletes or updates also count: a clean
		/// original with one entry in DeletedTrips gives true. In split mode those lists are
		/// ignored.
		/// </summary>
		bool HasChanges() {
			if (!_allowSave) return false;

			bool hasChanges = _hasSplitTripChanges || ((_originalTrip != null) && _originalTrip.IsDirty);
			if (!hasChanges) hasChanges = !_isSplitMode && ((DeletedTrips.Count > 0) || (UpdatedTrips.Count > 0));
			return hasChanges;
		}

		#endregion

		#region Event Handlers - Controls

		/// <summary>
		/// Captures the dock layout into memory before base.OnLoad raises Load, so the stream holds
		/// the layout as designed. A failed save is ignored.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			try {
				_dockedPanelsLayoutStream = new MemoryStream();
				dockManager1.SaveLayoutToStream(_dockedPanelsLayoutStream);
			} catch {
			}

			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e) {
			base.OnShown(e);

			// Marker handlers are attached only once the form is shown.
			Map.OnMarkerClick += Map_OnMarkerClick;
			Map.OnMarkerEnter += Map_OnMarkerEnter;
			Map.OnMarkerLeave += Map_OnMarkerLeave;

			// The slider is integer valued, so a zoom of 14.6 shows as 14.
			zoomNavigate.Value = (int)(this.Map.Zoom);

			Util.InvokeIfNecessary(this, () => this.Activate());
		}

		void Map_OnMarkerLeave(GMapMarker item) {
			_hoveredMarker = null;
		}

		/// <summary>
		/// Markers that are not GMarkerGoogle leave _hoveredMarker null.
		/// </summary>
		void Map_OnMarkerEnter(GMapMarker item) {
			_hoveredMarker = item as GMarkerGoogle;
		}

		void Map_OnMarkerClick(GMapMarker item, System.Windows.Forms.MouseEventArgs e) {
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			try {
				// A user's close of a modal dialog (close box, Close()) comes as Cancel on Windows; Mono leaves it None.
				if (Modal && DialogResult == DialogResult.None) DialogResult = DialogResult.Cancel;
				// The save prompt appears only for user closes and Windows shutdown; other close
				// reasons go straight to teardown.
				if ((e.CloseReason == CloseReason.WindowsShutDown) || (e.CloseReason == CloseReason.UserClosing)) {
					if (HasChanges()) {
						// Only a Cancel close asks. The Save button sets OK first, so it skips the
						// question and saves directly. No discards the edits and lets the form
						// close.
						if (DialogResult == DialogResult.Cancel) {
							var result = MessageBox.Show("You have modified this trip. Do you want to save changes?", "Save Changes", MessageBoxButtons.YesNoCancel);
							if (result == DialogResult.Yes) {
								DialogResult = DialogResult.OK;
							} else if (result == DialogResult.Cancel) {
								e.Cancel = true;
							} else if (result == DialogResult.No) {
								CancelChanges();
							}
						}

						// A save that returns false keeps the form open.
						if (DialogResult == DialogResult.OK) e.Cancel = !SaveChanges();
					}
				}

				// Teardown runs only when the close will go ahead, so a refused close leaves the
				// graph and map usable.
				if (!e.Cancel) {
					_isClosing = true;

					tripSpeedGraph1.Dispose();

					GC.Collect(100, GCCollectionMode.Forced);
				}
			} catch (Exception eee) {
				e.Cancel = true;
				WinUtil.ShowErrorMessage(this, eee, "Error Saving Trip...");
			} finally {
				if (!e.Cancel) {
					// Walks overlays and markers from the end because each one is removed from its
					// collection before being disposed. The map itself is disposed last.
					for (int i = Map.Overlays.Count - 1; i >= 0; i--) {
						var overlay = Map.Overlays[i];

						for (int j = overlay.Markers.Count - 1; j >= 0; j--) {
							var marker = overlay.Markers[j];

							overlay.Markers.Remove(marker);
							marker.Dispose();
						}

						Map.Overlays.Remove(overlay);
						overlay.Dispose();
					}
					Map.Dispose();
				}
			}

			// Called after the handling above, so FormClosing subscribers see the final e.Cancel.
			base.OnFormClosing(e);
		}

		private void TripEdit_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Left) tripSpeedGraph1.MoveLeft();
			if (e.KeyCode == Keys.Right) tripSpeedGraph1.MoveRight();
		}

		/// <summary>
		/// Pans by one fifth of the visible span. With a view 0.5 degrees wide, the centre moves
		/// 0.1 degrees east.
		/// </summary>
		private void btnNavigateRight_Click(object sender, EventArgs e) {
			PointLatLng position = this.Map.Position;
			position.Lng += this.Map.ViewArea.WidthLng / 5d;
			this.Map.Position = position;
		}

		private void btnNavigateUp_Click(object sender, EventArgs e) {
			PointLatLng position = this.Map.Position;
			position.Lat += this.Map.ViewArea.HeightLat / 5d;
			this.Map.Position = position;
		}

		private void btnNavigateLeft_Click(object sender, EventArgs e) {
			PointLatLng position = this.Map.Position;
			position.Lng -= this.Map.ViewArea.WidthLng / 5d;
			this.Map.Position = position;
		}

		private void btnNavigateDown_Click(object sender, EventArgs e) {
			PointLatLng position = this.Map.Position;
			position.Lat -= this.Map.ViewArea.HeightLat / 5d;
			this.Map.Position = position;
		}

		private void btnNavigateCenter_Click(object sender, EventArgs e) {
			if (_selectedRoute != null) {
				// The flag brackets the programmatic zoom so map-move handling can ignore it.
				// Nothing happens when no route is selected.
				_doNotProcessMapMove = true;
				Map.ZoomAndCenterRoute(_selectedRoute);
				_doNotProcessMapMove = false;
			}
		}

		private void zoomNavigate_EditValueChanged(object sender, EventArgs e) {
			// The slider drives the map zoom, and the value is then written back into the slider's
			// EditValue.
			double newZoom = zoomNavigate.Value;
			this.Map.Zoom = newZoom;
			SetZoom(newZoom);
		}

		private void SetZoom(double ZoomLevel) {
			zoomNavigate.EditValue = ZoomLevel;
		}

		/// <summary>
		/// Shortcuts call PerformClick so they run the same handlers as the ribbon buttons. The
		/// base method is always called afterwards, so no key is marked as handled here.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			switch (keyData) {
				case Keys.Control | Keys.S:
					btnRibbonSave.PerformClick();
					break;
				case Keys.Control | Keys.X:
					btnRibbonSplitTrip.PerformClick();
					break;
				case Keys.Delete:
					btnRibbonDeleteTrip.PerformClick();
					break;
				case Keys.Control | Keys.Home:
					btnRibbonZoomTripStart.PerformClick();
					break;
				case Keys.Control | Keys.E:
					btnNavigateCenter.PerformClick();
					break;
				case Keys.Control | Keys.End:
					btnRibbonZoomTripEnd.PerformClick();
					break;
				// In measuring mode the first Escape clears the points and a second one leaves the
				// mode. Outside that mode Escape closes the form, going through OnFormClosing.
				case Keys.Escape:
					if (btnRibbonMeasureDistance.Down) {
						if (_measureDistanceStart.HasValue || _measureDistanceEnd.HasValue) {
							_measureDistanceStart = null;
							_measureDistanceEnd = null;
						} else {
							btnRibbonMeasureDistance.PerformClick();
						}
						Map.Invalidate();
					} else {
						this.Close();
					}
					break;
				// Backspace also resets the completion flag. It repaints only when measuring is
				// active, since the points are drawn only then.
				case Keys.Back:
					if (_measureDistanceStart.HasValue || _measureDistanceEnd.HasValue) {
						_measureDistanceStart = null;
						_measureDistanceEnd = null;
						_measureDistanceComplete = false;
						if (btnRibbonMeasureDistance.Down) {
							Map.Invalidate();
						}
					}
					break;
				case Keys.Left:
					tripSpeedGraph1.MoveLeft();
					break;
				case Keys.Right:
					tripSpeedGraph1.MoveRight();
					break;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void Map_CursorChanged(object sender, EventArgs e) {
			try {
				// Swaps the SizeAll drag cursor for a cursor file in the application folder.
				// Setting the cursor raises this event again, but the new cursor is not SizeAll,
				// so the event does not loop. If the file cannot be loaded the error is ignored
				// and SizeAll stays.
				if (Map.Cursor == System.Windows.Forms.Cursors.SizeAll) {
					string cursorPath = Application.StartupPath;
					if (!cursorPath.EndsWith("\\")) cursorPath += "\\";
					Map.Cursor = new Cursor(cursorPath + "closedhand_8_8.cur");
				}
			} catch {
			}
		}

		#endregion

		#region Event Handlers - Ribbon

		private void btnRibbonSave_ItemClick(object sender, ItemClickEventArgs e) {
			this.DialogResult = DialogResult.OK;
			// Setting DialogResult closes the dialog through OnFormClosing, which may refuse it (a
			// Close() after a refusal asked Mono a second time).
		}

		private void btnRibbonPrint_ItemClick(object sender, ItemClickEventArgs e) {
			SharedPrintMap();
		}

		/// <summary>
		/// Brings the map to the front and turns off the page outline before refreshing. DoEvents
		/// lets that repaint finish before ToImage takes the snapshot. The job prints only if both
		/// the print dialog and the landscape preview return OK.
		/// </summary>
		private void SharedPrintMap() {
			if (_selectedTrip != null) {
				this.Map.BringToFront();
				_suppressPagePrintRoi = true;
				this.Map.Refresh();

				Application.DoEvents();
				_mapToPrint = this.Map.ToImage();

				var printDialog = new PrintDialog();
				printDialog.Document = this.printDocument1;
				if (printDialog.ShowDialog() == DialogResult.OK) {
					var printPreviewDialog = new PrintPreviewDialog();
					printPreviewDialog.Document = this.printDocument1;
					printPreviewDialog.Document.DefaultPageSettings.Landscape = true;
					if (printPreviewDialog.ShowDialog() == DialogResult.OK) {
						printPreviewDialog.Document.Print();
					}
				}
			} else {
				WinUtil.ShowErrorMessage(this, "No trip was selected.  Please select a trip and then try again.", "Error Printing Map...");
			}
		}

		private void Document_EndPrint(object sender, PrintEventArgs e) {
		}

		/// <summary>
		/// Works out the page area available for the map and crops the snapshot to it around its
		/// centre. The margin comes from _printLocation scaled by 10 and
		/// PIXELS_TO_CENTIMETERS_FACTOR, plus the printable-area offset. The margin is taken off
		/// both sides.
		/// </summary>
		private void Document_PrintPage(object sender, PrintPageEventArgs e) {
			if (_mapToPrint == null) e.Cancel = true;

			if (!e.Cancel) {
				var printMapTopLeftX = _printLocation.X * 10 * PIXELS_TO_CENTIMETERS_FACTOR + e.PageSettings.PrintableArea.X;
				var printMapTopLeftY = _printLocation.Y * 10 * PIXELS_TO_CENTIMETERS_FACTOR + e.PageSettings.PrintableArea.Y;
				_lastActualPrintableArea = RectangleF.Empty;
				// PrintableArea keeps the portrait orientation, so landscape swaps its width and
				// height.
				if (e.PageSettings.Landscape) {
					_lastActualPrintableArea = new RectangleF(0, 0, e.PageSettings.PrintableArea.Height - (printMapTopLeftY * 2), e.PageSettings.PrintableArea.Width - (printMapTopLeftX * 2));
				} else {
					_lastActualPrintableArea = new RectangleF(0, 0, e.PageSettings.PrintableArea.Width - (printMapTopLeftX * 2), e.PageSettings.PrintableArea.Height - (printMapTopLeftY * 2));
				}

				var mapToPrint = _mapToPrint;
				if ((mapToPrint.Width > _lastActualPrintableArea.Width) || (mapToPrint.Height > _lastActualPrintableArea.Height)) {
					// Uses integer halves of the image. A 1200 by 800 map in a 1000 by 700 area
					// gives trimX 100 and trimY 50, which crops the central 1000 by 700. A
					// negative trim is clamped to 0.
					float trimX = (mapToPrint.Width / 2) - (_lastActualPrintableArea.Width / 2);
					float trimY = (mapToPrint.Height / 2) - (_lastActualPrintableArea.Height / 2);
					var MapPrintWidth = _lastActualPrintableArea.Width;
					var MapPrintHeight = _lastActualPrintableArea.Height;
					if (trimX < 0) trimX = 0;
					if (trimY < 0) trimY = 0;
					var roi = new RectangleF(trimX, trimY, MapPrintWidth, MapPrintHeight);
					mapToPrint = ImageUtil.ImageCrop(mapToPrint, Rectangle.Truncate(roi));
				}

				// The caption is the device registration number plus the trip start and end. When
				// IncludeTimeZone is set it uses the plain local texts; otherwise it uses the
				// texts that carry a UTC offset.
				var text = Program.Device.RegistrationNumber + " from " + (Program.UserSettings.IncludeTimeZone ? _selectedTrip.StartDateTimeLocalText : _selectedTrip.StartDateTimeLocalWithUtcOffsetText) + " to " + (Program.UserSettings.IncludeTimeZone ? _selectedTrip.EndDateTimeLocalText : _selectedTrip.EndDateTimeLocalWithUtcOffsetText);
				mapToPrint = ImageUtil.ImageDrawText(mapToPrint, text);

				if (!e.PageSettings.PrinterSettings.SupportsColor) mapToPrint = ImageUtil.ImageGreyscale(mapToPrint);

				// The image is drawn at the page origin; the margins only reduce the area the map
				// is cropped to.
				var destinationPoint = PointF.Empty;
				e.Graphics.DrawImage(mapToPrint, destinationPoint);
			}

			// Runs even when printing was cancelled, so the outline returns on the screen map.
			_suppressPagePrintRoi = false;
			this.Map.Refresh();
		}

		private void btnRibbonExportBinaryData_ItemClick(object sender, ItemClickEventArgs e) {
			try {
				// Does nothing when there is no original trip or it holds no trip data. The
				// default file name starts with the local start time in
				// year_month_day_hour_minute_second form.
				if ((_originalTrip != null) && _originalTrip.HasTripData) {
					var filenameBase = _originalTrip.StartDateLocal.ToString(@"yyyy_MM_dd_HH_mm_ss") + " - " + _originalTrip.StartDescription + " to " + _originalTrip.EndDescription;

					var saveFileDialog = new SaveFileDialog();
					saveFileDialog.CheckFileExists = false;
					saveFileDialog.CheckPathExists = true;
					saveFileDialog.DefaultExt = ".dat";
					saveFileDialog.FileName = filenameBase;
					saveFileDialog.Filter = "Binary (.dat)|*.dat";
					saveFileDialog.OverwritePrompt = true;
					saveFileDialog.RestoreDirectory = true;

					if (saveFileDialog.ShowDialog() == DialogResult.OK) {
						// Deletes any existing file after the overwrite prompt, then writes
						// GeoData byte for byte.
						if (File.Exists(saveFileDialog.FileName)) File.Delete(saveFileDialog.FileName);

						File.WriteAllBytes(saveFileDialog.FileName, _originalTrip.GeoData);

						MessageBox.Show("The trip binary data was successfully exported", "Trip Binary Data Exported", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					}
				}
			} catch (Exception ex) {
				MessageBox.Show(
					"An error has occurred while exporting trip binary data..." + Environment.NewLine + Environment.NewLine + ex.Message,
					"Error in Trip Binary Export",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);
			}
		}

		private void btnRibbonSplitTrip_ItemClick(object sender, ItemClickEventArgs e) {
			try {
				// A split at the first or last point would leave an empty half, so the slider must
				// sit strictly between them.
				if ((_geoPoint == _selectedPoints.First()) || (_geoPoint == _selectedPoints.Last())) {
					MessageBox.Show("Please move the slider to a point between the start and end of the trip.", "Split Trip...", MessageBoxButtons.OK);
				} else {
					var splitTrips = _selectedTrip.Split(_geoPoint.Time);
					// The halves are processed only when Split returns exactly two trips.
					if (splitTrips.Count == 2) {
						foreach (var x in splitTrips) {
							try {
								// Ends whose tag state is 0 get the nearest geo name. Each lookup
								// failure is swallowed on its own, so that end keeps its existing
								// tag and description.
								if (x.StartTagState == 0) {
									var closestGeoName = Proximity.GetClosestGeoName(true, x.StartLatitude.Value, x.StartLongitude.Value, x.DeviceId, Program.IsConnectedToInternet());
									if (closestGeoName != null) {
										x.StartTagId = closestGeoName.GeoNameId;
										x.StartDescription = closestGeoName.Description;
									}
								}
							} catch {
							}

							try {
								if (x.EndTagState == 0) {
									var closestGeoName = Proximity.GetClosestGeoName(true, x.EndLatitude.Value, x.EndLongitude.Value, x.DeviceId, Program.IsConnectedToInternet());
									if (closestGeoName != null) {
										x.EndTagId = closestGeoName.GeoNameId;
										x.EndDescription = closestGeoName.Description;
									}
								}
							} catch {
							}

							x.TripTypeId = _selectedTrip.TripTypeId;
							x.TripReason = _selectedTrip.TripReason;
						}

						AutoMark.ApplyAutoMark(splitTrips, _originalTrip.DeviceId);

						// The original trip is queued for deletion and both halves are added as
						// new trips.
						smartGrid1.RemoveRow(_selectedTrip);
						Trips.Remove(_selectedTrip);
						if (!DeletedTrips.Contains(_selectedTrip)) DeletedTrips.Add(_selectedTrip);
						Trips.AddRange(splitTrips);
						NewTrips.AddRange(splitTrips);

						// The halves change the trip list, so colours are reassigned and every
						// overlay and route is rebuilt from Trips.
						ColourCodeTrips(Trips.ToArray());

						Map.Overlays.Clear();
						_routes.Clear();
						_overlays.Clear();
						for (int i = 0; i < Trips.Count; i++) {
							var trip = Trips[i];
							AddOverlay(trip, !trip.PointsMustRemainUnfiltered);
						}

						smartGrid1.AddRow(splitTrips[0]);
						smartGrid1.AddRow(splitTrips[1]);
						smartGrid1.SelectRow(splitTrips[0]);
					}

					_hasSplitTripChanges = true;
				}
			} catch (Exception ex) {
				WinUtil.ShowErrorMessage(this, ex, "Error Splitting Trips...");
			}
		}

		private void btnRibbonDeleteTrip_ItemClick(object sender, ItemClickEventArgs e) {
			// Deleting the last trip closes the form with OK instead of selecting another trip.
			if (_selectedTrip != null) {
				if (MessageBox.Show("Please note that this trip will be deleted permanently. Are you sure you want to delete this trip?", "Confirm Delete Trip...", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					Trips.Remove(_selectedTrip);
					if (_isSplitMode) _hasSplitTripChanges = true;
					if (!DeletedTrips.Contains(_selectedTrip)) DeletedTrips.Add(_selectedTrip);
					// When trips remain, the grid is rebound and the first remaining trip is
					// selected on both the map and the grid.
					if (Trips.Count > 0) {
						RemoveOverlay(_selectedTrip);
						smartGrid1.DataSource = Trips;
						SelectTrip(Trips[0], !_selectedTrip.PointsMustRemainUnfiltered);
						smartGrid1.SelectRow(Trips[0]);
					} else {
						this.DialogResult = DialogResult.OK;
						// Setting DialogResult closes the dialog through OnFormClosing, which may refuse it (a
						// Close() after a refusal asked Mono a second time).
					}
				}
			}
		}

		private void btnRibbonZoomTripStart_ItemClick(object sender, ItemClickEventArgs e) {
			SharedZoomTripStart();
		}

		void SharedZoomTripFit() {
			if (_selectedRoute != null) Map.ZoomAndCenterRoute(_selectedRoute);
		}

		/// <summary>
		/// Raises the zoom to at least 15 but never lowers it. The graph marker moves to the start
		/// before the map is centred on _marker. The middle and end variants below move only the
		/// graph marker.
		/// </summary>
		void SharedZoomTripStart() {
			if (Map.Zoom < 15) Map.Zoom = 15;
			this.tripSpeedGraph1.MarkerAtStart();
			Map.Position = _marker.Position;
		}

		private void btnRibbonZoomTripMiddle_ItemClick(object sender, ItemClickEventArgs e) {
			SharedZoomTripMiddle();
		}

		void SharedZoomTripMiddle() {
			if (Map.Zoom < 15) Map.Zoom = 15;
			tripSpeedGraph1.MarkerAtCenter();
		}

		void SharedZoomTripEnd() {
			if (Map.Zoom < 15) Map.Zoom = 15;
			tripSpeedGraph1.MarkerAtEnd();
		}

		private void btnRibbonZoomTripEnd_ItemClick(object sender, ItemClickEventArgs e) {
			SharedZoomTripEnd();
		}

		private void btnRibbonPlayTrip_ItemClick(object sender, ItemClickEventArgs e) {
			btnTitlePlayTrip.Down = btnRibbonPlayTrip.Down;
			SharedPlayTripToggle();
		}

		/// <summary>
		/// The timer is created once with a 100 ms interval. Each call flips
		/// _mustStopPlayTripTimer. Playback starts when it becomes false and rewinds to index 0 if
		/// the marker is already at the end. Stopping only sets the flag; the next tick resets the
		/// buttons.
		/// </summary>
		void SharedPlayTripToggle() {
			if (_playTripTimer == null) {
				_playTripTimer = new System.Timers.Timer();
				_playTripTimer.Interval = 100;
				_playTripTimer.Elapsed += _playTripTimer_Elapsed;
			}

			_mustStopPlayTripTimer = !_mustStopPlayTripTimer;

			if (!_mustStopPlayTripTimer) {
				tripSpeedGraph1.PlayMode = true;
				if (tripSpeedGraph1.IsMarkedPositionAtEnd) tripSpeedGraph1.MarkerIndex = 0;
				_playTripTimer.Start();
			}
		}

		/// <summary>
		/// System.Timers.Timer fires on a pool thread, so each tick stops the timer and marshals
		/// the step to the UI thread. No tick runs during form teardown.
		/// </summary>
		void _playTripTimer_Elapsed(object sender, ElapsedEventArgs e) {
			_playTripTimer.Stop();

			if (!_isClosing) {
				Util.InvokeIfNecessary(this, () => NextTripPlayerPosition());
			}
		}

		/// <summary>
		/// Moves the graph two positions per tick. When MoveRight returns false, or the form is
		/// disposing, closing or stopped, playback ends and both play buttons pop up. Otherwise the
		/// timer restarts, so steps never overlap.
		/// </summary>
		void NextTripPlayerPosition() {
			bool result = false;

			if (!this.Disposing && !_isClosing && !_mustStopPlayTripTimer) result = tripSpeedGraph1.MoveRight(2, false);

			if (!result) _mustStopPlayTripTimer = true;

			if (_mustStopPlayTripTimer) {
				btnRibbonPlayTrip.Down = false;
				btnTitlePlayTrip.Down = false;
				tripSpeedGraph1.PlayMode = false;
			} else {
				_playTripTimer.Start();
			}
		}

		private void btnRibbonProvider_ItemClick(object sender, ItemClickEventArgs e) {
			// Tags that are empty or not numeric load no provider, but the clicked button is still
			// marked as current.
			if (e.Item.Tag != null) {
				string idText = e.Item.Tag.ToString().Trim();
				if (idText.Length > 0) {
					int id = 0;
					if (int.TryParse(idText, out id)) LoadMapProvider(id, true);
				}

				SetMapProviderButton(e.Item as BarButtonItem);
			}
		}

		/// <summary>
		/// Stores the id in user settings and saves them only when asked to remember it. The map
		/// then takes whatever MapProviderManager.ActiveProvider returns.
		/// </summary>
		void LoadMapProvider(int MapProviderId, bool RememberMapProvider) {
			Program.UserSettings.MapProviderId = MapProviderId;

			if (RememberMapProvider) Program.UserSettings.Save();

			Map.MapProvider = MapProviderManager.ActiveProvider;
		}

		#endregion
	}
}
