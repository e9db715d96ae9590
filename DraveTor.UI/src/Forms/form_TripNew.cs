using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Captures a manual trip in the free time before or after the given trip, or edits a manual
    /// trip, and saves it with OK; the trip is EditTrip. Times are entered in the trip's own time
    /// zones. A new trip keeps a minute clear of its neighbours, and when that leaves no time the
    /// constructor throws "No Time Available".
    /// </summary>
    public partial class form_TripNew : XtraForm
    {
        private readonly List<GeoName> _geoNames;

        public Trip EditTrip { get; private set; }

        public form_TripNew(Trip Trip, bool IsAfter, Trip EditTrip)
        {
            InitializeComponent();

            if (EditTrip == null)
            {
                EditTrip = new Trip(Program.Device.UserId, Program.Device.DeviceId, false) { TripTypeId = TripType.IdPersonal };
                DateTime start, end;
                if (Trip == null)
                {
                    end = DateTime.UtcNow;
                    start = end.AddHours(-1);
                }
                else
                {
                    // The live trips of the hour next to the given one, which the new trip keeps
                    // clear of.
                    DateTime from = IsAfter ? Trip.EndDate : Trip.StartDate.AddMinutes(-61);
                    Trip[] others = Trip.GetTrips(Trip.DeviceId, from, from.AddMinutes(61)).Where(item => !item.IsDeleted && item.TripId != Trip.TripId).ToArray();
                    if (IsAfter)
                    {
                        start = Trip.EndDate.AddMinutes(1);
                        end = others.Select(item => item.StartDate.AddMinutes(-1)).Concat(new[] { start.AddHours(1) }).Min();
                    }
                    else
                    {
                        end = Trip.StartDate.AddMinutes(-1);
                        start = others.Select(item => item.EndDate.AddMinutes(1)).Concat(new[] { end.AddHours(-1) }).Max();
                    }
                }

                if (start >= end)
                    throw new Exception("No Time Available");

                EditTrip.StartDate = start;
                EditTrip.EndDate = end;
                Trip.UpdateTimeZoneGlobalisation(EditTrip);
            }
            this.EditTrip = EditTrip;

            _geoNames = GeoName.GetPrivateUserTags(EditTrip.DeviceId);
            string[] places = _geoNames.Select(item => item.Description).ToArray();
            cmbFrom.Properties.Items.AddRange(places);
            cmbTo.Properties.Items.AddRange(places);
            List<TripType> tripTypes = TripType.GetAll(0).Concat(TripTypeManager.GetAllOtherTripTypes(EditTrip.DeviceId)).Where(item => !item.IsDeleted).ToList();
            lkpTripType.Properties.DataSource = tripTypes;

            lblStart.Text = string.Format("Start ({0}):", EditTrip.StartTimeZone.IanaTimeZone);
            lblEnd.Text = string.Format("End ({0}):", EditTrip.EndTimeZone.IanaTimeZone);
            lblDistance.Text = string.Format("Distance ({0}):", Geometry.DistanceSymbol);
            dteStart.EditValue = EditTrip.StartDateLocal;
            dteEnd.EditValue = EditTrip.EndDateLocal;
            cmbFrom.Text = EditTrip.StartDescription;
            cmbTo.Text = EditTrip.EndDescription;
            spnDistance.Value = (decimal)Geometry.KilometersToDistance(EditTrip.Distance);
            lkpTripType.EditValue = tripTypes.FirstOrDefault(item => item.TripTypeId == EditTrip.TripTypeId);
            txtReason.Text = EditTrip.TripReason;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                TripType tripType = lkpTripType.EditValue as TripType;
                var check = new Trip
                {
                    TripId = EditTrip.TripId,
                    DeviceId = EditTrip.DeviceId,
                    StartDate = EditTrip.StartTimeZone.GetUtcDateTime(dteStart.DateTime),
                    EndDate = EditTrip.EndTimeZone.GetUtcDateTime(dteEnd.DateTime)
                };

                var errors = new StringBuilder();
                if ((cmbFrom.Text ?? "").Trim().Length == 0 || (cmbTo.Text ?? "").Trim().Length == 0)
                    errors.AppendLine("Please provide the start and end locations.");
                if (tripType == null)
                    errors.AppendLine("Please select the trip type.");
                if (dteStart.EditValue == null || dteEnd.EditValue == null || check.EndDate <= check.StartDate)
                    errors.AppendLine("The trip must end after it starts.");
                else if (Trip.HasOverlap(check))
                    errors.AppendLine("The trip overlaps another trip.");
                if (errors.Length > 0)
                {
                    WinUtil.ShowErrorMessage(this, errors.ToString(), "Manual Trip Validation Error...");
                    return;
                }

                EditTrip.StartDate = check.StartDate;
                EditTrip.EndDate = check.EndDate;
                EditTrip.Duration = (int)(check.EndDate - check.StartDate).TotalSeconds;
                EditTrip.StartDescription = cmbFrom.Text.Trim();
                EditTrip.StartTagId = _geoNames.FirstOrDefault(item => item.Description == EditTrip.StartDescription)?.GeoNameId ?? 0;
                EditTrip.EndDescription = cmbTo.Text.Trim();
                EditTrip.EndTagId = _geoNames.FirstOrDefault(item => item.Description == EditTrip.EndDescription)?.GeoNameId ?? 0;
                EditTrip.Distance = (float)Geometry.DistanceToKilometers((double)spnDistance.Value);
                EditTrip.TripTypeId = tripType.TripTypeId;
                EditTrip.TripType = tripType.Description;
                EditTrip.TripReason = txtReason.Text.Trim();
                EditTrip.StartTagState = TagStates.Permanent;
                EditTrip.EndTagState = TagStates.Permanent;
                EditTrip.IsAutoMarked = false;
                EditTrip.Save();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving Manual Trip...");
            }
        }
    }
}
