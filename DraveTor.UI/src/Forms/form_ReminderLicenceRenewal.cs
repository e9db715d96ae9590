using DraveTor.BusinessObjects;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// form_ReminderCustom on the current vehicle's one licence renewal reminder, time-based
    /// unless the user chooses otherwise; a vehicle without one gets a new one.
    /// </summary>
    public partial class form_ReminderLicenceRenewal : form_ReminderCustom
    {
        public form_ReminderLicenceRenewal()
            : base(form_ReminderServiceInterval.GetReminder(EnumReminderType.License_Renewal, "Time Only", "Vehicle licence renewal"))
        {
            InitializeComponent();
        }
    }
}
