using System.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    using Device = DraveTor.BusinessObjects.Device;

    /// <summary>
    /// Copies the Automark™ rules of the vehicle clicked, with their business reasons, into the
    /// current vehicle. The personal location names they join are copied too (see
    /// form_PrivateTagImport) and the rules point at those copies; rules already there are skipped.
    /// </summary>
    public partial class form_AutoMarkImport : form_VehicleSelect
    {
        public form_AutoMarkImport()
            : base(true, false)
        {
            InitializeComponent();
        }

        protected override bool AcceptVehicle(Device Device)
        {
            if (!form_PrivateTagImport.IsOtherVehicle(this, Device) || WinUtil.ShowQuestionMessage(this, string.Format("Import the Automark™ rules of '{0}'?", Device.RegistrationNumber), Text) != DialogResult.Yes)
            {
                return false;
            }

            int imported = 0;
            foreach (Rule rule in Rule.GetAllRules(Device.DeviceId))
            {
                GeoName start = GeoName.GetById(rule.StartTagId);
                GeoName end = GeoName.GetById(rule.EndTagId);
                if (start == null || end == null)
                {
                    continue;
                }

                var newRule = new Rule
                {
                    DeviceId = Program.Device.DeviceId,
                    UserId = Program.Device.UserId,
                    StartTagId = form_PrivateTagImport.ImportGeoName(start).GeoNameId,
                    EndTagId = form_PrivateTagImport.ImportGeoName(end).GeoNameId,
                    TripTypeId = rule.TripTypeId,
                    Reverse = rule.Reverse
                };
                if (!Rule.CheckDuplicate(newRule.StartTagId, newRule.EndTagId, newRule.DeviceId) && newRule.Insert())
                {
                    foreach (RuleTags tag in rule.RuleTags)
                    {
                        new RuleTags { RuleId = newRule.RuleId, Description = tag.Description, IsDefault = tag.IsDefault }.Insert();
                    }
                    imported++;
                }
            }

            WinUtil.ShowInformationMessage(this, string.Format("{0} Automark™ rules were imported.", imported), Text);
            return true;
        }
    }
}
