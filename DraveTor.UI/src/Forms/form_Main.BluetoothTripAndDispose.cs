/*
 * Lets the user pick a saved .trk trip binary file, reads it into memory and hands it to a device
 * download form for trip processing. When that form returns OK, its unfiltered and filtered trip
 * arrays each open in a separate trip visualiser, unfiltered on the left half of the primary
 * screen and filtered on the right. A null or empty array shows an information message instead.
 * The Dispose override releases the designer components.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
	public partial class form_Main : ApplicationForm
	{
		private void btnRibbonVisualiseBluetoothTrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				OpenFileDialog openDialog = new OpenFileDialog();
				string dataFolder = DataHandler.DataFolder;

				openDialog.Filter = "Trip Binary Data (*.trk)|*.trk";
				openDialog.InitialDirectory = dataFolder;

				// Cancelling the file dialog ends the handler silently.
				if (openDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				Stream fileStream = openDialog.OpenFile();
				// The whole file is read into one byte array in a single call.
				byte[] buffer = new BinaryReader(fileStream).ReadBytes((int)fileStream.Length);

				form_DeviceDownload downloadForm = new form_DeviceDownload(EnumBufferType.Trips, buffer, true, false);

				// Any result other than OK from the processing form counts as a cancellation, and
				// no visualiser opens.
				if (downloadForm.ShowDialog() != DialogResult.OK)
				{
					WinUtil.ShowInformationMessage(this, "The trip processing was cancelled", "Trip Processing Cancelled...");
					return;
				}

				// Null and zero-length arrays are treated alike. This check and the filtered one
				// are independent, so one window and one message can appear together.
				if (downloadForm.UnfilteredTrips == null || downloadForm.UnfilteredTrips.Length == 0)
				{
					WinUtil.ShowInformationMessage(this, "There were no UNFILTERED trips that could be derived from the binary data.", "Trip Processing Complete...");
				}
				else
				{
					form_TripVisualiser unfilteredVisualiser = new form_TripVisualiser(downloadForm.UnfilteredTrips);
					unfilteredVisualiser.Text = "Trip Administrator - Unfiltered Trips";
					unfilteredVisualiser.Show(this);
					// Normal state is set before sizing so that the half-screen width, 960 on a
					// 1920-wide working area, applies to a restored window.
					unfilteredVisualiser.WindowState = FormWindowState.Normal;
					unfilteredVisualiser.Width = Screen.PrimaryScreen.WorkingArea.Width / 2;
					unfilteredVisualiser.Top = 0;
					unfilteredVisualiser.Left = Screen.PrimaryScreen.WorkingArea.X;
				}

				if (downloadForm.FilteredTrips == null || downloadForm.FilteredTrips.Length == 0)
				{
					WinUtil.ShowInformationMessage(this, "There were no FILTERED trips that could be derived from the binary data.", "Trip Processing Complete...");
				}
				else
				{
					form_TripVisualiser filteredVisualiser = new form_TripVisualiser(downloadForm.FilteredTrips);
					filteredVisualiser.Text = "Trip Administrator - Filtered Trips";
					filteredVisualiser.Show(this);
					filteredVisualiser.WindowState = FormWindowState.Normal;
					filteredVisualiser.Width = Screen.PrimaryScreen.WorkingArea.Width / 2;
					filteredVisualiser.Top = 0;
					// The left edge is half the working-area width, so the filtered window sits
					// beside the unfiltered one.
					filteredVisualiser.Left = Screen.PrimaryScreen.WorkingArea.Width / 2;
				}
			}
			catch (Exception ex)
			{
				// This one catch covers reading the file, processing and opening both windows.
				WinUtil.ShowErrorMessage(this, ex, "Error Importing Trip GeoPoints...");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// When the designer created no components, the field is null and only the base class
			// disposes.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
