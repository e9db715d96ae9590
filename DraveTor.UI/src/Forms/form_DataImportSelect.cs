using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.PreviousObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Lists the vehicles in the version 1 logbook files (.LLB) that the V1 backup cached, and in
    /// any others the user adds, to tick the ones to import.
    /// </summary>
    public partial class form_DataImportSelect : XtraForm
    {
        public form_DataImportSelect()
        {
            InitializeComponent();
            smartGrid1.Columns.Add(new SmartColumn("REGISTRATION", "Registration", "Registration") { ColumnWidth = 120 });
            smartGrid1.Columns.Add(new SmartColumn("MAKE", "Make", "MAKE") { ColumnWidth = 150 });
            smartGrid1.Columns.Add(new SmartColumn("FILENAME", "Logbook File", "FileName") { SizeType = SizeType.AutoSize });
            smartGrid1.CreateColumns();
        }

        /// <summary>
        /// The ticked vehicles, valid after OK.
        /// </summary>
        public List<ImportVehicle> SelectedItems { get; private set; } = new List<ImportVehicle>();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Where PerformV1DatabaseBackup leaves its copies.
            string cachedFolder = Path.Combine(Program.ApplicationDataFolder, "v1Databases");
            if (Directory.Exists(cachedFolder))
                AddFiles(Directory.GetFiles(cachedFolder, "*.LLB"));
        }

        /// <summary>
        /// Each file is opened in turn through the version 1 data handler; a file that cannot be
        /// read is named and skipped.
        /// </summary>
        private void AddFiles(IEnumerable<string> FileNames)
        {
            foreach (string fileName in FileNames)
            {
                try
                {
                    DataHandler.ConnectionCheck(fileName);
                    smartGrid1.AddRange(Vehicle.GetAll().Select(item => new ImportVehicle { FileName = fileName, UID = item.UID, Registration = item.REGISTRATION, MAKE = item.MAKE }));
                }
                catch (Exception ex)
                {
                    WinUtil.ShowErrorMessage(this, ex, "Error Reading " + Path.GetFileName(fileName) + "...");
                }
                finally
                {
                    DataHandler.Close();
                }
            }
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Version 1 Files (*.LLB)|*.LLB", Multiselect = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    AddFiles(dialog.FileNames);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedItems = smartGrid1.GetSelectedRows().Cast<ImportVehicle>().ToList();
            DialogResult = DialogResult.OK;
        }
    }
}
