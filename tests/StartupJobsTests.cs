using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel.Configuration;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI;
using DraveTor.UI.Forms;
using DraveTor.UI.Reports;
using DraveTor.UI.SupportDeskService;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// What form_Main's start-up worker and its ribbon do online (notices, the scheduled diagnostics
    /// check, the update check at start, diagnostics), against the web-services stand-in on a new
    /// database in a temp data folder; and the rules the trip and cost reports rest on.
    /// </summary>
    public class StartupJobsTests : IClassFixture<WebServicesStandIn>, IDisposable
    {
        private static readonly XNamespace Tns = "http://tempuri.org/";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly ChannelEndpointElement _endpoint;
        private readonly Uri _address;
        private readonly string _tickets;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly List<string> _messages = new List<string>();

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        private static SystemSettings Settings => (SystemSettings)Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>
        /// Sets the data folder up as the program's first start does, points the proxy setting at the
        /// stand-in through the proxy form, and the support desk's address (in the test config) at it.
        /// </summary>
        public StartupJobsTests(WebServicesStandIn StandIn)
        {
            TestSupport.NewDataFolder(_folder, new[] { "regionalData.json", "remoteConfig.json", "supportDeskConfig.json", "tips.txt" },
                () => Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null));
            Program.GetMethod("ResetRegionalData").Invoke(null, null);

            using (var proxy = new form_ProxySettings())
            {
                proxy.Controls.Find("chkUseProxy", true).OfType<CheckEdit>().Single().Checked = true;
                proxy.Controls.Find("txtServer", true).Single().Text = "127.0.0.1";
                proxy.Controls.Find("spnPort", true).OfType<SpinEdit>().Single().Value = StandIn.Port;
                proxy.Show();
                proxy.Controls.Find("btnOK", true).OfType<SimpleButton>().Single().PerformClick();
            }
            _endpoint = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints.Cast<ChannelEndpointElement>().Single();
            _address = _endpoint.Address;
            _endpoint.Address = new Uri(string.Format("http://127.0.0.1:{0}/supportDeskService.asmx", StandIn.Port));
            _tickets = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'))), "WebServices", "state", "tickets.xml");
        }

        public void Dispose()
        {
            _endpoint.Address = _address;
            Settings.Proxy_Use = false;
            WebRequest.DefaultWebProxy = _proxy;
            Program.GetProperty("MainForm").SetValue(null, null);
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Runs Action on a main window, answering each dialog it raises with Answers by its type's
        /// name or else its title (run after the tick that found it), otherwise with Cancel, and
        /// recording the titles, until Done says so or a minute has passed.
        /// </summary>
        private void Run(Action<form_Main> Action, Func<form_Main, bool> Done, Dictionary<string, Action<Form>> Answers = null)
        {
            using (var main = new form_Main())
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                IntPtr handle = main.Handle;
                var answered = new Dictionary<Form, DateTime>();
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToList().Where(form => form != main && form.Modal))
                    {
                        // A form left open by its answer is closed after 20 seconds.
                        if (answered.ContainsKey(box))
                        {
                            if (DateTime.Now > answered[box].AddSeconds(20))
                                box.DialogResult = DialogResult.Abort;
                            continue;
                        }
                        answered[box] = DateTime.Now;
                        _messages.Add(box.Text);
                        Action<Form> answer = null;
                        if (Answers == null || !Answers.TryGetValue(box.GetType().Name, out answer) && !Answers.TryGetValue(box.Text, out answer))
                            box.DialogResult = DialogResult.Cancel;
                        else
                            box.BeginInvoke(answer, box);
                    }
                };
                timer.Start();
                Action(main);
                DateTime until = DateTime.Now.AddMinutes(1);
                while (!Done(main) && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.True(Done(main));
            }
        }

        /// <summary>
        /// Starts form_Main's start-up worker as its OnShown does, until the tasks it runs last are done.
        /// </summary>
        private void StartUp(Dictionary<string, Action<Form>> Answers = null)
        {
            FieldInfo taskTimer = typeof(form_Main).GetField("_taskTimer", BindingFlags.Instance | BindingFlags.NonPublic);
            var worker = new BackgroundWorker();
            Run(main =>
            {
                worker.DoWork += (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), main, "startUpWorker_DoWork");
                worker.RunWorkerAsync();
            }, main => !worker.IsBusy && taskTimer.GetValue(main) != null, Answers);
        }

        private static void Click(Form Form, string Name)
        {
            Form.Controls.Find(Name, true).OfType<SimpleButton>().Single().PerformClick();
        }

        /// <summary>
        /// Writes a note in the support form, and the sender's name and address if none is filled in,
        /// and sends it.
        /// </summary>
        private static void Send(Form Form)
        {
            var support = (form_SupportDesk)Form;
            support.FirstName = support.FirstName.Length > 0 ? support.FirstName : "Ann";
            support.FromEmailAddress = support.FromEmailAddress.Length > 0 ? support.FromEmailAddress : "ann@example.com";
            Form.Controls.Find("memMessage", true).Single().Text = "Here are the diagnostics.";
            Click(Form, "btnSend");
        }

        private XElement DeskTicket(string ExternalTicketId)
        {
            return XDocument.Load(_tickets).Root.Elements().Single(item => (string)item.Element(Tns + "ExternalTicketId") == ExternalTicketId);
        }

        [Fact]
        public void DismissedNoticeWithAHigherVersionStaysDismissed()
        {
            // Version 0 of the stand-in's notice was dismissed; it now serves version 1.
            var dismissed = new VersionControl("NOTICE_MAINTENANCE", "0", DateTime.Now, 10);
            dismissed.Save();
            dismissed.Delete();
            Settings.CheckForUpdatesOnStartup = false;

            StartUp(new Dictionary<string, Action<Form>> { { "DraveTor service notice", notice => Click(notice, "btnDismiss") } });
            StartUp();

            Assert.Equal(new[] { "DraveTor service notice" }, _messages);
        }

        [Fact]
        public void UpdateCheckAtStartIsTurnedOffOnTheRibbon()
        {
            Run(main =>
            {
                typeof(form_Main).GetMethod("SetScreen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                ((DevExpress.XtraBars.BarButtonItem)typeof(form_Main).GetField("btnRibbonAutoCheckForUpdates", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).PerformClick();
            }, main => true);
            var seen = new VersionControl("NOTICE_MAINTENANCE", "1", DateTime.Now, 10);
            seen.Save();
            seen.Delete();

            StartUp();

            Assert.False(SystemSettings.EnsureDefaultSettings().CheckForUpdatesOnStartup);
            Assert.Empty(_messages);
        }

        [Fact]
        public void FlaggedTicketOfThisInstallationOpensTheDiagnostics()
        {
            Settings.CheckForUpdatesOnStartup = false;
            Settings.Save();
            Run(main => new form_SupportDesk(EnumContactType.TechnicalSupport) { FromEmailAddress = "ann@example.com", FirstName = "Ann Smith", ContactNumber = "021 555 0100" }.ShowDialog(), main => true, new Dictionary<string, Action<Form>>
            {
                { "form_SupportDesk", support =>
                    {
                        ((ComboBoxEdit)support.Controls.Find("cboType", true).Single()).SelectedItem = "Suggestion";
                        ((ComboBoxEdit)support.Controls.Find("cboPriority", true).Single()).SelectedItem = EnumTicketPriority.High;
                        support.Controls.Find("txtSubject", true).Single().Text = "Trips missing";
                        support.Controls.Find("memMessage", true).Single().Text = "March has no trips.";
                        Click(support, "btnSend");
                    }
                }
            });
            string id = SupportTicket.GetAllOpen().Single().ExternalReferenceId;
            DateTime created = (DateTime)DeskTicket(id).Element(Tns + "DateCreated");

            // Support asks for diagnostics on it; the program starts again.
            XDocument tickets = XDocument.Load(_tickets);
            tickets.Root.Elements().Single(item => (string)item.Element(Tns + "ExternalTicketId") == id).SetAttributeValue("DiagnosticsRequested", "true");
            tickets.Save(_tickets);
            typeof(SystemSettings).GetField("_currentSystemSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            StartUp(new Dictionary<string, Action<Form>> { { "Diagnostics Upload Requested...", box => box.DialogResult = DialogResult.Yes }, { "form_DiagnosticSupport", Send } });

            Assert.Equal(new[] { "Support Desk...", "Support Desk...", "DraveTor service notice", "Diagnostics Upload Requested...", "Diagnostic Support...", "Support Desk..." }, _messages);
            XElement ticket = DeskTicket(id);
            Assert.Null(ticket.Attribute("DiagnosticsRequested"));
            Assert.Equal("Trips missing", (string)ticket.Element(Tns + "Subject"));
            // The reply keeps the ticket's type, priority, phone and creation date, as the desk and this installation hold them.
            Assert.Equal(new[] { "Suggestion", "High", "021 555 0100" }, new[] { "Type", "Priority", "Phone" }.Select(name => (string)ticket.Element(Tns + name)));
            Assert.InRange((DateTime)ticket.Element(Tns + "DateCreated") - created, TimeSpan.FromSeconds(-1), TimeSpan.FromSeconds(1));
            Assert.StartsWith("March has no trips." + Environment.NewLine + Environment.NewLine + "Here are the diagnostics." + Environment.NewLine + Environment.NewLine + "Diagnostics:", (string)ticket.Element(Tns + "Message"));
            var kept = new Dictionary<string, object> { { "@Id", id } };
            Assert.Equal("Trips missing", DataHandler.CallSqlScalar("SELECT Subject FROM SupportTicket WHERE ExternalReferenceId=@Id", kept));
            Assert.Equal("Suggestion|" + (int)EnumTicketPriority.High + "|021 555 0100", DataHandler.CallSqlScalar("SELECT Type || '|' || Priority || '|' || Phone FROM SupportTicket WHERE ExternalReferenceId=@Id", kept));
            Assert.Equal((string)ticket.Element(Tns + "Message"), DataHandler.CallSqlScalar("SELECT Message FROM SupportTicket WHERE ExternalReferenceId=@Id", kept));
        }

        /// <summary>
        /// Half an hour after the start (1,800 one-second ticks of the task timer) the periodic tasks run
        /// again: a diagnostics upload the desk has asked for since is then asked about.
        /// </summary>
        [Fact]
        public void TaskTimerRunsThePeriodicTasksAgainAfterHalfAnHour()
        {
            Settings.CheckForUpdatesOnStartup = false;
            Settings.Save();
            XDocument tickets = File.Exists(_tickets) ? XDocument.Load(_tickets) : new XDocument(new XElement("Tickets"));
            tickets.Root.Add(new XElement(Tns + "SupportDeskTicket", new XAttribute("DiagnosticsRequested", "true"),
                new XElement(Tns + "ExternalTicketId", "T-" + Settings.InstallationId), new XElement(Tns + "InstallationId", Settings.InstallationId)));
            tickets.Save(_tickets);

            // The ticks run on a pool thread, as the timer's Elapsed events do.
            Task ticks = null;
            Run(main =>
            {
                typeof(form_Main).GetMethod("StartTaskTimer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                var tick = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "taskTimer_Tick");
                ticks = Task.Run(() =>
                {
                    for (int second = 0; second <= 1800; second++)
                    {
                        tick(null, EventArgs.Empty);
                    }
                });
            }, main => ticks.IsCompleted, new Dictionary<string, Action<Form>> { { "Diagnostics Upload Requested...", box => box.DialogResult = DialogResult.No } });

            Assert.Equal(new[] { "Diagnostics Upload Requested..." }, _messages);
        }

        [Fact]
        public void RibbonDiagnosticsSendsANewTicket()
        {
            Run(main => typeof(form_Main).GetMethod("btnRibbonDiagnostics_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, null }),
                main => true, new Dictionary<string, Action<Form>> { { "form_DiagnosticSupport", Send } });

            Assert.Equal(new[] { "Diagnostic Support...", "Support Desk..." }, _messages);
            SupportTicket sent = SupportTicket.GetAllOpen().Single();
            Assert.Equal("Diagnostics", (string)DeskTicket(sent.ExternalReferenceId).Element(Tns + "Subject"));
            Assert.Contains("Installation: " + Settings.InstallationId, sent.Message);
        }

        [Fact]
        public void CostReportShowsTheVolumeInGallons()
        {
            var device = new BusinessObjects.Device(1) { RegistrationNumber = "CA 123", DeviceSerial = "1.5" };
            var expense = new Expenses { TypeId = 1, ItemTypeId = 1, Description = "Fill up", Value = 500f, Volume = 32.176f, DateIncurred = new DateTime(2023, 6, 1, 10, 0, 0, DateTimeKind.Utc) };
            string file = _folder + "costs.pdf";
            Geometry.Initialise(EnumDistanceUnit.Miles, "UTC", "$", "USD", true);
            try
            {
                new VehicleCostWithoutAttachmentsDetailReport(new List<Expenses> { expense }, device, new DateTime(2023, 6, 1), new DateTime(2023, 6, 30)).ExportToPdf(file);
            }
            finally
            {
                Geometry.Initialise();
            }

            string pdf = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(file));
            Assert.Contains("Fuel: 8.50 gal.", pdf);
            Assert.Contains("(8.50) Tj", pdf);
        }

        [Fact]
        public void CombinedTripCountsItsPointsOfInterest()
        {
            var data = new List<byte>();
            DateTime start = new DateTime(2021, 3, 5, 8, 0, 0, DateTimeKind.Utc);
            for (int i = 0; i < 6; i++)
            {
                data.AddRange(Geometry.EncodeLongPoint(i == 3 ? EnumFixType.PointOfInterest : EnumFixType.LongFix, 4.9, 52 + i * 0.01, 10, start.AddMinutes(i), 40));
            }
            var first = new Trip(1, 1, false) { StartDate = start, EndDate = start.AddMinutes(5), GeoData = data.ToArray(), Distance = 5.5f, Duration = 300 };
            Assert.True(first.Insert());
            var second = new Trip(1, 1, false) { StartDate = start.AddMinutes(10), EndDate = start.AddMinutes(15), GeoData = data.Take(36).ToArray(), Distance = 1f, Duration = 60 };
            Assert.True(second.Insert());

            Assert.Equal(1, Trip.Combine(new List<Trip> { first, second }).PoiCount);
        }
    }
}
