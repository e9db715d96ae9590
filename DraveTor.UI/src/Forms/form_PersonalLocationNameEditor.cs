using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Edits the current vehicle's personal location names, or just the given one (which may be
    /// new): rename, move (double-click the map) or delete. OK saves the changes, inserts first so
    /// they get their ids, and leaves them in Inserts, Updates and Deletes (ids) for the caller to
    /// re-tag the trips.
    /// </summary>
    public partial class form_PersonalLocationNameEditor : XtraForm
    {
        private readonly List<GeoName> _geoNames;
        private readonly GMapOverlay _overlay = new GMapOverlay("locations");
        private GeoName _selected;

        public IEnumerable<GeoName> Inserts { get; private set; } = new GeoName[0];

        public IEnumerable<GeoName> Updates { get; private set; } = new GeoName[0];

        public IEnumerable<int> Deletes { get; private set; } = new int[0];

        public form_PersonalLocationNameEditor()
            : this(GeoName.GetPrivateUserTags(Program.Device.DeviceId))
        {
        }

        public form_PersonalLocationNameEditor(GeoName GeoName)
            : this(new List<GeoName> { GeoName })
        {
        }

        private form_PersonalLocationNameEditor(List<GeoName> GeoNames)
        {
            InitializeComponent();
            _geoNames = GeoNames;
            GeoNameManager.BindSmartGrid(smartGrid1);
            smartGrid1.DataSource = _geoNames;
            Map.MapProvider = MapProviderManager.ActiveProvider;
            Map.Overlays.Add(_overlay);
            Map.Zoom = 15;
            ShowGeoName(_geoNames.FirstOrDefault());
        }

        /// <summary>
        /// Shows the name in the editor and centres the map on it.
        /// </summary>
        private void ShowGeoName(GeoName GeoName)
        {
            _selected = GeoName;
            txtDescription.Text = GeoName?.Description;
            txtDescription.Enabled = btnDelete.Enabled = GeoName != null;
            btnDelete.Text = GeoName != null && GeoName.IsDeleted ? "&Undelete" : "&Delete";
            if (GeoName != null)
            {
                Map.Position = new PointLatLng(GeoName.Latitude, GeoName.Longitude);
            }
            RefreshMarkers();
        }

        private void RefreshMarkers()
        {
            _overlay.Markers.Clear();
            foreach (GeoName geoName in _geoNames.Where(item => !item.IsDeleted))
            {
                _overlay.Markers.Add(new GMarkerGoogle(new PointLatLng(geoName.Latitude, geoName.Longitude), geoName == _selected ? GMarkerGoogleType.red : GMarkerGoogleType.blue) { Tag = geoName, ToolTipText = geoName.Description });
            }
        }

        private void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            ShowGeoName(smartGrid1.GetSelectedRows().FirstOrDefault() as GeoName);
        }

        private void txtDescription_EditValueChanged(object sender, EventArgs e)
        {
            if (_selected != null && _selected.Description != txtDescription.Text)
            {
                _selected.Description = txtDescription.Text;
                smartGrid1.RefreshRow(_selected);
            }
        }

        private void Map_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_selected != null && !_selected.IsDeleted)
            {
                PointLatLng position = Map.FromLocalToLatLng(e.X, e.Y);
                _selected.Latitude = position.Lat;
                _selected.Longitude = position.Lng;
                smartGrid1.RefreshRow(_selected);
                RefreshMarkers();
            }
        }

        /// <summary>
        /// Toggles the deletion of the selected name, warning first when Automark™ rules use it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!_selected.IsDeleted && !_selected.IsNew)
            {
                int rules = AutoMark.GetAutomarksContainingGeoName(_selected.GeoNameId).Length;
                if (rules > 0 && WinUtil.ShowWarningQuestionMessage(this, string.Format("'{0}' is used by {1} Automark™ rule(s), which will no longer apply.  Delete it anyway?", _selected.Description, rules), "Confirm Delete...") != DialogResult.Yes)
                {
                    return;
                }
            }
            _selected.IsDeleted = !_selected.IsDeleted;
            smartGrid1.RefreshRow(_selected);
            ShowGeoName(_selected);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (_geoNames.Any(item => !item.IsDeleted && (item.Description ?? "").Trim().Length == 0))
                {
                    WinUtil.ShowErrorMessage(this, "Every personal location name needs a description.", "Personal Location Name Validation Error...");
                    return;
                }

                GeoName[] inserts = _geoNames.Where(item => item.IsNew && !item.IsDeleted).ToArray();
                GeoName[] updates = _geoNames.Where(item => !item.IsNew && !item.IsDeleted && item.IsDirty).ToArray();
                GeoName[] deletes = _geoNames.Where(item => !item.IsNew && item.IsDeleted).ToArray();
                foreach (GeoName geoName in inserts)
                    geoName.Save();
                foreach (GeoName geoName in updates)
                    geoName.Update();
                foreach (GeoName geoName in deletes)
                    geoName.Delete();

                Inserts = inserts;
                Updates = updates;
                Deletes = deletes.Select(item => item.GeoNameId).ToArray();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving Personal Location Names...");
            }
        }
    }
}
