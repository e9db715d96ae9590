using System;
using System.Linq;
using System.Windows.Forms;
using DraveTor.BusinessObjects;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// form_ReminderCustom on the current vehicle's one service reminder, mileage-based unless
    /// the user chooses otherwise; a vehicle without one gets a new one.
    /// </summary>
    public partial class form_ReminderServiceInterval : form_ReminderCustom
    {
        public form_ReminderServiceInterval()
            : base(GetReminder(EnumReminderType.Service_Interval, "Mileage only", "Vehicle service"))
        {
            InitializeComponent();
        }

        /// <summary>
        /// The mileage interval the form keeps as the recurring interval is also stored as the
        /// ServiceInterval, by which Reminders moves a completed service reminder on.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult == DialogResult.OK && !e.Cancel && Reminder.ServiceInterval != Reminder.RecurIntervalMileage)
            {
                Reminder.ServiceInterval = Reminder.RecurIntervalMileage;
                Reminder.Save();
            }
        }

        /// <summary>
        /// The current vehicle's reminder of the given type, or a new unsaved one on the given
        /// basis.
        /// </summary>
        internal static Reminders GetReminder(EnumReminderType ReminderType, string BasedOn, string Description)
        {
            return Reminders.GetReminders(Program.Device.DeviceId).FirstOrDefault(item => item.ReminderType == ReminderType) ?? new Reminders
            {
                TypeId = (int)ReminderType,
                DeviceId = Program.Device.DeviceId,
                UserId = Program.Device.UserId,
                DateCaptured = DateTime.Now.ToUniversalTime(),
                BasedOn = BasedOn,
                Description = Description,
                EndDate = DateTime.Now.Date.AddDays(1).ToUniversalTime(),
                FinalInterval = "Days"
            };
        }
    }
}
