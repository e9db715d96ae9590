using System;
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
    /// The log-in, shown as the program shows it, on a blank database and the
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
