using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Classes;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Asked during the version 1 import when an imported personal location name lies close to
    /// existing ones: Yes keeps it as a new name, No uses the existing name chosen in the list
    /// (SelectedGeoName), Cancel stops the import.
    /// </summary>
    public partial class form_PersonalLocationNameDuplicateSelector : XtraForm
    {
        private readonly GeoName[] _candidates;
        private readonly int _closestIndex;

        public form_PersonalLocationNameDuplicateSelector(GeoName NewGeoName, GeoName[] Candidates, int ClosestIndex)
        {
            InitializeComponent();
            _candidates = Candidates;
            _closestIndex = ClosestIndex;
            lblMessage.Text = string.Format("The imported personal location name '{0}' is close to the names below. Keep it as a new name, or use the selected name instead?", NewGeoName.Description);
            GeoNameManager.BindSmartGrid(smartGrid1);
            smartGrid1.DataSource = Candidates;
        }

        public GeoName SelectedGeoName { get; private set; }

        /// <summary>
        /// The closest name is selected once the grid is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            smartGrid1.SelectRow(_candidates[_closestIndex]);
        }

        private void btnUseSelected_Click(object sender, EventArgs e)
        {
            SelectedGeoName = smartGrid1.GetSelectedRows().FirstOrDefault() as GeoName;
            if (SelectedGeoName != null)
            {
                DialogResult = DialogResult.No;
            }
        }
    }
}
