using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Chooses the map provider from the ones offered, like the map screens' provider buttons.
    /// </summary>
    public partial class form_MapProvider : XtraForm
    {
        private readonly bool _rememberMapProvider;
        private readonly int[] _mapProviderIds;

        /// <param name="RememberMapProvider">When true, the choice is saved on the user settings.</param>
        public form_MapProvider(bool RememberMapProvider)
        {
            InitializeComponent();
            _rememberMapProvider = RememberMapProvider;

            var providers = MapProviderManager.GetAvailableMapProviders();
            _mapProviderIds = providers.Keys.ToArray();
            cboMapProvider.Properties.Items.AddRange(providers.Values.Select(item => (object)item.Name).ToArray());
            cboMapProvider.SelectedIndex = Array.FindIndex(_mapProviderIds, MapProviderManager.ProviderIdIsActiveMapId);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboMapProvider.SelectedIndex >= 0)
                {
                    Program.UserSettings.MapProviderId = _mapProviderIds[cboMapProvider.SelectedIndex];
                    if (_rememberMapProvider)
                    {
                        Program.UserSettings.Save();
                    }
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Setting Map Provider...");
            }
        }
    }
}
