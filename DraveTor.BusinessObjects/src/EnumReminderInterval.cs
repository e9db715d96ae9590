/*
 * Time units from Minute (1) through Year (5); zero is Unknown.
 */
namespace DraveTor.BusinessObjects
{
    public enum EnumReminderInterval
    {
        Unknown = 0,
        Minute = 1,
        Hour = 2,
        Day = 3,
        Month = 4,
        Year = 5
    }
}
