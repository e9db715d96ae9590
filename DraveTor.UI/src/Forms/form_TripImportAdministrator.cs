using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Copies trips from a vehicle in another DraveTor database into the open vehicle. Trips the
    /// vehicle already has (same start and end) are skipped; their own trip types and personal
    /// location names come along.
    /// </summary>
    public partial class form_TripImportAdministrator : XtraForm
    {
        private SQLiteConnection _connection;

        public form_TripImportAdministrator()
        {
            InitializeComponent();
            // The trips' own trip types belong to the other database, so only their times, places
            // and distances are shown.
            smartGrid1.Columns.Add(new SmartColumn("START_TIME", "Start Time", "StartDateTimeLocalText") { ColumnWidth = 150 });
            smartGrid1.Columns.Add(new SmartColumn("START_LOCATION", "Start Location", "StartDescription"));
            smartGrid1.Columns.Add(new SmartColumn("END_LOCATION", "End Location", "EndDescription"));
            smartGrid1.Columns.Add(new SmartColumn("DURATION", "Duration", "DurationText") { ColumnWidth = 80 });
            smartGrid1.Columns.Add(new SmartColumn("DISTANCE", Geometry.DistanceSymbolNamePlural, "DistanceText") { ColumnWidth = 80, CellAlignment = DevExpress.Utils.HorzAlignment.Far });
            smartGrid1.CreateColumns();
        }

        private void btnDatabase_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "DraveTor Databases (*.s3db)|*.s3db" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    btnDatabase.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// A chosen or typed database file is opened the way the program opens its own (dates as
        /// UTC text), and its vehicles are listed.
        /// </summary>
        private void btnDatabase_EditValueChanged(object sender, EventArgs e)
        {
            if (!File.Exists(btnDatabase.Text))
                return;

            try
            {
                _connection?.Dispose();
                _connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = btnDatabase.Text, DateTimeFormatString = "yyyy-MM-dd HH:mm:ss", DateTimeKind = DateTimeKind.Utc }.ConnectionString);
                _connection.Open();
                smartGrid1.DataSource = null;
                lkpVehicle.Properties.DataSource = BusinessObjects.Device.GetDevices(_connection);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Database...");
            }
        }

        /// <summary>
        /// Lists the chosen vehicle's trips, with their route data so that it is copied too.
        /// </summary>
        private void lkpVehicle_EditValueChanged(object sender, EventArgs e)
        {
            var vehicle = lkpVehicle.EditValue as BusinessObjects.Device;
            smartGrid1.DataSource = vehicle == null ? null : DataHandler.LoadCollectionFromSql<List<Trip>, Trip>("SELECT Trip.*, Trip.TripData AS GeoData FROM Trip WHERE DeviceId = @DeviceId AND IsDeleted <> 1",
                new Dictionary<string, object> { { "@DeviceId", vehicle.DeviceId } }, _connection);
        }

        private void btnImportTrips_Click(object sender, EventArgs e)
        {
            try
            {
                BusinessObjects.Device device = Program.Device;
                var tripTypes = new Dictionary<int, int>();
                var geoNames = new Dictionary<int, int>();
                int imported = 0;
                Trip[] trips = smartGrid1.GetSelectedRows().Cast<Trip>().ToArray();
                foreach (Trip trip in trips.Where(item => !Trip.CheckExist(device.DeviceId, item.StartDate, item.EndDate)))
                {
                    if (trip.TripTypeId > 2)
                        trip.TripTypeId = MapTripType(trip.TripTypeId, device, tripTypes);
                    if (trip.StartTagId < 0)
                        trip.StartTagId = MapGeoName(trip.StartTagId, device, geoNames);
                    if (trip.EndTagId < 0)
                        trip.EndTagId = MapGeoName(trip.EndTagId, device, geoNames);
                    trip.DeviceId = device.DeviceId;
                    trip.UserId = device.UserId;
                    trip.Insert();
                    imported++;
                }

                WinUtil.ShowInformationMessage(this, string.Format("{0} trips were imported and {1} the vehicle already had were skipped.", imported, trips.Length - imported), "Trip Import...");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Importing Trips...");
            }
        }

        /// <summary>
        /// A trip type of the vehicle with the same description, or a new one.
        /// </summary>
        private int MapTripType(int TripTypeId, BusinessObjects.Device Device, Dictionary<int, int> Mapped)
        {
            if (!Mapped.ContainsKey(TripTypeId))
            {
                var source = DataHandler.LoadFromSql<TripType>("SELECT * FROM TripType WHERE TripTypeId = @TripTypeId", new Dictionary<string, object> { { "@TripTypeId", TripTypeId } }, _connection);
                var tripType = TripType.GetByTripType(source.Description, Device.DeviceId);
                if (tripType == null)
                {
                    tripType = new TripType { Description = source.Description, IconIndex = source.IconIndex, DeviceId = Device.DeviceId, UserId = Device.UserId };
                    tripType.Insert();
                }
                Mapped[TripTypeId] = tripType.TripTypeId;
            }
            return Mapped[TripTypeId];
        }

        /// <summary>
        /// The vehicle's personal location name at the same place with the same description, or
        /// a copy of it.
        /// </summary>
        private int MapGeoName(int GeoNameId, BusinessObjects.Device Device, Dictionary<int, int> Mapped)
        {
            if (!Mapped.ContainsKey(GeoNameId))
            {
                GeoName source = GeoName.GetById(GeoNameId, _connection);
                GeoName geoName = GeoName.FindDuplicate(Device.DeviceId, source.Longitude, source.Latitude, source.Description);
                if (geoName == null)
                {
                    geoName = source;
                    geoName.GeoNameId = 0;
                    geoName.DeviceId = Device.DeviceId;
                    geoName.UserId = Device.UserId;
                    geoName.Save();
                }
                Mapped[GeoNameId] = geoName.GeoNameId;
            }
            return Mapped[GeoNameId];
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _connection?.Dispose();
            base.OnFormClosed(e);
        }
    }
}
