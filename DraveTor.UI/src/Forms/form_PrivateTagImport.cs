using System.Linq;
using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// Copies the personal location names of the vehicle clicked into the current vehicle, with
    /// new private ids; names already there (same place and description) are not copied again.
    /// </summary>
    public partial class form_PrivateTagImport : form_VehicleSelect
    {
        public form_PrivateTagImport()
            : base(true, false)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the current vehicle's copy of the name, saving a new one when it has none.
        /// </summary>
        internal static GeoName ImportGeoName(GeoName Source)
        {
            GeoName geoName = GeoName.FindDuplicate(Program.Device.DeviceId, Source.Longitude, Source.Latitude, Source.Description);
            if (geoName == null)
            {
                geoName = new GeoName(Program.Device.UserId, Program.Device.DeviceId)
                {
                    Description = Source.Description,
                    Type = Source.Type,
                    Latitude = Source.Latitude,
                    Longitude = Source.Longitude,
                    Altitude = Source.Altitude,
                    BlockName = Source.BlockName
                };
                geoName.Save();
            }
            else if (geoName.IsDeleted)
            {
                geoName.IsDeleted = false;
                geoName.Update();
            }
            return geoName;
        }

        /// <summary>
        /// True when Device is another vehicle; otherwise the user is told to pick another one.
        /// </summary>
        internal static bool IsOtherVehicle(Form Owner, Device Device)
        {
            if (Device.DeviceId == Program.Device.DeviceId)
            {
                WinUtil.ShowInformationMessage(Owner, "Please select another vehicle to import from.", "Same Vehicle...");
                return false;
            }
            return true;
        }

        protected override bool AcceptVehicle(Device Device)
        {
            if (!IsOtherVehicle(this, Device) || WinUtil.ShowQuestionMessage(this, string.Format("Import the personal location names of '{0}'?", Device.RegistrationNumber), Text) != DialogResult.Yes)
            {
                return false;
            }

            int existing = GeoName.GetPrivateUserTags(Program.Device.DeviceId).Count;
            GeoName.GetPrivateUserTags(Device.DeviceId).ForEach(item => ImportGeoName(item));
            WinUtil.ShowInformationMessage(this, string.Format("{0} personal location names were imported.", GeoName.GetPrivateUserTags(Program.Device.DeviceId).Count - existing), Text);
            return true;
        }
    }
}
