using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Captures the current vehicle's odometer readings, saving each one as it is saved or
    /// deleted; a vehicle has one reading per moment. Dates are entered in the reading's own time
    /// zone and readings in the distance unit; both are stored as UTC and kilometres.
    /// </summary>
    public partial class form_VehicleOdometerEditor : XtraForm
    {
        private Odometer _odometer;

        public form_VehicleOdometerEditor()
        {
            InitializeComponent();
            lblReading.Text = string.Format("Reading ({0}):", Geometry.DistanceSymbol);
            OdometerManager.BindSmartGrid(smartGrid1, Program.UserSettings.IncludeTimeZone);
            smartGrid1.DataSource = Odometer.GetByDeviceId(Program.Device.DeviceId);
            ShowOdometer(null);
        }

        /// <summary>
        /// Puts the reading in the editor; null starts a new one, now, at the current odometer.
        /// </summary>
        private void ShowOdometer(Odometer Odometer)
        {
            if (Odometer == null)
            {
                Odometer = new Odometer { DeviceId = Program.Device.DeviceId, Date = DateTime.UtcNow, Reading = (float)Program.Device.OdometerReading };
                BusinessObjects.Odometer.UpdateTimeZoneGlobalisation(Odometer);
            }
            _odometer = Odometer;
            dteDate.EditValue = Odometer.DateLocal;
            spnReading.Value = (decimal)Geometry.KilometersToDistance(Odometer.Reading);
            btnDelete.Enabled = Odometer.OdometerId > 0;
        }

        private void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            if (smartGrid1.GetSelectedRows().FirstOrDefault() is Odometer odometer)
            {
                ShowOdometer(odometer);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            smartGrid1.ClearSelection();
            ShowOdometer(null);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (dteDate.EditValue == null)
                {
                    WinUtil.ShowErrorMessage(this, "Please provide the date of the reading.", "Odometer Validation Error...");
                    return;
                }
                DateTime date = _odometer.TimeZone.GetUtcDateTime(dteDate.DateTime);
                Odometer duplicate = Odometer.FindDuplicate(_odometer.DeviceId, date);
                if (duplicate != null && duplicate.OdometerId != _odometer.OdometerId)
                {
                    WinUtil.ShowErrorMessage(this, "There already is a reading at this date and time.", "Odometer Validation Error...");
                    return;
                }

                bool isNew = _odometer.OdometerId == 0;
                _odometer.Date = date;
                _odometer.Reading = (float)Geometry.DistanceToKilometers((double)spnReading.Value);
                if (_odometer.Save())
                {
                    if (isNew)
                        smartGrid1.AddRow(_odometer);
                    else
                        smartGrid1.RefreshRow(_odometer);
                    smartGrid1.SelectRow(_odometer);
                    btnDelete.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving Odometer Reading...");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (WinUtil.ShowQuestionMessage(this, "Are you sure you want to delete this reading?", "Confirm Delete...") == DialogResult.Yes && Odometer.Delete(_odometer))
                {
                    smartGrid1.RemoveRow(_odometer);
                    ShowOdometer(null);
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Deleting Odometer Reading...");
            }
        }
    }
}
