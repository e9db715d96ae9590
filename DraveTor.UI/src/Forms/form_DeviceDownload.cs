using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Reads the log from the stick (or takes bytes read before), decodes it and splits it into
    /// trips at the user's stop interval. A download from the stick saves the trips the open
    /// vehicle does not have yet. Closes itself with OK when done, Cancel when cancelled and Abort
    /// after an error.
    /// </summary>
    public partial class form_DeviceDownload : XtraForm
    {
        private readonly EnumBufferType _bufferType;
        private readonly bool _saveTrips;
        private readonly bool _readsStick;
        private bool _cancel;
        private int _lastPointer;

        /// <summary>
        /// Downloads the log from Program.Stick and saves its new trips for Program.Device.
        /// </summary>
        public form_DeviceDownload(EnumBufferType BufferType)
            : this(BufferType, null, false, true)
        {
        }

        /// <param name="IsPreloaded">The buffer was read before (a saved file), so the stick is not read.</param>
        /// <param name="SaveTrips">Save the filtered trips for Program.Device, as a download from the stick does.</param>
        public form_DeviceDownload(EnumBufferType BufferType, byte[] Buffer, bool IsPreloaded, bool SaveTrips)
        {
            InitializeComponent();
            _bufferType = BufferType;
            Data = IsPreloaded ? Buffer : null;
            _readsStick = Data == null;
            _saveTrips = SaveTrips;
        }

        /// <summary>
        /// Trips made from the download, and those of them that were new and saved.
        /// </summary>
        public int TripCount { get; private set; }
        public int TripCountNew { get; private set; }

        /// <summary>
        /// The trips split without (only for a buffer that is not saved) and with the point filters.
        /// </summary>
        public DeviceTrip[] UnfilteredTrips { get; private set; }
        public DeviceTrip[] FilteredTrips { get; private set; }

        /// <summary>
        /// The bytes decoded: those passed in, or the log read from the stick.
        /// </summary>
        protected byte[] Data { get; private set; }

        protected virtual bool DecodesData => true;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_readsStick)
            {
                Program.Stick.SectorDownloaded += Stick_SectorDownloaded;
            }
            TripDecode.DataUpdated += TripDecode_DataUpdated;
            bgwDownload.RunWorkerAsync();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The stick or the decoder is still working: stop it and close once it has returned.
            if (bgwDownload.IsBusy)
            {
                _cancel = true;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void bgwDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_readsStick)
            {
                skytraq_config config = Program.Stick.LogConfigureGet();
                Data = Program.Stick.LogDataGet(ref _cancel, config, null);
                if (Data == null && !_cancel)
                {
                    throw new Exception("The device did not return its trip data.  Please make sure that you are logged in to the device and try again.");
                }
                _lastPointer = config.log_wr_ptr;
            }

            if (!_cancel && DecodesData)
            {
                bgwDownload.ReportProgress(0, "Processing Trips...");
                int stopInterval = (Program.UserSettings ?? new UserSettings()).StopInterval * 60;
                // Each split gets points of its own, as the filters mark the points they drop as spurious.
                if (!_saveTrips)
                {
                    UnfilteredTrips = TripDecode.SplitTripsByStopInterval(Decode(), stopInterval, true, ref _cancel);
                }
                FilteredTrips = TripDecode.SplitTripsByStopInterval(Decode(), stopInterval, false, ref _cancel);

                if (_saveTrips && !_cancel)
                {
                    bgwDownload.ReportProgress(100, "Saving Trips...");
                    SaveTrips();
                    // Saved trips count as downloaded, whenever Cancel was pressed.
                    e.Result = DialogResult.OK;
                }
            }

            e.Result = _cancel ? e.Result ?? DialogResult.Cancel : DialogResult.OK;
        }

        private GeoPoint[] Decode()
        {
            return TripDecode.ProcessBuffer(_bufferType, Data, null, ref _cancel).ToArray();
        }

        /// <summary>
        /// Makes trips of the filtered ones (Trip.CreateTrip names their ends), skips those the
        /// vehicle already has, applies the AutoMark rules to the others and inserts them.
        /// </summary>
        private void SaveTrips()
        {
            BusinessObjects.Device device = Program.Device;
            bool hasInternetConnection = Program.IsConnectedToInternet();
            List<Trip> trips = FilteredTrips.Select(item => Trip.CreateTrip(false, item, device.UserId, device.DeviceId, hasInternetConnection)).Where(item => item != null).ToList();
            List<Trip> newTrips = trips.Where(item => !Trip.CheckExist(device.DeviceId, item.StartDate, item.EndDate)).ToList();

            AutoMark.ApplyAutoMark(newTrips, device.DeviceId);
            newTrips.ForEach(item => item.Insert());

            TripCount = trips.Count;
            TripCountNew = newTrips.Count;
            device.LastPointer = _lastPointer;
            device.Update();
        }

        private void Stick_SectorDownloaded(object sender, SectorDownloadEventArgs e)
        {
            bgwDownload.ReportProgress(e.SectorsProcessed * 100 / Math.Max(1, e.TotalSectors),
                string.Format("Downloading Sector {0} of {1}...", e.SectorsProcessed, e.TotalSectors));
        }

        private void TripDecode_DataUpdated(ByteProcessEventArgs e)
        {
            bgwDownload.ReportProgress(e.ProcessedBytes * 100 / Math.Max(1, e.TotalBytes));
        }

        private void bgwDownload_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            prgProgress.EditValue = e.ProgressPercentage;
            if (e.UserState != null)
            {
                lblProgress.Text = (string)e.UserState;
            }
        }

        private void bgwDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_readsStick)
            {
                Program.Stick.SectorDownloaded -= Stick_SectorDownloaded;
            }
            TripDecode.DataUpdated -= TripDecode_DataUpdated;

            if (e.Error != null)
            {
                WinUtil.ShowErrorMessage(this, e.Error, "Error Downloading Data...");
                DialogResult = DialogResult.Abort;
            }
            else
            {
                DialogResult = (DialogResult)e.Result;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _cancel = true;
            btnCancel.Enabled = false;
            lblProgress.Text = "Cancelling...";
        }
    }
}
