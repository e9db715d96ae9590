using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI;
using DraveTor.UI.Forms;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// The reports, the vehicle export, the trip import and the version 1 import's dialogs,
    /// shown as the program shows them, for a vehicle opened as Program.Device in a temp data
    /// folder holding a copy of blank.s3db. Web requests go to a closed loopback port.
    /// </summary>
    public class UiReportsImportTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly BusinessObjects.Device _device;

        public UiReportsImportTests()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(_folder + "Reports");
            File.Copy(Path.Combine(output, "_regionalData.json"), _folder + "regionalData.json");
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            _device = AddVehicle(_folder);
            OpenVehicle(_device);
        }

        public void Dispose()
        {
            OpenVehicle(null);
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Opens the vehicle as the program does, through Program.Device (Program is internal).
        /// </summary>
        private static void OpenVehicle(BusinessObjects.Device Device)
        {
            typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetProperty("Device").SetValue(null, Device);
        }

        private static DateTime Utc(int Month, int Day, int Hour)
        {
            return new DateTime(2023, Month, Day, Hour, 0, 0, DateTimeKind.Utc);
        }

        /// <summary>
        /// A blank database in Folder with an owner whose financial year starts in March, and a
        /// vehicle with three trips: two for business, one private.
        /// </summary>
        private BusinessObjects.Device AddVehicle(string Folder)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blank.s3db"), Folder + "llb.s3db");
            DataHandler.Initialise(Folder);
            DbStructure.CheckFields(null, null, null, () => { });
            var user = new User { Name = "Ann", Surname = "Smith", Email = "ann@example.com" };
            user.Insert();
            new UserSettings(user.UserId) { TimeZoneId = "Africa/Johannesburg", YearStartMonth = 3, ReportsFolder = _folder + "Reports", CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR" }.Save();
            var device = new BusinessObjects.Device(user.UserId) { RegistrationNumber = "CA 123", Make = "Toyota", DeviceSerial = "1.5", TimeZoneId = "Africa/Johannesburg" };
            device.Insert();
            AddTrip(device, Utc(4, 3, 8), "Home", "Office", 12.5f, TripType.IdBusiness);
            AddTrip(device, Utc(4, 5, 18), "Office", "Gym", 7.25f, (int)TripTypes.Private);
            AddTrip(device, Utc(5, 10, 9), "Office", "Client Park", 30f, TripType.IdBusiness);
            return device;
        }

        private static void AddTrip(BusinessObjects.Device Device, DateTime Start, string From, string To, float Distance, int TripTypeId, int EndTagId = 0)
        {
            Assert.True(new Trip(Device.UserId, Device.DeviceId, false) { StartDate = Start, EndDate = Start.AddMinutes(30), Duration = 1800, StartDescription = From, EndDescription = To, EndTagId = EndTagId, Distance = Distance, TripTypeId = TripTypeId, StartTimeZoneId = Device.TimeZoneId, EndTimeZoneId = Device.TimeZoneId }.Insert());
        }

        private static T Find<T>(Form Form, string Name) where T : Control
        {
            return (T)Form.Controls.Find(Name, true).Single();
        }

        /// <summary>
        /// Shows the form modally and runs Steps once it is up. Message boxes are closed and their
        /// titles returned in MessageTitles; a form that hides itself (as the report forms do) is
        /// closed. A failure in Steps closes the form and is rethrown.
        /// </summary>
        private static DialogResult ShowDialog(Form Form, Action Steps = null, List<string> MessageTitles = null)
        {
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(item => item != Form && item.Modal).ToList())
                {
                    MessageTitles?.Add(box.Text);
                    box.Close();
                }
                if (!Form.Visible)
                    Form.Close();
            };
            timer.Start();
            Form.Shown += (sender, e) => Form.BeginInvoke((Action)(() =>
            {
                try
                {
                    Steps?.Invoke();
                }
                catch (Exception ex)
                {
                    failure = ex;
                    Form.Close();
                }
            }));
            DialogResult result = Form.ShowDialog();
            timer.Dispose();
            if (failure != null)
                throw failure;
            return result;
        }

        private static void Click(Form Form, string Button)
        {
            Find<Button>(Form, Button).PerformClick();
        }

        private string ReportFile(string Pattern)
        {
            return Directory.GetFiles(_folder + "Reports", Pattern, SearchOption.AllDirectories).Single();
        }

        /// <summary>
        /// The text the PDF writes, one string per text line of the page.
        /// </summary>
        private static List<string> PdfText(string FileName)
        {
            string pdf = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(FileName));
            return Regex.Matches(pdf, @"\(((?:\\.|[^\\)])*)\) Tj").Cast<Match>().Select(item => Regex.Replace(item.Groups[1].Value, @"\\(.)", "$1")).ToList();
        }

        [Fact]
        public void FinancialYearReportsShowTheTripsPlacesAndDistances()
        {
            var year = new FinancialYear { Year = "2023/2024" };
            var messages = new List<string>();
            ShowDialog(new form_AdvanceReports("Trip Detailed", ReportTypes.TripDetail, year, false), null, messages);
            ShowDialog(new form_AdvanceReports("Trip Summary", ReportTypes.TripSummary, year, false), null, messages);
            ShowDialog(new form_AdvanceReports("Trip Detailed", ReportTypes.TripDetail, year, true), null, messages);

            List<string> detail = PdfText(ReportFile("CA 123_DetailedReport_Mar2023_Feb2024.pdf"));
            Assert.Contains("Vehicle: CA 123 (Toyota)", detail);
            foreach (string text in new[] { "Home", "Office", "Gym", "Client Park", "12.50", "7.25", "30.00" })
                Assert.Contains(text, detail);
            Assert.Contains("Business: 42.50 km   Private: 7.25 km   Business use: 85.43%", detail);

            List<string> summary = PdfText(ReportFile("CA 123_SummaryReport_Mar2023_Feb2024.pdf"));
            int april = summary.IndexOf("April 2023");
            Assert.Equal(new[] { "April 2023", "12.50", "7.25", "19.75" }, summary.Skip(april).Take(4));
            int may = summary.IndexOf("May 2023");
            Assert.Equal(new[] { "May 2023", "30.00", "0.00", "30.00" }, summary.Skip(may).Take(4));

            // The landscape report turns the page.
            string landscape = File.ReadAllText(ReportFile("*_Landscape.pdf"), Encoding.GetEncoding("iso-8859-1"));
            Assert.Contains("/MediaBox [0 0 792 612]", landscape);
            Assert.Contains("Client Park", PdfText(ReportFile("*_Landscape.pdf")));
        }

        [Fact]
        public void CustomReportOfBusinessTripsToAPlace()
        {
            var place = new GeoName { Description = "Client Park", DeviceId = _device.DeviceId, UserId = _device.UserId, Type = "Private", BlockName = "Private" };
            Assert.True(place.Save());
            var form = new form_ReportFilter();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<DateEdit>(form, "dtFrom").DateTime = new DateTime(2023, 4, 1);
                Find<DateEdit>(form, "dtTo").DateTime = new DateTime(2023, 5, 31);
                Find<ComboBoxEdit>(form, "cboTripGrouping").SelectedIndex = (int)EnumReportTripGrouping.Business;
                var places = Find<LookUpEdit>(form, "lkpBusinessGeoName");
                places.EditValue = ((List<GeoName>)places.Properties.DataSource).Single(item => item.Description == "Client Park");
                Find<ComboBoxEdit>(form, "cboExportType").SelectedItem = EnumReportExportTypes.Xls;
                Click(form, "btnOK");
            }));
            Assert.Equal(new DateTime(2023, 5, 31, 23, 59, 59), form.SelectedDateTo);

            // As form_Main's custom report button hands the choices on.
            var filter = new ReportFilter
            {
                StartDate = form.SelectedDateFrom,
                EndDate = form.SelectedDateTo,
                TripDateTimeZone = form.TripDateTimeZone,
                TripDateTimeZoneDisplay = form.TripDateTimeZoneDisplay,
                IncludeTripTimeZones = form.IncludeTripTimeZones,
                ExportType = form.SelectedExportType,
                TripGrouping = form.SelectedTripGrouping,
                BusinessGeoName = form.SelectedBusinessGeoName,
                OtherTripType = form.SelectedOtherTripType,
                IncludeUnknownTrips = form.IncludeUnknownTrips,
                IncludeDistanceCost = form.IncludeDistanceCost
            };
            ShowDialog(new form_AdvanceReports("Trips Filtered", filter));

            string xls = File.ReadAllText(ReportFile("CA 123_BusinessTrips_Client Park_01Apr2023_31May2023.xls"));
            Assert.Contains("Business Trips Report", xls);
            Assert.Contains(">Client Park<", xls);
            Assert.Contains(">30.00<", xls);
            Assert.DoesNotContain(">Home<", xls);
            Assert.DoesNotContain(">Gym<", xls);
        }

        [Fact]
        public void ReportFilterRefusesOtherTripsWithoutATripType()
        {
            var form = new form_ReportFilter();
            var messages = new List<string>();
            Assert.Equal(DialogResult.Cancel, ShowDialog(form, () =>
            {
                Find<ComboBoxEdit>(form, "cboTripGrouping").SelectedIndex = (int)EnumReportTripGrouping.Other;
                Click(form, "btnOK");
                Assert.True(form.Visible);
                Click(form, "btnCancel");
            }, messages));
            Assert.Equal(new[] { "No Trip Type Selected..." }, messages);
        }

        [Fact]
        public void VehicleCostReportPrintsTheExpensesWithTheirAttachments()
        {
            byte[] image;
            using (var bitmap = new Bitmap(40, 30))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                image = stream.ToArray();
            }
            var expense = new Expenses { DeviceId = _device.DeviceId, UserId = _device.UserId, TypeId = 2, ItemTypeId = 2, Description = "New tyres", Value = 1999.5f, DateIncurred = Utc(6, 1, 10) };
            expense.Attachments.Add(new ExpenseAttachment { AttachmentFilename = "slip", AttachmentFileExtension = "png", Content = image, Date = Utc(6, 1, 10) });
            expense.Attachments.Add(new ExpenseAttachment { AttachmentFilename = "invoice", AttachmentFileExtension = "pdf", Content = new byte[] { 37, 80, 68, 70 }, Date = Utc(6, 1, 10) });
            Assert.True(expense.Save());

            var filter = new form_VehicleCostReportFilter();
            Assert.Equal(DialogResult.OK, ShowDialog(filter, () =>
            {
                Find<DateEdit>(filter, "dtFrom").DateTime = new DateTime(2023, 6, 1);
                Find<DateEdit>(filter, "dtTo").DateTime = new DateTime(2023, 6, 30);
                Find<CheckEdit>(filter, "chkShowAttachments").Checked = true;
                Click(filter, "btnOK");
            }));
            ShowDialog(new form_VehicleCostReport(_device, filter.SelectedDateFrom, filter.SelectedDateTo, filter.ShowAttachments, filter.SelectedExportType));

            string file = ReportFile("CA 123_Report_Vehicle_Expenses_WithAttachments_20230601_20230630.pdf");
            List<string> text = PdfText(file);
            Assert.Contains("New tyres", text);
            Assert.Contains("1,999.50", text);
            Assert.Contains("PDF attachments: invoice.pdf", text);
            Assert.Contains("/Subtype /Image", File.ReadAllText(file, Encoding.GetEncoding("iso-8859-1")));
        }

        [Fact]
        public void ExportedVehicleIsReadBackByTheVehicleImport()
        {
            var place = new GeoName { Description = "Client Park", Latitude = -33.9, Longitude = 18.4, DeviceId = _device.DeviceId, UserId = _device.UserId, Type = "Private", BlockName = "Private" };
            Assert.True(place.Save());
            var tripType = new TripType { Description = "Charity", DeviceId = _device.DeviceId, UserId = _device.UserId };
            tripType.Insert();
            AddTrip(_device, Utc(7, 1, 9), "Office", "Shelter", 5f, tripType.TripTypeId);
            var messages = new List<string>();
            string file = _folder + "CA 123.lpd";
            Assert.Equal(DialogResult.OK, ShowDialog(new form_VehicleExport(file), null, messages));

            // As form_Main's vehicle import reads the file.
            new FastZip().ExtractZip(file, _folder, "export.tmp");
            var exportFormat = Util.DeserialiseJson<ExportFormat>(_folder + "export.tmp");
            ShowDialog(new form_VehicleImport(exportFormat), null, messages);

            Assert.Empty(messages);
            BusinessObjects.Device imported = BusinessObjects.Device.GetDevices().Single(item => item.DeviceId != _device.DeviceId);
            Assert.Equal("CA 123", imported.RegistrationNumber);
            Assert.Equal(new[] { "Client Park", "Gym", "Office", "Shelter" }, Trip.GetTrips(imported.DeviceId).Select(item => item.EndDescription).OrderBy(item => item));
            Assert.Equal("Client Park", GeoName.GetPrivateDeviceTags(imported.DeviceId).Single().Description);
            Trip charity = Trip.GetTrips(imported.DeviceId).Single(item => item.EndDescription == "Shelter");
            Assert.Equal(imported.DeviceId, TripType.GetByTripType(charity.TripTypeId).DeviceId);
        }

        [Fact]
        public void TripsAreCopiedFromAnotherDatabaseOnce()
        {
            string other = _folder + "Other" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(other);
            BusinessObjects.Device otherDevice = AddVehicle(other);
            var tripType = new TripType { Description = "Charity", DeviceId = otherDevice.DeviceId, UserId = otherDevice.UserId };
            tripType.Insert();
            var place = new GeoName { Description = "Shelter", Latitude = -33.8, Longitude = 18.5, DeviceId = otherDevice.DeviceId, UserId = otherDevice.UserId, Type = "Private", BlockName = "Private" };
            place.Save();
            AddTrip(otherDevice, Utc(7, 1, 9), "Office", "Shelter", 5f, tripType.TripTypeId, place.GeoNameId);
            DataHandler.Initialise(_folder);

            var form = new form_TripImportAdministrator();
            var messages = new List<string>();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<ButtonEdit>(form, "btnDatabase").Text = other + "llb.s3db";
                var vehicles = Find<LookUpEdit>(form, "lkpVehicle");
                vehicles.EditValue = ((IEnumerable<BusinessObjects.Device>)vehicles.Properties.DataSource).Single();
                var grid = Find<SmartGrid>(form, "smartGrid1");
                grid.SelectRows(grid.GetRows());
                Click(form, "btnImportTrips");
            }, messages));

            // The three trips this vehicle has already are not copied again.
            Assert.Equal(new[] { "Trip Import..." }, messages);
            Trip copied = Trip.GetTrips(_device.DeviceId).Single(item => item.EndDescription == "Shelter");
            Assert.Equal("Charity", TripType.GetByTripType(copied.TripTypeId).Description);
            Assert.Equal(_device.DeviceId, TripType.GetByTripType(copied.TripTypeId).DeviceId);
            Assert.Equal("Shelter", GeoName.GetPrivateUserTag(_device.DeviceId, copied.EndTagId).Description);
            Assert.Equal(4, Trip.GetTrips(_device.DeviceId).Count);
        }

        [Fact]
        public void SuggestionIsSentToTheSupportDeskAndKept()
        {
            // The desk (at the address tests/App.config gives) keeps the ticket as sent, under its own number.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:38128/");
            listener.Start();
            string sent = null;
            listener.BeginGetContext(result =>
            {
                HttpListenerContext context = listener.EndGetContext(result);
                XDocument call = XDocument.Load(context.Request.InputStream);
                sent = call.ToString();
                XNamespace tns = "http://tempuri.org/";
                XElement ticket = call.Descendants(tns + "SupportDeskTicket").Single();
                ticket.Element(tns + "ExternalTicketId")?.Remove();
                ticket.AddFirst(new XElement(tns + "ExternalTicketId", "T000001"));
                XElement body = call.Root.Elements().Single(item => item.Name.LocalName == "Body");
                body.ReplaceNodes(new XElement(tns + "CreateTicketResponse", new XElement(tns + "CreateTicketResult", ticket.Elements())));
                byte[] reply = Encoding.UTF8.GetBytes(call.ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "application/soap+xml; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }, null);

            var form = new form_SuggestionBox(EnumContactType.Suggestion) { FromEmailAddress = "ann.example.com", FirstName = "Ann", LastName = "Smith", ContactNumber = null };
            var messages = new List<string>();
            try
            {
                Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
                {
                    Find<TextEdit>(form, "txtSubject").Text = "Reports";
                    Find<MemoEdit>(form, "memMessage").Text = "Please add a yearly chart.";
                    Click(form, "btnSend");
                    Assert.True(form.Visible);
                    Assert.Null(sent);

                    form.FromEmailAddress = "ann@example.com";
                    Click(form, "btnSend");
                }, messages));
            }
            finally
            {
                listener.Close();
            }

            Assert.Equal(new[] { "Support Desk...", "Support Desk..." }, messages);
            Assert.Contains("Please add a yearly chart.", sent);
            SupportTicket kept = SupportTicket.GetSupportTicketByExternalId("T000001");
            Assert.Equal("Reports", kept.Subject);
            Assert.Equal("Suggestion", kept.Type);
            Assert.Equal("ann@example.com", kept.EmailAddress);
        }

        [Fact]
        public void Version1VehiclesAreListedFromTheCachedLogbooks()
        {
            // Where the version 1 backup caches the logbooks (Program's data folder on Windows).
            FieldInfo dataFolder = typeof(form_Main).Assembly.GetType("DraveTor.UI.Program").GetField("_applicationDataFolder", BindingFlags.NonPublic | BindingFlags.Static);
            dataFolder.SetValue(null, _folder);
            string file = Directory.CreateDirectory(_folder + "v1Databases").FullName + Path.DirectorySeparatorChar + "V1.LLB";
            FbConnection.CreateDatabase(new FbConnectionStringBuilder { Database = file, UserID = "SYSDBA", ServerType = FbServerType.Embedded, ClientLibrary = "libfbclient.so.2" }.ToString());
            PreviousObjects.DataHandler.ConnectionCheck(file);
            PreviousObjects.DataHandler.CallSqlText("CREATE TABLE VEHICLE (UID INTEGER, MAKE VARCHAR(50), REGISTRATION VARCHAR(20))");
            PreviousObjects.DataHandler.CallSqlText("INSERT INTO VEHICLE (UID, MAKE, REGISTRATION) VALUES (7, 'Volvo', 'AB 123')");
            PreviousObjects.DataHandler.CallSqlText("INSERT INTO VEHICLE (UID, MAKE, REGISTRATION) VALUES (8, 'Ford', 'CB 456')");
            PreviousObjects.DataHandler.Close();

            var form = new form_DataImportSelect();
            try
            {
                Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
                {
                    var grid = Find<SmartGrid>(form, "smartGrid1");
                    Assert.Equal(2, grid.RowCount);
                    grid.SelectRow(grid.GetRows().Cast<ImportVehicle>().Single(item => item.Registration == "CB 456"));
                    Click(form, "btnOK");
                }));
            }
            finally
            {
                dataFolder.SetValue(null, null);
            }
            ImportVehicle selected = form.SelectedItems.Single();
            Assert.Equal(new object[] { 8, "CB 456", "Ford" }, new object[] { selected.UID, selected.Registration, selected.MAKE });
            Assert.True(File.Exists(selected.FileName));
        }

        [Fact]
        public void OwnerOfAVersion1VehicleIsStoredWithTheTaxYear()
        {
            var form = new form_EditUserDetails("bob@example.com", "CB 456", "Ford", 3, "2.7", 7);
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<TextEdit>(form, "txtName").Text = "Bob";
                Find<TextEdit>(form, "txtSurname").Text = "Jones";
                Find<ComboBoxEdit>(form, "cboCountry").SelectedIndex = 0;
                var purchased = Find<LookUpEdit>(form, "lkpPurchased");
                purchased.EditValue = ((List<PurchaseData>)purchased.Properties.DataSource).Last();
                Click(form, "btnOK");
            }));

            User stored = User.GetById(form.User.UserId);
            Assert.Equal("bob@example.com", stored.Email);
            Assert.Equal(7, DataHandler.LoadFromSql<UserSettings>("SELECT * FROM UserSettings WHERE UserId=@UserId", "@UserId", stored.UserId).YearStartMonth);
        }
    }
}
