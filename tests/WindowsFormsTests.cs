using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DraveTor.Windows.Forms;
using Xunit;

namespace DraveTor.Tests
{
    public class WindowsFormsTests
    {
        public class Item
        {
            public string Key { get; set; }
            public string Name { get; set; }
            public DateTime When { get; set; }
        }

        private static SmartGrid ShowGrid(Form form, object[] rows, params SmartColumn[] columns)
        {
            var grid = new SmartGrid { Dock = DockStyle.Fill };
            grid.Columns.AddRange(columns);
            form.Controls.Add(grid);
            form.Show();
            grid.DataSource = rows;
            Application.DoEvents();
            return grid;
        }

        private static SmartGrid ShowKeyNameGrid(Form form, params object[] rows)
        {
            return ShowGrid(form, rows, new SmartColumn("Key", "Key", "Key") { IsRowIdentifier = true }, new SmartColumn("Name", "Name", "Name"));
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        [Fact]
        public void ExportFormatsDatesByTheColumnsDateFlags()
        {
            var item = new Item { When = new DateTime(2020, 1, 2, 3, 4, 5, 500) };
            string file = Path.GetTempFileName();
            using (var form = new Form())
            {
                var grid = ShowGrid(form, new object[] { item },
                    new SmartColumn("Date", "Date", "When", EnumDateTimeFormat.Date),
                    new SmartColumn("Minutes", "Minutes", "When", EnumDateTimeFormat.Date | EnumDateTimeFormat.Minutes),
                    new SmartColumn("Milliseconds", "Milliseconds", "When", EnumDateTimeFormat.Date | EnumDateTimeFormat.MilliSeconds),
                    new SmartColumn("Seconds", "Seconds", "When", EnumDateTimeFormat.Seconds));

                new SmartGridReport(grid, "", false).ExportToXls(file);

                var cells = XDocument.Load(file).Descendants().Where(e => e.Name.LocalName == "Data").Select(e => e.Value.Replace("\n", " "));
                Assert.Equal(new[] { "2020-01-02", "2020-01-02 03:04", "2020-01-02 03:04:05:500000", "03:04:05" }, cells);
                Assert.True(grid.Columns.All(c => c.IsNumeric == true));
            }
            File.Delete(file);
        }

        [Fact]
        public void ErrorMessageShowsTheIconAndTheExceptionDetails()
        {
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<form_ErrorMessage>().FirstOrDefault();
                if (dialog != null)
                {
                    timer.Stop();
                    var controls = Descendants(dialog).ToList();
                    shown = string.Join("|", dialog.Text, controls.OfType<PictureBox>().Single().Image != null, controls.OfType<TextBox>().Single().Text.Split('\n')[0].Trim());
                    dialog.Close();
                }
            };
            timer.Start();
            WinUtil.ShowErrorMessage(null, "Could not save", new InvalidOperationException("disk full"), "Save Error");
            timer.Dispose();

            Assert.Equal("Save Error|True|disk full", shown);
        }

        [Fact]
        public void CsvImportUpdatesTheMatchingRowAndAddsTheRowsItsHandlerCreates()
        {
            var existing = new Item { Key = "A", Name = "old" };
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "A,new\nB,added\n");
            using (var form = new Form())
            {
                var grid = ShowKeyNameGrid(form, existing);
                grid.AllowImport = true;
                var matched = new List<object>();
                grid.DataRowImporting += (sender, e) =>
                {
                    matched.Add(e.DataItem);
                    e.DataItem = e.DataItem ?? new Item { Key = e.DataRowElements[0] };
                };

                // The import asks for the file in an open-file dialog: type the path and press Open.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog != null)
                    {
                        timer.Stop();
                        Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                    }
                };
                timer.Start();
                ((Button)grid.Controls.Find("btnImport", true)[0]).PerformClick();
                timer.Dispose();

                Assert.Equal(new object[] { existing, null }, matched);
                Assert.Equal(new[] { "A new", "B added" }, grid.GetRows().Cast<Item>().Select(i => i.Key + " " + i.Name));
            }
            File.Delete(file);
        }
    }
}
