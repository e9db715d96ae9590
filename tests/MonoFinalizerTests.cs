using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Forms;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// Under Mono a modal dialog left to the finalizer is disposed there: Form.Dispose(false) clears its Owner (the
    /// main window, set by ShowDialog) and removes it from the application on the finalizer thread, which can kill
    /// the program. The dialogs form_Main shows must be disposed once closed. A vehicle is opened as Program.Device
    /// in a temp data folder holding a copy of blank.s3db.
    /// </summary>
    public class MonoFinalizerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        public MonoFinalizerTests()
        {
            TestSupport.NewDataFolder(_folder, new[] { "regionalData.json" });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            var user = new User { Name = "Ann", Surname = "Smith", Email = "ann@example.com" };
            user.Insert();
            var device = new BusinessObjects.Device(user.UserId) { RegistrationNumber = "CA 123", Make = "Toyota", Year = "2020" };
            Assert.True(device.Insert());
            Program.GetProperty("Device").SetValue(null, device);
        }

        public void Dispose()
        {
            Program.GetProperty("Device").SetValue(null, null);
            WebRequest.DefaultWebProxy = _proxy;
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        [Theory]
        [InlineData("btnRibbonReminderServiceInterval_ItemClick")]
        [InlineData("btnRibbonReminderLicenceRenewal_ItemClick")]
        public void ReminderDialogIsDisposedOnceClosed(string Handler)
        {
            Form shown = null;
            using (var main = new form_Main())
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(item => item.Modal && item.Visible);
                    if (dialog != null && shown == null)
                    {
                        shown = dialog;
                        dialog.BeginInvoke((Action)dialog.Close);
                    }
                };
                timer.Start();
                MethodInfo handler = typeof(form_Main).GetMethod(Handler, BindingFlags.Instance | BindingFlags.NonPublic);
                handler.Invoke(main, new object[2]);
            }

            Assert.IsAssignableFrom<form_ReminderCustom>(shown);
            Assert.True(shown.IsDisposed);
        }
    }
}
