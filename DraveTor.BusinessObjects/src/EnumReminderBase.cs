/*
 * Bit flags, so Mileage | Time equals 3, meaning both bases.
 */
using System;

namespace DraveTor.BusinessObjects
{
    [Flags]
    public enum EnumReminderBase
    {
        Unknown = 0,
        Mileage = 1,
        Time = 2
    }
}
