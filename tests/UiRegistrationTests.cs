using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Device;
using DraveTor.UI.Forms;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// The registration wizard and the log-in, shown as the program shows them, on a blank database and the
    /// stick stand-in (stubs/GT730) plugged in as Program.Stick. Web requests go to a closed loopback port.
    /// </summary>
    public class UiRegistrationTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        private readonly string _track = Path.GetTempFileName();
        private readonly Process _standIn;
        private readonly GT730New _stick = new GT730New();
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;

        public UiRegistrationTests()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            TestSupport.NewDataFolder(_folder, new[] { "regionalData.json" });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");

            _standIn = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"", Path.Combine(output, "GT730.exe"), _track))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            _stick.DetectDevice(_standIn.StandardOutput.ReadLine()?.Split(' ').Last());
            Assert.True(_stick.IsPresent);
            _stick.NMEADisable();
            typeof(form_Wizard).Assembly.GetType("DraveTor.UI.Program").GetProperty("Stick").SetValue(null, _stick);
        }

        public void Dispose()
        {
            _stick.Dispose();
            _standIn.StandardInput.Close();
            _standIn.WaitForExit(10000);
            File.Delete(_track);
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Type(Form form, string name, string text)
        {
            Find<Control>(form, name).Text = text;
        }

        /// <summary>Clicks Next, after checking the step has enabled it.</summary>
        private static void Next(Form form)
        {
            var next = Find<SimpleButton>(form, "btnNext");
            Assert.True(next.Enabled);
            next.PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void WizardRegistersTheStick()
        {
            using (var form = new form_DeviceRegister())
            {
                form.Show();
                Application.DoEvents();
                Next(form);

                Assert.False(Find<SimpleButton>(form, "btnNext").Enabled);
                Find<CheckEdit>(form, "chkAccept").Checked = true;
                Next(form);

                Type(form, "txtName", "Jane");
                Type(form, "txtSurname", "Doe");
                Type(form, "txtEmail", "jane@example.com");
                Type(form, "cboCountry", "South Africa");
                var purchased = Find<LookUpEdit>(form, "lkpPurchased");
                purchased.EditValue = ((IList)purchased.Properties.DataSource)[1];
                Next(form);

                for (int i = 1; i <= 3; i++)
                {
                    Type(form, "cboQuestion" + i, "Question " + i);
                    Type(form, "txtAnswer" + i, "Answer " + i);
                }
                Next(form);
                Next(form);

                Assert.False(Find<SimpleButton>(form, "btnNext").Enabled);
                Type(form, "txtRegistration", "CA 123-456");
                Type(form, "txtMake", "Toyota Corolla");
                Find<SpinEdit>(form, "spnOdometer").Value = 12345;
                Next(form);

                Assert.False(Find<SimpleButton>(form, "btnNext").Enabled);
                Type(form, "txtPassword", "7391");
                Type(form, "txtConfirmPassword", "7391");
                for (int page = 0; page < 5; page++)
                {
                    Next(form);
                }
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            User user = User.GetUsers().Single();
            Assert.Equal("jane@example.com", user.Username);
            Assert.Equal("Answer 3", user.SecurityAnswer3);
            // Read from the database: GetSettings(UserId) can still hold an earlier test's settings for the same UserId.
            Assert.NotNull(UserSettings.GetSettings().Single(item => item.UserId == user.UserId).TimeZoneId);
            UserData userData = _stick.UserDataGet();
            Assert.Equal("CA 123-456", userData.RegistrationNumber);
            var device = DraveTor.BusinessObjects.Device.GetDevice(userData.DeviceSerial);
            Assert.Equal(user.UserId, device.UserId);
            Assert.Equal("7391", device.Password);
            Assert.Equal(12345f, Odometer.GetByDeviceId(device.DeviceId).Single().Reading);
            Assert.False(_stick.Login("7390"));
            Assert.True(_stick.Login("7391"));
        }

        private DraveTor.BusinessObjects.Device RegisteredDevice(string StickPassword)
        {
            var device = new DraveTor.BusinessObjects.Device(1) { DeviceSerial = "45352.42", RegistrationNumber = "CA 123-456", Password = "7391" };
            device.Insert();
            Assert.True(_stick.UserDataSet(new UserData { DeviceSerial = device.DeviceSerial, RegistrationDate = "01Mar2024", RegistrationNumber = device.RegistrationNumber, SpareField = "" }));
            Assert.True(_stick.PasswordSet(StickPassword));
            return device;
        }

        private static bool LogIn(Form form, string password)
        {
            Type(form, "txtPassword", password);
            Find<SimpleButton>(form, "btnOK").PerformClick();
            return form.DialogResult == DialogResult.OK;
        }

        [Fact]
        public void LogInNeedsTheVehiclePassword()
        {
            var device = RegisteredDevice("7391");
            using (var form = new form_DeviceLogin(device, true))
            {
                form.Show();
                Assert.False(LogIn(form, "7390"));
                Assert.False(device.LoggedIn);
                Assert.True(LogIn(form, "7391"));
                Assert.True(device.LoggedIn);
            }
        }

        [Fact]
        public void LogInFailsWhenTheStickRefusesThePassword()
        {
            var device = RegisteredDevice("1111");
            using (var form = new form_DeviceLogin(device, true))
            {
                form.Show();
                Assert.False(LogIn(form, "7391"));
                Assert.False(device.LoggedIn);
            }
        }
    }
}
