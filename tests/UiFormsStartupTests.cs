using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.UI.Controls;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using Xunit;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// The start-up, notice, preference, backup and report-setting dialogs, shown as the
    /// program shows them, in a temp data folder holding a copy of blank.s3db; the preferences work
    /// on a vehicle opened as Program.Device.
    /// </summary>
    public class UiFormsStartupTests : IDisposable
    {
        private static readonly Type ProgramType = typeof(form_StopInterval).Assembly.GetType("DraveTor.UI.Program");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private SystemSettings _systemSettings;

        public UiFormsStartupTests()
        {
            TestSupport.NewDataFolder(_folder);
        }

        public void Dispose()
        {
            SetProgram("Device", null);
            SetProgram("ApplicationSettings", null);
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static T Find<T>(Form Form, string Name) where T : Control
        {
            return (T)Form.Controls.Find(Name, true).Single();
        }

        /// <summary>
        /// Shows the form modally and runs Steps once it is up; message boxes the steps raise are
        /// closed and their titles returned in MessageTitles. A failure in Steps closes the form and
        /// is rethrown. The form is disposed afterwards.
        /// </summary>
        private static DialogResult ShowDialog(Form Form, Action Steps, List<string> MessageTitles = null)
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
            };
            Form.Shown += (sender, e) => Form.BeginInvoke((Action)(() =>
            {
                timer.Start();
                try
                {
                    Steps();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                if (Form.Visible)
                {
                    Form.Close();
                }
            }));
            DialogResult result = Form.ShowDialog();
            timer.Dispose();
            Form.Dispose();
            if (failure != null)
            {
                throw failure;
            }
            return result;
        }

        private static void Click(Form Form, string Button)
        {
            Find<Button>(Form, Button).PerformClick();
        }

        private static void SetProgram(string Property, object Value)
        {
            ProgramType.GetProperty(Property, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, Value);
        }

        /// <summary>
        /// Opens a vehicle as the program does: its user's settings saved, then Program.Device set.
        /// </summary>
        private Device OpenVehicle()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_regionalData.json"), _folder + "regionalData.json");
            RegionalData.ResetRegionalData();
            _systemSettings = SystemSettings.EnsureDefaultSettings();
            SetProgram("ApplicationSettings", _systemSettings);
            SetProgram("Device", null);

            new UserSettings(3) { CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR", TimeZoneId = "Africa/Johannesburg", StopInterval = 5 }.Save();
            var device = new Device(3) { RegistrationNumber = "AB 123", TimeZoneId = "Africa/Johannesburg" };
            Assert.True(device.Insert());
            SetProgram("Device", device);
            return device;
        }

        private static UserSettings SavedSettings()
        {
            return DataHandler.LoadFromSql<UserSettings>("SELECT * FROM UserSettings WHERE UserId=@UserId", "@UserId", 3);
        }

        private static Device SavedDevice(Device Device)
        {
            return DataHandler.LoadFromSql<Device>("SELECT * FROM Device WHERE DeviceId=@DeviceId", "@DeviceId", Device.DeviceId);
        }

        [Fact]
        public void BlankCurrencySymbolFallsBackToThisComputersCurrency()
        {
            OpenVehicle();
            var form = new form_CurrencySymbolPreference();
            ShowDialog(form, () =>
            {
                Find<TextBox>(form, "txtCurrencySymbol").Text = " ";
                Find<TextBox>(form, "txtCurrencyIsoSymbol").Text = "EUR";
                Click(form, "btnOK");
            });
            var saved = SavedSettings();
            Assert.Equal(new[] { Geometry.GetDefaultCurrencySymbol(), "EUR" }, new[] { saved.CurrencySymbol, saved.CurrencyIsoSymbol });
            Assert.Equal("EUR", Geometry.CurrencyIsoSymbol);
        }

        [Fact]
        public void TimeZonePreferenceIsSavedAndApplied()
        {
            var device = OpenVehicle();
            var form = new form_TimeZonePreference();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<TimeZoneSelector>(form, "tzsTimeZone").SelectedTimeZone = Geometrics.TimeZone.FindTimeZone("Asia/Tokyo");
                Click(form, "btnOK");
            }));
            Assert.Equal(new[] { "Asia/Tokyo", "Asia/Tokyo" }, new[] { SavedSettings().TimeZoneId, SavedDevice(device).TimeZoneId });
            Assert.Equal("Asia/Tokyo", Geometry.TimeZone.IanaTimeZone);
        }

        [Fact]
        public void LocalisationRegionIsSavedAndLoaded()
        {
            OpenVehicle();
            var form = new form_LocalisationSettings();
            ShowDialog(form, () =>
            {
                Find<CheckBox>(form, "chkUseSystemLocale").Checked = false;
                Find<ComboBox>(form, "cboRegion").SelectedItem = "South Africa";
                Click(form, "btnOK");
            });
            var saved = SystemSettings.EnsureDefaultSettings();
            Assert.Equal(new object[] { false, "ZAF" }, new object[] { saved.UseSystemLocale, saved.LocaleThreeLetterIsoCode });
            Assert.Equal("ZAF", DataHandler.RegionData.ThreeLetterIso);
        }

        [Fact]
        public void ProxySettingsAreSavedEncryptedAndUsed()
        {
            OpenVehicle();
            IWebProxy previous = WebRequest.DefaultWebProxy;
            try
            {
                var form = new form_ProxySettings();
                ShowDialog(form, () =>
                {
                    Find<CheckBox>(form, "chkUseProxy").Checked = true;
                    Find<TextBox>(form, "txtServer").Text = "127.0.0.1";
                    Find<TextBox>(form, "spnPort").Text = "3128";
                    Find<TextBox>(form, "txtUser").Text = "bob";
                    Find<TextBox>(form, "txtPassword").Text = "secret";
                    Click(form, "btnOK");
                });

                var saved = SystemSettings.EnsureDefaultSettings();
                Assert.NotEqual("bob", saved.Proxy_User);
                var proxy = (WebProxy)WebRequest.DefaultWebProxy;
                Assert.Equal(new Uri("http://127.0.0.1:3128"), proxy.Address);
                Assert.Equal("secret", ((NetworkCredential)proxy.Credentials).Password);
            }
            finally
            {
                WebRequest.DefaultWebProxy = previous;
            }
        }

        [Fact]
        public void RestoreListsBackupsNewestFirst()
        {
            OpenVehicle();
            string backups = Directory.CreateDirectory(_folder + "Backup").FullName;
            foreach (string stamp in new[] { "20240101_080000", "20250315_120000", "20231231_235959" })
            {
                File.WriteAllText(Path.Combine(backups, "LittleBackup_" + stamp + ".lbk"), stamp);
            }
            _systemSettings.BackupLocation = backups;

            var form = new form_Restore();
            string[] listed = null;
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                listed = Find<SmartGrid>(form, "smartGrid1").GetRows().Cast<DatabaseBackup>().Select(item => File.ReadAllText(item.Filename)).ToArray();
                Click(form, "btnOK");
            }));
            Assert.Equal(new[] { "20250315_120000", "20240101_080000", "20231231_235959" }, listed);
            Assert.Equal("20250315_120000", File.ReadAllText(form.SelectedItem.Filename));
        }

        [Fact]
        public void UpdateDetailsListNewerVersionsAndDownloadOnYes()
        {
            string newer = "9999.1.0.0";
            var updates = new Updates
            {
                LatestVersion = newer,
                Update = new[]
                {
                    new Update { Version = newer, ReleaseNotes = new[] { new ReleaseNote { Title = "Reports", Content = "Faster exports" } } },
                    new Update { Version = "0.0", ReleaseNotes = new[] { new ReleaseNote { Title = "First", Content = "Old news" } } },
                }
            };

            var form = new form_UpdaterDownloadDetails(updates);
            string details = null;
            Assert.Equal(DialogResult.Yes, ShowDialog(form, () =>
            {
                details = Find<TextBox>(form, "memDetails").Text;
                Click(form, "btnDownload");
            }));
            Assert.Contains("Version " + newer, details);
            Assert.Contains("Faster exports", details);
            Assert.DoesNotContain("Old news", details);
        }

        [Fact]
        public void BackupLocationAcceptsOnlyAnExistingFolder()
        {
            // A missing folder the user types is refused (the folder offered is made: UiRibbonJobsTests).
            var form = new form_BackupLocation(_folder);
            var messages = new List<string>();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<TextBox>(form, "btnBackupLocation").Text = _folder + "Missing";
                Click(form, "btnOK");
                Assert.True(form.Visible);

                Find<TextBox>(form, "btnBackupLocation").Text = _folder;
                Click(form, "btnOK");
            }, messages));
            Assert.Equal(new[] { "Invalid Backup Location..." }, messages);
            Assert.Equal(_folder.Trim(), form.BackupLocation);
        }

        [Fact]
        public void ReportFoldersAreSavedForTheVehicle()
        {
            var settings = new UserSettings(7) { CurrencySymbol = "R", CurrencyIsoSymbol = "ZAR", TimeZoneId = "Africa/Johannesburg" };
            settings.Save();
            string reports = Directory.CreateDirectory(_folder + "Reports").FullName;

            var form = new form_UserReportFolders(new Device(7) { RegistrationNumber = "AB 123" }, settings);
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<TextBox>(form, "btnReportsFolder").Text = reports;
                Click(form, "btnOK");
            }));

            var saved = DataHandler.LoadFromSql<UserSettings>("SELECT * FROM UserSettings WHERE UserId=@UserId", "@UserId", 7);
            Assert.Equal(reports + "\\", saved.ReportsFolder);
            Assert.Equal("", saved.AlternativeReportsFolder);
        }

        [Fact]
        public void ReportFoldersRefuseAMissingAlternativeFolder()
        {
            var settings = new UserSettings(7);
            var form = new form_UserReportFolders(new Device(7), settings);
            var messages = new List<string>();

            Assert.Equal(DialogResult.Cancel, ShowDialog(form, () =>
            {
                Find<TextBox>(form, "btnReportsFolder").Text = _folder;
                Find<TextBox>(form, "btnAlternativeReportsFolder").Text = _folder + "Gone";
                Click(form, "btnOK");
            }, messages));
            Assert.Equal(new[] { "Invalid Reports Folder..." }, messages);
            Assert.Equal(0, settings.SettingId);
        }
    }
}
