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
    /// The start-up, notice, preference, backup and report-setting dialogs (issue 10), shown as the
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
            Directory.CreateDirectory(_folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blank.s3db"), _folder + "llb.s3db");
            DataHandler.Initialise(_folder);
            DbStructure.CheckFields(null, null, null, () => { });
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
        public void StopIntervalIsSavedToUserSettings()
        {
            OpenVehicle();
            var form = new form_StopInterval();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Assert.Equal("5", Find<TextBox>(form, "spnStopInterval").Text);
                Find<TextBox>(form, "spnStopInterval").Text = "12";
                Click(form, "btnOK");
            }));
            Assert.Equal(12, SavedSettings().StopInterval);
        }

        [Fact]
        public void DistanceUnitIsSavedOnTheVehicleAndApplied()
        {
            var device = OpenVehicle();
            var form = new form_DistanceUnitPreference();
            ShowDialog(form, () =>
            {
                Find<ComboBox>(form, "cboDistanceUnit").SelectedItem = "Miles";
                Click(form, "btnOK");
            });
            Assert.Equal((int)EnumDistanceUnit.Miles, SavedDevice(device).DistanceUnit);
            Assert.Equal(EnumDistanceUnit.Miles, Geometry.DistanceUnit);
        }

        [Fact]
        public void QuantityUnitIsSavedAndApplied()
        {
            OpenVehicle();
            var form = new form_QuantityUnitPreference();
            ShowDialog(form, () =>
            {
                Find<ComboBox>(form, "cboQuantityUnit").SelectedItem = "Gallons";
                Click(form, "btnOK");
            });
            Assert.True(SavedSettings().UseGallons);
            Assert.True(Geometry.UseGallons);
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
        public void MileageCostDecimalsAreSaved()
        {
            OpenVehicle();
            var form = new form_FormattingOptions();
            ShowDialog(form, () =>
            {
                Find<TextBox>(form, "spnMileageCostDecimalDigits").Text = "3";
                Click(form, "btnOK");
            });
            Assert.Equal(3, SavedSettings().MileageCostDecimalDigits);
        }

        [Fact]
        public void ReportPeriodStartMonthIsSaved()
        {
            OpenVehicle();
            var form = new form_ReportPeriod();
            Assert.Equal(DialogResult.OK, ShowDialog(form, () =>
            {
                Find<ComboBox>(form, "cboYearStartMonth").SelectedIndex = 6;
                Click(form, "btnOK");
            }));
            Assert.Equal(7, SavedSettings().YearStartMonth);
        }

        [Fact]
        public void MapProviderIsRemembered()
        {
            OpenVehicle();
            var form = new form_MapProvider(true);
            ShowDialog(form, () =>
            {
                Find<ComboBox>(form, "cboMapProvider").SelectedItem = "OpenStreetMap";
                Click(form, "btnOK");
            });
            Assert.Equal((int)EnumMapProvider.OpenStreetMap, SavedSettings().MapProviderId);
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
        public void InstallationDetailsShowTheInstallationId()
        {
            OpenVehicle();
            using (var form = new form_InstallationDetails())
            {
                Assert.Equal(_systemSettings.InstallationId.ToString(), Find<TextBox>(form, "txtInstallationId").Text);
            }
        }

        [Fact]
        public void SplashScreenShowsStartUpProgress()
        {
            using (var splash = new form_SplashScreen())
            {
                splash.Show();
                splash.ShowProgress("Checking database structure", 40);
                Assert.Equal("Checking database structure", Find<Label>(splash, "lblMessage").Text);
                Assert.Equal(40, Find<ProgressBar>(splash, "prgProgress").Value);

                // The database repair reports a NaN percentage (as int.MinValue) when there are no rows.
                splash.ShowProgress("Repairing record 0 of 0", int.MinValue);
                Assert.Equal(0, Find<ProgressBar>(splash, "prgProgress").Value);
            }
        }

        [Fact]
        public void WaitScreenShowsTheDescription()
        {
            using (var main = new Form())
            {
                main.Show();
                var manager = new SplashScreenManager(main, typeof(form_WaitForm), false, true, false);
                manager.ShowWaitForm();
                manager.SetWaitFormDescription("Downloading trips...");

                var waitForm = Application.OpenForms.OfType<form_WaitForm>().Single();
                Assert.Equal("Downloading trips...", Find<Label>(waitForm, "lblDescription").Text);
                manager.CloseWaitForm();
            }
        }

        [Fact]
        public void NoticeReturnsOkOnlyWhenDismissedForGood()
        {
            var notice = new form_SystemNotice("Maintenance", "The server is down on Sunday.", true);
            Assert.Equal(DialogResult.OK, ShowDialog(notice, () => Click(notice, "btnDismiss")));

            notice = new form_SystemNotice("Maintenance", "The server is down on Sunday.", false);
            Assert.Equal(DialogResult.Cancel, ShowDialog(notice, () =>
            {
                Assert.False(Find<Button>(notice, "btnDismiss").Visible);
                Click(notice, "btnClose");
            }));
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

        [Fact]
        public void TimeZoneGridOpensOnTheGivenZone()
        {
            var form = new form_TimeZoneFilterGridSelector("Asia/Tokyo");
            Assert.Equal(DialogResult.OK, ShowDialog(form, () => Click(form, "btnOK")));
            Assert.Equal("Asia/Tokyo", form.SelectedTimeZone.IanaTimeZone);
        }
    }
}
