using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using DraveTor.BusinessObjects;
using DraveTor.UI.Forms;
using Xunit;
using static DraveTor.Tests.TestSupport;

namespace DraveTor.Tests
{
    /// <summary>
    /// The Help page's Videos drop-down of the shown main window, with two videos in the data folder's
    /// online-resources config, opened and used as a user uses it.
    /// </summary>
    public class UiVideosDropDownTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly object _dataFolder;
        private readonly form_Main _main;

        private static Type Program => typeof(form_Main).Assembly.GetType("DraveTor.UI.Program");

        private static PropertyInfo Property(string Name) => Program.GetProperty(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        private static FieldInfo DataFolder => Program.GetField("_applicationDataFolder", BindingFlags.Static | BindingFlags.NonPublic);

        public UiVideosDropDownTests()
        {
            TestSupport.NewDataFolder(_folder, TestSupport.AllTemplates);
            File.WriteAllText(_folder + "onlineResources.json", "{\"onlineResources\":{\"fileVersion\":\"1.0\",\"enabled\":true,\"resources\":[" +
                "{\"resourceType\":1,\"menuCaption\":\"First\"},{\"resourceType\":1,\"menuCaption\":\"Second\"}]}}");
            _dataFolder = DataFolder.GetValue(null);
            DataFolder.SetValue(null, _folder);
            Property("ApplicationSettings").SetValue(null, null);
            Property("OnlineResourcesConfig").SetValue(null, null);
            _main = new form_Main();
        }

        public void Dispose()
        {
            _main.Dispose();
            foreach (string name in new[] { "Device", "UserSettings", "MainForm", "ApplicationSettings", "OnlineResourcesConfig" })
            {
                Property(name).SetValue(null, null);
            }
            DataFolder.SetValue(null, _dataFolder);
            DataHandler.Disconnect();
            Directory.Delete(_folder, true);
        }

        private ToolStripItem RibbonView(string Caption)
        {
            // The last match: a page's tab follows the quick toolbar's items of the same name.
            return _main.Controls.OfType<RibbonControl>().Single().Controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Last(item => item.Text == Caption || item.Text.StartsWith(Caption + " "));
        }

        [Fact]
        public void VideosDropDownInTheOverflowMenuOpensUnderItAndClosesWhenAVideoIsPicked()
        {
            new UserSettings(1) { TimeZoneId = "Africa/Johannesburg", ReportsFolder = _folder }.Save();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible).ToList().ForEach(form => form.Close());
                timer.Start();
                _main.Show();
                _main.Width = 300;
                Pump(1000);
            }
            RibbonView("Help").PerformClick();
            Pump(300);

            ToolStripItem videos = RibbonView("Videos");
            var panel = (Control)typeof(form_Main).GetField("pnlOnlineVideos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_main);
            videos.PerformClick();
            Pump(300);
            // In a narrow window the button sits in the ribbon's overflow menu; the drop-down opens under that menu's button.
            Assert.True(videos.IsOnOverflow);
            ToolStripItem overflow = videos.Owner.OverflowButton;
            Point under = overflow.Owner.PointToScreen(new Point(overflow.Bounds.Left, overflow.Bounds.Bottom));
            Point shown = panel.PointToScreen(Point.Empty);
            Assert.True(panel.Visible && Math.Abs(shown.X - under.X) < 10 && Math.Abs(shown.Y - under.Y) < 10, shown + " is not under " + under);

            ((NavBarControl)panel.Controls[0]).Groups.Single().ItemLinks.First().PerformClick();
            Pump(300);
            Assert.False(panel.Visible);
        }
    }
}
