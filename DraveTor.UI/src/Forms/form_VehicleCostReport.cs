/*
 * Builds a vehicle expense report for one device over a date range and writes it to disk as CSV,
 * Excel or PDF, with no visible window. The constructor stores the device, range, attachment flag
 * and export type; OnShown hides the form and calls GenerateVehicleCostReport, which loads and
 * sorts the expenses and passes them to ShowVehicleCostReport. That method resolves up to two
 * output folders, writes the same file to each, and opens the first one written. Errors are shown
 * in a message box and the form always closes afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using LINQtoCSV;
using DraveTor.BusinessObjects;
using DraveTor.UI.Reports;
using DraveTor.Windows.Forms;
using ReportPrintTool = DevExpress.XtraReports.UI.ReportPrintTool;
using System.Globalization;
using System.Diagnostics;
using System.IO;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;
    public partial class form_VehicleCostReport : XtraForm
    {
        /// <summary>
        /// OnLoad copies these settings from Program, but the export code reads
        /// Program.UserSettings directly rather than these fields.
        /// </summary>
        UserSettings _userSettings;
        SystemSettings _applicationSettings;
        Device _device;
        /// <summary>
        /// These defaults are always replaced by the constructor arguments, because the constructor
        /// is the only way this form is created here.
        /// </summary>
        private EnumReportExportTypes _reportExportType = EnumReportExportTypes.Pdf;
        private DateTime _fromDate = DateTime.Now;
        private DateTime _dateTo = DateTime.Now;
        private bool _showAttachments = false;

        /// <summary>
        /// Nothing is loaded or exported here. The report is built later in OnShown, so the
        /// constructor only records what to produce.
        /// </summary>
        public form_VehicleCostReport(Device Device, DateTime FromDate, DateTime DateTo, bool ShowAttachments, EnumReportExportTypes ReportExportType)
        {
            InitializeComponent();

            _device = Device;
            _fromDate = FromDate;
            _dateTo = DateTo;
            _showAttachments = ShowAttachments;
            _reportExportType = ReportExportType;
        }

        /// <summary>
        /// The settings are read before base.OnLoad runs, so they are already set when any Load
        /// handler fires.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _userSettings = Program.UserSettings;
            _applicationSettings = Program.ApplicationSettings;

            DisableReportViewerExportOptions();

            base.OnLoad(e);
        }

        /// <summary>
        /// base.OnShown runs first so Shown handlers still fire before the work starts. The export
        /// then runs on the UI thread and blocks it until it finishes.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                // The form is hidden before the export starts, so the user sees only the wait
                // cursor and then the opened file or an error.
                this.Hide();
                this.Cursor = Cursors.WaitCursor;
                this.GenerateVehicleCostReport();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is reset here as well, so a failure does not leave the wait cursor
                // showing.
                this.Cursor = Cursors.Default;
                WinUtil.ShowErrorMessage(this, ex, "Error Rendering Report...");
            }
            // Hiding ends ShowDialog on .NET; under Mono the other windows stay disabled until the form is closed.
            this.Close();
        }

        private void DisableReportViewerExportOptions()
        {
        }

        /// <summary>
        /// This handler disables every entry in a ToolStripDropDownButton whose text contains
        /// neither "Pdf" nor "PDF", so only PDF entries stay usable. Other sender types are
        /// ignored.
        /// </summary>
        private void dropDownButton_DropDownOpened(object sender, EventArgs e)
        {
            if (sender is ToolStripDropDownButton)
                foreach (ToolStripDropDownItem item in (sender as ToolStripDropDownButton).DropDownItems.OfType<ToolStripDropDownItem>())
                    if (!item.Text.Contains("Pdf") && !item.Text.Contains("PDF"))
                        item.Enabled = false;
        }

        /// <summary>
        /// Generate the vehicle expense report
        /// </summary>
        private void GenerateVehicleCostReport()
        {
            // Every exception from loading or writing the report is caught here. This includes the
            // missing-folders exception thrown by ShowVehicleCostReport, which the user sees as a
            // message box.
            try
            {
                DateTime fromDate = this._fromDate;
                DateTime toDate = this._dateTo;

                // The stored range is converted to UTC before the query, so GetVehicleCosts is
                // called with UTC bounds.
                DateTime fromDateUtc = fromDate.ToUniversalTime();
                DateTime toDateUtc = toDate.ToUniversalTime();

                 // The result is cast to List<Expenses>. Any other return type throws
                 // InvalidCastException, which the catch below reports. Rows are sorted by date,
                 // then type text, then value, then volume, so ties on date have a fixed order.
                 var query = from c in (List<Expenses>)DraveTor.BusinessObjects.Expenses.GetVehicleCosts(_device.DeviceId, fromDateUtc, toDateUtc)
							                                    orderby c.DateIncurred, c.TypeText, c.Value, c.Volume
							                                    select c;

                ShowVehicleCostReport(query.ToList());
            }
            catch (Exception ex)
            {
                // The return value is ignored. A failure only shows this dialog, and OnShown then
                // closes the form as usual.
                MessageBox.Show("An error has occurred.  The error message is: " + ex.Message, "Error Generating Report...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Writes the sorted expenses to one or two files and then opens one of them. The caller
        /// must already have sorted the list, because rows are written in list order.
        /// </summary>
        private void ShowVehicleCostReport(List<Expenses> Expenses)
        {
            EnumReportExportTypes reportExportType = _reportExportType;

            // Any export type other than CSV, XLS or PDF returns at this point, so no file is
            // written or opened.
            if (reportExportType != EnumReportExportTypes.Csv
                && reportExportType != EnumReportExportTypes.Xls
                && reportExportType != EnumReportExportTypes.Pdf)
                return;

            // The name is built as registration, "_Report_Vehicle_Expenses_", the attachment tag,
            // the from and to dates in yyyyMMdd form, and the extension. An example is
            // ABC123_Report_Vehicle_Expenses_WithoutAttachments_<from>_<to>.pdf.
            string fileName = _device.RegistrationNumber + "_Report_Vehicle_Expenses_";

            if (_showAttachments)
                fileName += "WithAttachments_";
            else
                fileName += "WithoutAttachments_";

            fileName = fileName + _fromDate.ToString("yyyyMMdd") + "_" + _dateTo.ToString("yyyyMMdd");
            // The extension is the enum name in lower case, so Pdf gives "pdf", Xls gives "xls"
            // and Csv gives "csv".
            string extension = _reportExportType.ToString().ToLower();

            fileName = fileName + "." + extension;
            // A null setting is treated as an empty string, and surrounding spaces are trimmed. An
            // empty folder setting disables that output target.
            string reportsFolder = (Program.UserSettings.ReportsFolder ?? "").Trim();
            string alternativeReportsFolder = (Program.UserSettings.AlternativeReportsFolder ?? "").Trim();

            if (reportsFolder.Length > 0)
            {
                try
                {
                    // A backslash is appended when it is missing, and a subfolder named by
                    // Program.Device's registration number is added. That subfolder is created if
                    // it does not exist.
                    if (!reportsFolder.EndsWith("\\"))
                        reportsFolder += "\\";

                    reportsFolder = reportsFolder + Program.Device.RegistrationNumber + "\\";

                    if (!Directory.Exists(reportsFolder))
                        Directory.CreateDirectory(reportsFolder);
                }
                catch
                {
                    // Any failure while building or creating the folder drops only this target.
                    // Export still goes to the alternative folder if that one is usable.
                    reportsFolder = null;
                }
            }
            else if (reportsFolder.Length == 0)
                reportsFolder = null;

            // The alternative folder follows the same rules as the main folder: trailing
            // backslash, registration subfolder, creation, and dropping the target on any error.
            if (alternativeReportsFolder.Length > 0)
            {
                try
                {
                    if (!alternativeReportsFolder.EndsWith("\\"))
                        alternativeReportsFolder += "\\";

                    alternativeReportsFolder = alternativeReportsFolder + Program.Device.RegistrationNumber + "\\";

                    if (!Directory.Exists(alternativeReportsFolder))
                        Directory.CreateDirectory(alternativeReportsFolder);
                }
                catch
                {
                    alternativeReportsFolder = null;
                }
            }
            else if (alternativeReportsFolder.Length == 0)
                alternativeReportsFolder = null;

            // When neither folder is usable, this exception reaches the catch in
            // GenerateVehicleCostReport, which shows its text to the user.
            if (reportsFolder == null
                && alternativeReportsFolder == null)
                throw new Exception("Please set the default report folders first.");

            string reportFile = null;
            string alternativeReportFile = null;

            // An existing file with the same name is deleted first, so the export replaces it. A
            // failed delete throws and ends the export.
            if (reportsFolder != null)
            {
                reportFile = reportsFolder + fileName;

                if (File.Exists(reportFile))
                    File.Delete(reportFile);
            }

            if (alternativeReportsFolder != null)
            {
                alternativeReportFile = alternativeReportsFolder + fileName;

                if (File.Exists(alternativeReportFile))
                    File.Delete(alternativeReportFile);
            }

            // In CSV mode the attachment flag is ignored. Every expense becomes one line item, and
            // the same rows are written to each target folder.
            if (this._reportExportType == EnumReportExportTypes.Csv)
            {
                var query = new List<VehicleCostLineItemCsv>();

                foreach (Expenses current in Expenses)
                {
                    // Utc holds the hours between the local and stored incurred times. The int
                    // cast truncates toward zero, so a 5.5-hour difference becomes 5 and -3.5
                    // becomes -3.
                    query.Add(new VehicleCostLineItemCsv
                    {
                        Utc = (int)(current.DateIncurredLocal - current.DateIncurred).TotalHours,
                        Amount = current.Value,
                        Description = current.Description,
                        ExpenseDate = current.DateIncurredLocal,
                        ExpenseType = current.ItemTypeText,
                        Volume = current.Volume
                    });
                }

                // InvariantCulture keeps number and date formatting the same on every machine. The
                // first line holds the column names, and fields are separated by commas.
                var fileDescription = new CsvFileDescription
                {
                    FileCultureInfo = CultureInfo.InvariantCulture,
                    FirstLineHasColumnNames = true,
                    SeparatorChar = ','
                };

                CsvContext csvContext = new CsvContext();

                if (reportFile != null)
                    csvContext.Write<VehicleCostLineItemCsv>(query, reportFile, fileDescription);

                if (alternativeReportFile != null)
                    csvContext.Write<VehicleCostLineItemCsv>(query, alternativeReportFile, fileDescription);
            }
            else if (_showAttachments)
            {
                // With attachments the detailed report class is used. Otherwise the else branch
                // uses the class without attachments, and both receive the same list, device and
                // range.
                var report = new VehicleCostDetailReport(Expenses, this._device, this._fromDate, this._dateTo);
                var printTool = new ReportPrintTool(report);
                // The print tool is created only so its printing system can have commands hidden.
                // The export calls below work on the report directly.
                form_VehicleCostReport.RestrictReportOptions(printTool.PrintingSystem);

                // CSV was handled earlier, so only "xls" or "pdf" can match here. The comparison
                // ignores case.
                if (extension.IndexOf("xls", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    if (reportFile != null)
                        report.ExportToXls(reportFile);

                    if (alternativeReportFile != null)
                        report.ExportToXls(alternativeReportFile);
                }
                else if (extension.IndexOf("pdf", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    if (reportFile != null)
                        report.ExportToPdf(reportFile);

                    if (alternativeReportFile != null)
                        report.ExportToPdf(alternativeReportFile);
                }
            }
            else
            {
                // This branch matches the attachments branch, except for the report class.
                var report = new VehicleCostWithoutAttachmentsDetailReport(Expenses, _device, _fromDate, _dateTo);
                var printTool = new ReportPrintTool(report);
                form_VehicleCostReport.RestrictReportOptions(printTool.PrintingSystem);

                if (extension.IndexOf("xls", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    if (reportFile != null)
                        report.ExportToXls(reportFile);

                    if (alternativeReportFile != null)
                        report.ExportToXls(alternativeReportFile);
                }
                else if (extension.IndexOf("pdf", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    if (reportFile != null)
                        report.ExportToPdf(reportFile);

                    if (alternativeReportFile != null)
                        report.ExportToPdf(alternativeReportFile);
                }
            }


            // Only one file is opened, the main one when it exists and otherwise the alternative.
            // Process.Start opens it with the shell's default program for that extension.
            if (reportFile != null)
                Process.Start(reportFile);
            else if (alternativeReportFile != null)
                Process.Start(alternativeReportFile);
        }

        /// <summary>
        /// Sets the visibility of each listed printing-system command to None on the given printing
        /// system. Commands not in the list keep their default visibility.
        /// </summary>
        private static void RestrictReportOptions(DevExpress.XtraPrinting.PrintingSystemBase ps)
        {
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)57, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)66, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)5, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)1, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)9, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)55, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)23, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)24, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)68, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)4, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)10, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)22, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)62, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)52, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)54, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)53, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)61, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)60, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)8, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)59, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)2, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)3, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)67, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)58, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)42, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)28, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)39, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)43, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)40, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)46, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)41, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)44, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)45, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)47, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)32, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)33, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)31, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)38, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)65, DevExpress.XtraPrinting.CommandVisibility.None);
            ps.SetCommandVisibility((DevExpress.XtraPrinting.PrintingSystemCommand)26, DevExpress.XtraPrinting.CommandVisibility.None);
        }

        /// <summary>
        /// Escape cancels and closes the form. The key is then still passed to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
