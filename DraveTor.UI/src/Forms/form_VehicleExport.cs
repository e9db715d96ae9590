using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Writes the open vehicle with everything recorded for it to a portable file (.lpd): a zip
    /// holding export.tmp, the vehicle's ExportFormat as JSON, which form_VehicleImport reads back.
    /// Closes with OK once the file is written.
    /// </summary>
    public partial class form_VehicleExport : DevExpress.XtraEditors.XtraForm
    {
        private readonly string _fileName;
        private bool _exported;

        public form_VehicleExport(string FileName)
        {
            _fileName = FileName;
            InitializeComponent();
        }

        /// <summary>
        /// The export starts as the form loads, and the form shows progress until the worker
        /// finishes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
            base.OnLoad(e);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DialogResult = _exported ? DialogResult.OK : DialogResult.Cancel;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                double total = 6;
                double currentStep = 0;
                BusinessObjects.Device device = Program.Device;

                UpdateProgressBar(total, ++currentStep, "Exporting Vehicle...");
                var exportFormat = new ExportFormat
                {
                    Vehicle = device,
                    User = User.GetById(device.UserId),
                    UserSettings = Program.UserSettings,
                    Odos = Odometer.GetByDeviceId(device.DeviceId),
                    Types = TripType.GetAll(device.DeviceId)
                };

                UpdateProgressBar(total, ++currentStep, "Exporting Trips...");
                exportFormat.Trips = Trip.GetTripsForExport(device.DeviceId);

                // The vehicle's personal location names, and the system places its trips start
                // or end at, which the importing database may not have yet.
                UpdateProgressBar(total, ++currentStep, "Exporting Personal Location Names...");
                exportFormat.GeoNames = GeoName.GetPrivateDeviceTags(device.DeviceId);
                exportFormat.GeoNames.AddRange(exportFormat.Trips.SelectMany(item => new[] { item.StartTagId, item.EndTagId })
                    .Where(id => id > 0).Distinct().Select(GeoName.GetById).Where(item => item != null));

                UpdateProgressBar(total, ++currentStep, "Exporting Expenses...");
                exportFormat.Expenses = Expenses.GetAll(device.DeviceId);
                exportFormat.ExpenseAttachments = exportFormat.Expenses.SelectMany(item => ExpenseAttachment.GetByExpenseId(item.ExpenseId)).ToList();

                UpdateProgressBar(total, ++currentStep, "Exporting Reminders and Automark Rules...");
                exportFormat.Reminders = Reminders.GetReminders(device.DeviceId);
                exportFormat.Rules = Rule.GetAllRules(device.DeviceId).ToList();
                exportFormat.RuleTags = exportFormat.Rules.SelectMany(item => RuleTags.GetRuleTags(item.RuleId)).ToList();

                UpdateProgressBar(total, ++currentStep, "Writing Export File...");
                string exportFile = Path.GetTempFileName();
                Util.SerialiseJson(exportFormat, exportFile);
                using (ZipFile zip = ZipFile.Create(_fileName))
                {
                    zip.BeginUpdate();
                    zip.Add(exportFile, "export.tmp");
                    zip.CommitUpdate();
                }
                File.Delete(exportFile);

                UpdateProgressBar(total, total, "Export Complete");
                _exported = true;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Exporting Vehicle...");
            }
        }

        private void UpdateProgressBar(double TotalSteps, double CurrentStep, string ProgressDescription)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                pgVehicles.EditValue = Math.Min(100, (CurrentStep / TotalSteps) * 100);
                lblProgressDescription.Text = ProgressDescription;
            }));
        }
    }
}
