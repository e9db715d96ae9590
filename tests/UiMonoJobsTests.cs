using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// The exit, report, key and reminder jobs where Mono's WinForms differs from .NET's, started from
    /// form_Main's handlers, for a vehicle with trips in a temp data folder holding a copy of blank.s3db. Web
    /// requests go to a closed loopback port.
    /// </summary>
    public class UiMonoJobsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        private readonly List<string> _messages = new List<string>();
        private readonly SystemSettings _settings;
        private readonly bool _backupAuto;
        private readonly string _backupLocation;

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        public UiMonoJobsTests()
        {
            Directory.CreateDirectory(_folder + "Reports");
            Directory.CreateDirectory(_folder + "Backup");
            TestSupport.NewDataFolder(_folder, TestSupport.AllTemplates);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            var user = new User { Name = "Ann", Surname = "Smith", Email = "ann@example.com" };
            user.Insert();
            new UserSettings(user.UserId) { TimeZoneId = "Africa/Johannesburg", YearStartMonth = 3, ReportsFolder = _folder + "Reports", CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR" }.Save();
            var device = new Device(user.UserId) { RegistrationNumber = "CA 123", Make = "Toyota", DeviceSerial = "1.5", TimeZoneId = "Africa/Johannesburg" };
            device.Insert();
            var start = new DateTime(2023, 4, 3, 8, 0, 0, DateTimeKind.Utc);
            Assert.True(new Trip(user.UserId, device.DeviceId, false) { StartDate = start, EndDate = start.AddMinutes(30), Duration = 1800, StartDescription = "Home", EndDescription = "Office", Distance = 12.5f, TripTypeId = TripType.IdBusiness, StartTimeZoneId = device.TimeZoneId, EndTimeZoneId = device.TimeZoneId }.Insert());
            Assert.True(new Expenses { DeviceId = device.DeviceId, UserId = user.UserId, TypeId = 2, ItemTypeId = 2, Description = "New tyres", Value = 1999.5f, DateIncurred = DateTime.UtcNow }.Save());
            Program.GetProperty("Device").SetValue(null, device);

            _settings = (SystemSettings)Program.GetProperty("ApplicationSettings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            _backupAuto = _settings.BackupAuto;
            _backupLocation = _settings.BackupLocation;
        }

        public void Dispose()
        {
            _settings.BackupAuto = _backupAuto;
            _settings.BackupLocation = _backupLocation;
            Program.GetProperty("Device").SetValue(null, null);
            Program.GetProperty("MainForm").SetValue(null, null);
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static T Find<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true).Single();
        }

        private static void Handle(form_Main Main, string Handler, object Sender, EventArgs Args)
        {
            typeof(form_Main).GetMethod(Handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new[] { Sender, Args });
        }

        /// <summary>
        /// Shows form_Main and runs Job on it once it is up, answering each dialog shown meanwhile: Answer gets the
        /// dialog and returns whether it answered it; otherwise the dialog is closed and its title kept in _messages.
        /// </summary>
        private void Run(Action<form_Main> Job, Func<Form, bool> Answer = null)
        {
            var answered = new HashSet<Form>();
            using (var main = new form_Main())
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(item => item.Modal && item.Visible && answered.Add(item)).ToList())
                    {
                        if (Answer?.Invoke(form) != true)
                        {
                            _messages.Add(form.Text);
                            form.Close();
                        }
                    }
                };
                timer.Start();
                main.Show();
                Job(main);
            }
        }

        private static bool PressKeys(Form Form, Keys Keys)
        {
            var message = System.Windows.Forms.Message.Create(Form.Handle, 0x100, (IntPtr)(Keys & Keys.KeyCode), IntPtr.Zero);
            object[] arguments = { message, Keys };
            return (bool)typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, arguments);
        }

        [Fact]
        public void ExitAsksForConfirmationAndWritesTheBackup()
        {
            _settings.BackupAuto = true;
            _settings.BackupLocation = _folder + "Backup";
            var answers = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.Yes });
            Run(main =>
            {
                main.BeginInvoke((Action)(() =>
                {
                    Handle(main, "btnRibbonExit_ItemClick", null, null);
                    Assert.True(main.Visible);
                    Assert.Empty(Directory.GetFiles(_folder + "Backup"));
                    Handle(main, "btnRibbonExit_ItemClick", null, null);
                }));
                Application.Run(main);
            }, form =>
            {
                if (form.Text != "Confirm Data Integrity...")
                    return false;
                _messages.Add(form.Text);
                form.DialogResult = answers.Dequeue();
                return true;
            });

            Assert.Equal(new[] { "Confirm Data Integrity...", "Confirm Data Integrity..." }, _messages.Take(2));
            Assert.Single(Directory.GetFiles(_folder + "Backup", "LittleBackup_*.lbk"));
        }

        [Fact]
        public void BackstageExitWritesTheAutomaticBackup()
        {
            _settings.BackupAuto = true;
            _settings.BackupLocation = _folder + "Backup";
            Run(main =>
            {
                main.BeginInvoke((Action)(() =>
                {
                    // Mono's Application.MessageLoop reads false once a dialog has closed, so Program.Shutdown goes by the main window being visible.
                    WinUtil.ShowInformationMessage(main, "Saved.", "Saved...");
                    Handle(main, "btnBackstageExit_ItemClick", null, null);
                }));
                Application.Run(main);
            });

            Assert.Single(Directory.GetFiles(_folder + "Backup", "LittleBackup_*.lbk"));
        }

        [Fact]
        public void AdministratorAndSupportKeysOpenThePasswordPrompt()
        {
            using (var sentient = new form_SentientViewer())
            using (var zones = new form_TimeZoneMapSelector())
            {
                Run(main =>
                {
                    foreach (Form form in new Form[] { main, sentient, zones })
                    {
                        Assert.True(PressKeys(form, Keys.Control | Keys.Alt | Keys.Shift | Keys.A));
                        Assert.True(PressKeys(form, Keys.Control | Keys.Alt | Keys.Shift | Keys.S));
                    }
                });
            }

            // The time zone selector's administrator item has no handler.
            Assert.Equal(new[] { "Administrator Mode...", "Support Mode...", "Administrator Mode...", "Support Mode...", "Support Mode..." }, _messages);
        }

        [Fact]
        public void FinancialYearReportEndsOnceWritten()
        {
            Run(main =>
            {
                Handle(main, "reportSummaryFinancialYearButton_ItemClick", null, new ItemClickEventArgs(new BarButtonItem { Tag = new FinancialYear { Year = "2023/2024" } }, null));
                Assert.True(main.Enabled);
            });

            Assert.Single(Directory.GetFiles(_folder + "Reports", "CA 123_SummaryReport_Mar2023_Feb2024.pdf", SearchOption.AllDirectories));
        }

        [Fact]
        public void VehicleCostReportEndsOnceWritten()
        {
            Run(main =>
            {
                Handle(main, "btnRibbonVehicleCostReport_ItemClick", null, null);
                Assert.True(main.Enabled);
            }, form =>
            {
                if (!(form is form_VehicleCostReportFilter))
                    return false;
                form.BeginInvoke((Action)(() => Find<Button>(form, "btnOK").PerformClick()));
                return true;
            });

            Assert.Single(Directory.GetFiles(_folder + "Reports", "CA 123_Report_Vehicle_Expenses_*.pdf", SearchOption.AllDirectories));
        }

        [Fact]
        public void CustomReminderStaysOpenAfterAFailedCheck()
        {
            bool stayedOpen = false;
            Run(main => Handle(main, "btnRibbonReminderCustom_ItemClick", null, null), form =>
            {
                if (!(form is form_ReminderCustom))
                    return false;
                form.BeginInvoke((Action)(() =>
                {
                    Find<ComboBoxEdit>(form, "cmbRuleBasedOn").SelectedIndex = 2;
                    Find<TextEdit>(form, "txtDescription").Text = "Wash the car";
                    Find<Button>(form, "btnSave").PerformClick();
                    stayedOpen = form.Visible;
                    Find<ComboBoxEdit>(form, "cmbFinal").SelectedItem = "Days";
                    Find<TextEdit>(form, "txtFinal").Text = "1";
                    Find<Button>(form, "btnSave").PerformClick();
                }));
                return true;
            });

            Assert.True(stayedOpen);
            Assert.Equal(new[] { "Custom Reminder Validation Error..." }, _messages);
            Assert.Equal("Wash the car", Reminders.GetReminders(((Device)Program.GetProperty("Device").GetValue(null)).DeviceId).Single().Description);
        }
    }
}
