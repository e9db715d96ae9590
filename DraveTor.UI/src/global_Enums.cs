/*
 * Declares UI enums for device notifications, time-zone selectors, roles, contact types, reminder
 * actions, report export and grouping, custom messages and cloud commands.
 */
using System;
using System.Windows.Forms;
using DraveTor.Utilities;
using System.Management;
using DraveTor.BusinessObjects;
using DraveTor.Device;

namespace DraveTor.UI
{
    internal enum DBT
    {
        /// <summary>
        /// 32768 and 32772 are 0x8000 and 0x8004, the Windows device-arrival and remove-complete
        /// codes.
        /// </summary>
        DEVICEARRIVAL = 32768,
        DEVICEREMOVAL = 32772,
        OTHER = 7
    }

    public enum EnumTimeZoneSelectorType
    {
        Unknown,
        FilterGrid,
        DynamicDropdown,
        MapProvider
    }

    public enum EnumRole
    {
        Unknown,
        Administrator,
        Support
    }

    public enum EnumContactType
    {
        Unknown,
        TechnicalSupport,
        Suggestion
    }

    public enum EnumReminderAction
    {
        Dismiss,
        Postpone,
        Completed
    }

    public enum EnumReportExportTypes
    {
        Unknown,
        /// <summary>
        /// None aliases Unknown, so both are 0 and compare equal.
        /// </summary>
        None = Unknown,
        Pdf,
        Csv,
        Xls,
        Kml
    }

    public enum EnumReportTripGrouping
    {
        UnknownOrAll,
        Business,
        Private,
        Other
    }

    public enum EnumCustomMessageType
    {
        Unknown,
        Reminder = 2
    }

    /// <summary>
    /// Idle is 0, so HasFlag(Idle) is true for any value, and the bits combine: Backup | Dashboard
    /// is 17.
    /// </summary>
    [Flags]
    public enum EnumCloudCommand
    {
        Idle = 0,
        Backup = 1,
        BackingUp = 2,
        Restore = 4,
        Restoring = 8,
        Dashboard = 16,
        Cancel = 1024,
        Cancelling = 2048,
    }
}
