using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Forms;
using DraveTor.Windows.Forms;
using Xunit;
using static DraveTor.Tests.TestSupport;

namespace DraveTor.Tests
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// What the user sees of the jobs on screen: wait windows, password boxes and grids, shown as the
    /// program shows them for an open vehicle, in a temp data folder holding a copy of blank.s3db.
    /// </summary>
    public class UiScreenTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly List<string> _messages = new List<string>();
        private readonly Device _device;

        public UiScreenTests()
        {
            TestSupport.NewDataFolder(_folder, new[] { "regionalData.json" });
            _device = new Device(1) { RegistrationNumber = "AB 123", Make = "Make", Year = "2020", TimeZoneId = "Africa/Johannesburg", DistanceUnit = 1, Password = "7391" };
            Assert.True(_device.Insert());
            Program.GetProperty("Device").SetValue(null, _device);
        }

        public void Dispose()
        {
            Program.GetProperty("Device").SetValue(null, null);
            Program.GetProperty("MainForm").SetValue(null, null);
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        private static T Find<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true).Single();
        }

        /// <summary>
        /// Runs Action while the modal boxes other than Dialog are answered Yes once they have been up for Delay
        /// ms, keeping their titles in _messages.
        /// </summary>
        private void Answering(int Delay, Form Dialog, Action Action)
        {
            var seen = new Dictionary<Form, DateTime>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(item => item.Modal && item != Dialog).ToList())
                    {
                        if (!seen.ContainsKey(box))
                        {
                            seen[box] = DateTime.Now;
                        }
                        else if ((DateTime.Now - seen[box]).TotalMilliseconds >= Delay)
                        {
                            _messages.Add(box.Text);
                            box.DialogResult = DialogResult.Yes;
                        }
                    }
                };
                timer.Start();
                Action();
            }
        }

        /// <summary>
        /// Shows the form modally and runs Steps once it is up, then closes it. An exception the form's
        /// controls throw (a red X on screen) is kept in _messages.
        /// </summary>
        private void ShowDialog(Form Form, Action Steps)
        {
            System.Threading.ThreadExceptionEventHandler failed = (sender, e) => _messages.Add(e.Exception.Message);
            Application.ThreadException += failed;
            Form.Shown += (sender, e) => Form.BeginInvoke((Action)(() =>
            {
                try
                {
                    Steps();
                }
                finally
                {
                    Form.DialogResult = DialogResult.Cancel;
                }
            }));
            try
            {
                Form.ShowDialog();
            }
            finally
            {
                Application.ThreadException -= failed;
            }
        }

        [Fact]
        public void ShrinkDatabaseClosesItsWaitWindowWhileTheResultIsRead()
        {
            using (var main = new form_Main())
            {
                // The user reads the result for longer than the wait window's closing delay.
                Answering(3000, null, () => typeof(form_Main).GetMethod("btnRibbonShrinkDatabase_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, null }));
                Pump(500);

                Assert.Equal(new[] { "Database File Successfully Cleaned..." }, _messages);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is form_WaitForm && form.Visible);
            }
        }

        [Fact]
        public void LogInHidesThePassword()
        {
            using (var form = new form_DeviceLogin(_device, true))
            {
                form.Show();
                TextEdit password = Find<TextEdit>(form, "txtPassword");
                password.Text = "7391";
                Assert.NotEqual('\0', password.PasswordChar);
            }
        }

        [Fact]
        public void OdometerReadingIsDeleted()
        {
            var reading = new Odometer { DeviceId = _device.DeviceId, Date = new DateTime(2021, 1, 1, 8, 0, 0, DateTimeKind.Utc), Reading = 1000 };
            Odometer.UpdateTimeZoneGlobalisation(reading);
            Assert.True(reading.Save());

            var form = new form_VehicleOdometerEditor();
            Answering(0, form, () => ShowDialog(form, () =>
            {
                var grid = Find<SmartGrid>(form, "smartGrid1");
                grid.SelectRow(grid.GetRows().Single());
                Find<SimpleButton>(form, "btnDelete").PerformClick();
            }));

            Assert.Equal(new[] { "Confirm Delete..." }, _messages);
            Assert.Empty(Odometer.GetByDeviceId(_device.DeviceId));
        }
    }
}
