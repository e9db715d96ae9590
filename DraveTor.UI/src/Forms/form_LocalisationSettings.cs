using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Chooses between this computer's region and a region from the regional data (country and
    /// sub-region), saves the choice on the system settings and reloads the region data.
    /// </summary>
    public partial class form_LocalisationSettings : XtraForm
    {
        private readonly RegionData[] _regions;

        public form_LocalisationSettings()
        {
            InitializeComponent();

            _regions = RegionalData.Instance.RegionData.ToArray();
            cboRegion.Properties.Items.AddRange(_regions.Select(item => (object)(string.IsNullOrEmpty(item.SubRegion) ? item.RegionName : item.RegionName + " - " + item.SubRegion)).ToArray());

            string threeLetterIso = (Program.ApplicationSettings.LocaleThreeLetterIsoCode ?? "").Trim();
            string subRegion = (Program.ApplicationSettings.SubRegionName ?? "").Trim();
            RegionData current = _regions.FirstOrDefault(item => threeLetterIso.Equals(item.ThreeLetterIso, StringComparison.InvariantCultureIgnoreCase) && item.SubRegion == subRegion) ?? Program.RegionData;
            cboRegion.SelectedIndex = Array.IndexOf(_regions, current);
            chkUseSystemLocale.Checked = Program.ApplicationSettings.UseSystemLocale;
            cboRegion.Enabled = !chkUseSystemLocale.Checked;
        }

        private void chkUseSystemLocale_CheckedChanged(object sender, EventArgs e)
        {
            cboRegion.Enabled = !chkUseSystemLocale.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.ApplicationSettings.UseSystemLocale = chkUseSystemLocale.Checked;
                if (cboRegion.SelectedIndex >= 0)
                {
                    Program.ApplicationSettings.LocaleThreeLetterIsoCode = _regions[cboRegion.SelectedIndex].ThreeLetterIso;
                    Program.ApplicationSettings.SubRegionName = _regions[cboRegion.SelectedIndex].SubRegion;
                }
                Program.ApplicationSettings.Save();
                Program.ResetRegionalData();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Localisation Settings Error...");
            }
        }
    }
}
