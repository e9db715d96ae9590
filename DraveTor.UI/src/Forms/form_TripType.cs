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
    /// Creates a custom ("other") trip type for the current vehicle, with a description and one of
    /// the TripTypeManager icons, and saves it; its id is returned as TripTypeId.
    /// </summary>
    public partial class form_TripType : XtraForm
    {
        public int TripTypeId { get; private set; }

        public form_TripType()
        {
            InitializeComponent();
            imlIcons.Images.AddRange(TripTypeManager.TripTypeIcons);
            lvwIcons.Items.AddRange(Enumerable.Range(0, imlIcons.Images.Count).Select(index => new ListViewItem("", index)).ToArray());
            lvwIcons.Items[0].Selected = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string description = txtDescription.Text.Trim();
                if (description.Length == 0 || lvwIcons.SelectedIndices.Count == 0)
                {
                    WinUtil.ShowErrorMessage(this, "Please provide a description and select an icon.", "Trip Type Validation Error...");
                    return;
                }
                if (TripType.GetByTripType(description, Program.Device.DeviceId) != null || TripType.GetAll(0).Any(item => description.Equals(item.Description, StringComparison.InvariantCultureIgnoreCase)))
                {
                    WinUtil.ShowErrorMessage(this, string.Format("The trip type '{0}' already exists.", description), "Trip Type Validation Error...");
                    return;
                }

                var tripType = new TripType
                {
                    DeviceId = Program.Device.DeviceId,
                    UserId = Program.Device.UserId,
                    Description = description,
                    IconIndex = lvwIcons.SelectedIndices[0]
                };
                if (tripType.Insert())
                {
                    TripTypeId = tripType.TripTypeId;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving Trip Type...");
            }
        }
    }
}
