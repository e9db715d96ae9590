/*
 * Reminder kinds numbered 1 to 3, with zero as Unknown.
 */
namespace DraveTor.BusinessObjects
{
    public enum EnumReminderType
    {
        Unknown = 0,
        Service_Interval = 1,
        License_Renewal = 2,
        Custom = 3
    }
}
