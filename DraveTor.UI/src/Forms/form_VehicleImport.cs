/*
 * Imports one exported vehicle's data into the local store on a background worker while the form
 * shows progress, then closes the form. OnLoad starts the worker, worker_DoWork inserts the
 * records in a fixed order, and worker_RunWorkerCompleted closes the form. Ids read after each
 * parent's Insert are written into the records that follow it. Old-to-new id maps for personal
 * location names and trip types are used to rewrite references in trips and rules, so those maps
 * must be filled before trips and rules are processed. UpdateProgressBar posts each step's
 * percentage and text to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;
    public partial class form_VehicleImport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The exported data to import. Only the one-argument constructor sets it, and
        /// worker_DoWork reads it with no null check.
        /// </summary>
        private ExportFormat _importFormat = null;

        public form_VehicleImport()
        {
            InitializeComponent();
        }
#pragma warning disable
        /// <summary>
        /// Stores the import data before the controls are built.
        /// </summary>
        public form_VehicleImport(ExportFormat ImportFormat)
        {
            _importFormat = ImportFormat;
            InitializeComponent();
        }
#pragma warning restore
        /// <summary>
        /// The worker starts before base.OnLoad runs. The catch covers only starting the worker,
        /// because DoWork handles its own exceptions.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Windows.Forms.WinUtil.ShowErrorMessage(this, ex, "Error Loading Vehicle Import...");
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Runs whether the import finished or stopped in DoWork's catch. BeginInvoke queues Close
        /// on the form's thread instead of closing inside the handler.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                Close();
            }));
        }

        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Twelve steps match the twelve ++currentStep calls below. For example, the third
                // call gives 3/12 × 100 = 25%.
                double total = 12;
                double currentStep = 0;

                // Read before Vehicle.Insert, so the location-name filter compares against the
                // exported device id and not the value DeviceId holds after the insert.
                var oldDeviceId = _importFormat.Vehicle.DeviceId;

                // The user goes in first because its UserId is copied into the settings and the
                // vehicle.
                _importFormat.User.Insert();
                _importFormat.UserSettings.UserId = _importFormat.User.UserId;
                // Each missing settings value falls back to a Geometry default; values already
                // present are kept.
                _importFormat.UserSettings.CurrencyIsoSymbol = _importFormat.UserSettings.CurrencyIsoSymbol ?? Geometry.GetDefaultCurrencyIsoSymbol();
                _importFormat.UserSettings.CurrencySymbol = _importFormat.UserSettings.CurrencySymbol ?? Geometry.GetDefaultCurrencySymbol();
                _importFormat.UserSettings.TimeZoneId = _importFormat.UserSettings.TimeZoneId ?? Geometry.GetDefaultTimeZoneId();
                _importFormat.UserSettings.Insert();

                UpdateProgressBar(total, ++currentStep, "Importing Vehicle...");
                _importFormat.Vehicle.UserId = _importFormat.User.UserId;
                _importFormat.Vehicle.TimeZoneId = _importFormat.Vehicle.TimeZoneId ?? Geometry.GetDefaultTimeZoneId();
                _importFormat.Vehicle.Insert();

                UpdateProgressBar(total, ++currentStep, "Importing Personal Location Names...");
                // Only trip types with an id above 2 are imported and remapped. Trips use the same
                // threshold. The query is deferred and is first enumerated in the trip type loop.
                var tripTypes = _importFormat.Types.Where(c => c.TripTypeId > 2);
                // Negative ids mark personal names for the exported device. Sorted descending, ids
                // -1, -2, -5 are handled in that order, each getting the next private id. The
                // dictionary is keyed by old id, so a repeated old id makes Add throw.
                var geonames = _importFormat.GeoNames.Where(c => c.GeoNameId < 0 && c.DeviceId == oldDeviceId).OrderByDescending(c => c.GeoNameId).ToList();
                var geonamesDict = new Dictionary<long, int>();
                foreach (var item in geonames)
                {
                    int id = GeoName.GetNextPrivateId();
                    geonamesDict.Add(item.GeoNameId, id);
                    item.GeoNameId = id;
                    item.DeviceId = _importFormat.Vehicle.DeviceId;
                    item.UserId = _importFormat.User.UserId;
                    item.Insert();
                }

                UpdateProgressBar(total, ++currentStep, "Importing System Geographical Locations...");
                // All stored names are loaded so that positive ids already present can be skipped.
                var existingGeoNames = GeoName.GetAll();

                UpdateProgressBar(total, ++currentStep, "Importing System Geographical Locations...");
                var existingGeoNameIds = existingGeoNames.Select(a => a.GeoNameId).ToArray();

                // Positive ids not already stored are bulk inserted with their exported ids kept.
                // Contains scans the id array once for each candidate.
                var geonamesToImport = _importFormat.GeoNames.Where(c => c.GeoNameId > 0 && !existingGeoNameIds.Contains(c.GeoNameId)).ToList();
                UpdateProgressBar(total, ++currentStep, "Importing System Geographical Locations...");
                GeoName.BulkInsert(geonamesToImport);

                UpdateProgressBar(total, ++currentStep, "Importing Trip Types...");
                var tripTypesDict = new Dictionary<long, int>();
                foreach (var tt in tripTypes)
                {
                    // Kept before Insert so the map key is the exported id.
                    var oldTripTypeId = tt.TripTypeId;
                    tt.DeviceId = _importFormat.Vehicle.DeviceId;
                    tt.UserId = _importFormat.Vehicle.UserId;
                    // The dictionary value is read after Insert, so it records the newly
                    // assigned TripTypeId.
                    tt.Insert();
                    tripTypesDict.Add(oldTripTypeId, tt.TripTypeId);
                }

                UpdateProgressBar(total, ++currentStep, "Importing Trips...");
                foreach (var t in _importFormat.Trips)
                {
                    t.UserId = _importFormat.Vehicle.UserId;
                    t.DeviceId = _importFormat.Vehicle.DeviceId;

                    // If the map is {7 → 15}, a trip with type 7 becomes 15. Unmapped ids and ids
                    // of 2 or less are left as they are.
                    if(t.TripTypeId > 2 && tripTypesDict.ContainsKey(t.TripTypeId))
                    {
                        t.TripTypeId = tripTypesDict[t.TripTypeId];
                    }

                    // Only negative (personal) tags are remapped; positive tags point to system
                    // names and stay unchanged.
                    if(t.StartTagId < 0 && geonamesDict.ContainsKey(t.StartTagId))
                    {
                        t.StartTagId = geonamesDict[t.StartTagId];
                    }

                    if(t.EndTagId < 0 && geonamesDict.ContainsKey(t.EndTagId))
                    {
                        t.EndTagId = geonamesDict[t.EndTagId];
                    }
                }

                // Both passes run over the whole list before BulkInsert, so the inserted trips
                // carry their results.
                Trip.FixGpsRollover(_importFormat.Trips);
                Trip.UpdateTimeZoneGlobalisation(_importFormat.Trips);
                Trip.BulkInsert(_importFormat.Trips);

                UpdateProgressBar(total, ++currentStep, "Importing Expenses...");
                if (_importFormat.Expenses != null)
                {
                    foreach (var expense in _importFormat.Expenses)
                    {
                        expense.DeviceId = _importFormat.Vehicle.DeviceId;
                        expense.UserId = _importFormat.Vehicle.UserId;

                        var attToImport = new List<ExpenseAttachment>();

                        // A non-empty ExpenseAttachments list takes priority, matched on the
                        // expense's exported ExpenseId; ToList fixes that match before the expense
                        // is inserted. Otherwise the expense's own attachments are copied into new
                        // objects.
                        if (_importFormat.ExpenseAttachments != null && _importFormat.ExpenseAttachments.Count > 0)
                        {
                            attToImport = _importFormat.ExpenseAttachments.Where(item => item.ExpenseId == expense.ExpenseId).ToList();
                        }
                        else if (expense.Attachments != null)
                        {
                            attToImport = expense.Attachments.Select(item => new ExpenseAttachment() {
                                AttachmentFileExtension = item.AttachmentFileExtension,
                                AttachmentFilename = item.AttachmentFilename,
                                Content = item.Content,
                                Date = item.Date
                            }).ToList();
                        }

                        // UpdateTimeZoneGlobalisation returns the expense, so Insert is chained
                        // onto its result.
                        Expenses.UpdateTimeZoneGlobalisation(expense).Insert();

                        if (attToImport != null)
                        {
                            attToImport.ForEach(item => {
                                // The ExpenseId read after Insert links each attachment to the
                                // newly inserted expense.
                                item.ExpenseId = expense.ExpenseId;
                                item.Save();
                            });
                        }
                    }
                }

                UpdateProgressBar(total, ++currentStep, "Importing Expense Attachments...");
                // Runs after the expense loop, so any attachment matched to an expense there
                // already holds that expense's new ExpenseId.
                if(_importFormat.ExpenseAttachments != null)
                {
                    foreach (var attFile in _importFormat.ExpenseAttachments)
                    {
                        attFile.Insert();
                    }
                }

                Expenses.MoveAttachmentsToExpenseAttachments();

                UpdateProgressBar(total, ++currentStep, "Importing Reminders...");
                if (_importFormat.Reminders != null)
                {
                    foreach (var r in _importFormat.Reminders)
                    {
                        r.DeviceId = _importFormat.Vehicle.DeviceId;
                        r.UserId = _importFormat.Vehicle.UserId;
                        r.Insert();
                    }
                }

                UpdateProgressBar(total, ++currentStep, "Importing Automark Rules...");
                if (_importFormat.Rules != null)
                {
                    foreach (var r in _importFormat.Rules)
                    {
                        // Map keys are only negative exported ids. A rule is imported only when
                        // both its tags are personal names remapped above, so rules that touch a
                        // system name are dropped.
                        if (geonamesDict.ContainsKey(r.StartTagId) && geonamesDict.ContainsKey(r.EndTagId))
                        {
                            // Kept so this rule's tags can still be found by their exported RuleId
                            // after Insert.
                            var oldId = r.RuleId;
                            r.DeviceId = _importFormat.Vehicle.DeviceId;
                            r.UserId = _importFormat.Vehicle.UserId;
                            r.StartTagId = geonamesDict[r.StartTagId];
                            r.EndTagId = geonamesDict[r.EndTagId];
                            r.Insert();

                            // Tags are copied only for business rules and point to the RuleId read
                            // after Insert.
                            if(r.TripTypeId == TripType.IdBusiness && _importFormat.RuleTags != null)
                            {
                                foreach (var rt in _importFormat.RuleTags.Where(c => c.RuleId == oldId))
                                {
                                    rt.RuleId = r.RuleId;
                                    rt.Insert();
                                }
                            }
                        }
                    }
                }

                // Unlike the other collections, Odos has no null check.
                UpdateProgressBar(total, ++currentStep, "Importing Vehicle Odometers...");
                Device.UpdateTimeZoneGlobalisation();
                foreach (var item in _importFormat.Odos)
                {
                    item.DeviceId = _importFormat.Vehicle.DeviceId;
                    // The exported id is cleared for each odometer before Save.
                    item.OdometerId = 0;
                    Odometer.UpdateTimeZoneGlobalisation(item)
                            .Save();
                }

                // Sets the bar to exactly 100% whatever step count was reached.
                UpdateProgressBar(total, total, "Import Complete");
            }
            catch (Exception ex)
            {
                // Any exception skips the remaining steps. RunWorkerCompleted still fires and
                // closes the form.
                Windows.Forms.WinUtil.ShowErrorMessage(this, ex, "Error Importing Vehicle...");
            }
        }

        /// <summary>
        /// Called from the worker thread. BeginInvoke posts the update to the UI thread without
        /// waiting for it.
        /// </summary>
        private void UpdateProgressBar(double TotalSteps, double CurrentStep, string ProgressDescription)
        {
            // Capped at 100. For example, step 6 of 12 gives 50.
            var percentage = Math.Min(100, (CurrentStep / TotalSteps) * 100);

            this.BeginInvoke(new MethodInvoker(() =>
            {
                pgVehicles.EditValue = percentage;
                lblProgressDescription.Text = ProgressDescription;
            }));
        }
    }
}
