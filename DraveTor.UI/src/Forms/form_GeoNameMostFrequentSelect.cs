using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Lists the vehicle's personal location names, the most visited first, and returns the
    /// chosen one as SelectedGeoName.
    /// </summary>
    public partial class form_GeoNameMostFrequentSelect : XtraForm
    {
        public GeoName SelectedGeoName { get; private set; }

        public form_GeoNameMostFrequentSelect(int DeviceId, string Caption)
        {
            InitializeComponent();
            Text = Caption;
            GeoNameManager.BindSmartGrid(smartGrid1);
            smartGrid1.DataSource = GeoName.GetMostFrequent(DeviceId).Where(item => !item.IsDeleted).ToList();
        }

        private void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
        {
            btnOK.PerformClick();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedGeoName = smartGrid1.GetSelectedRows().FirstOrDefault() as GeoName;
            if (SelectedGeoName != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
