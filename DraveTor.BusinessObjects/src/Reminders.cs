/*
 * Models a device reminder that falls due by date, by odometer distance, or both, and turns its
 * state into user-facing text. Stored text and id fields (BasedOn, TypeId, FinalInterval,
 * RecurInterval) are parsed into enums by the Convert methods and cached in the Reminder*
 * properties. IsDateDue and IsMileageDue decide whether a reminder is inside its warning window;
 * GetDueReminders filters on them and GetReminderText words the result. After a reminder fires,
 * AdvanceNextDue moves the due date and due mileage forward by the recurring step until neither is
 * due, stamps DateUpdated and calls Update.
 */
using DraveTor.Geometrics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using DraveTor.BusinessObjects.Base;

namespace DraveTor.BusinessObjects
{
    [Serializable]
    public class Reminders : RemindersAbstract
    {
        #region Properties
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string ReminderText
        {
            get
            {
                string Value = null;
                switch (ReminderType)
                {
                    case EnumReminderType.Service_Interval:
                        Value = "Service Reminder";
                        break;
                    case EnumReminderType.License_Renewal:
                        Value = "Licence Renewal";
                        break;
                    case EnumReminderType.Custom:
                        Value = "Custom Reminder";
                        break;
                    case EnumReminderType.Unknown:
                    default:
                        // Unknown and any unmapped value both show this text.
                        Value = "No Reminder Set";
                        break;
                }
                return Value;
            }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public long ReminderServiceInterval
        {
            get
            {
                long Value = 0;
                // AdvanceNextDue uses this value as the mileage step for service reminders.
                if (ReminderType == EnumReminderType.Service_Interval || ReminderType == EnumReminderType.Custom)
                    Value = ServiceInterval;
                return Value;
            }
        }
        
        EnumReminderBase _reminderBase = EnumReminderBase.Unknown;
        public EnumReminderBase ReminderBase
        {
            get
            {
                // Unknown doubles as the not-yet-parsed marker, so text that parses to Unknown is
                // parsed again on every read. The three cached enum properties below use the same
                // pattern.
                if (_reminderBase == EnumReminderBase.Unknown)
                    _reminderBase = ConvertToBaseEnum(BasedOn);
                return _reminderBase;
            }
        }

        EnumReminderType _reminderType = EnumReminderType.Unknown;
        public EnumReminderType ReminderType
        {
            get
            {
                // TypeId is cast to int before mapping, and only 1, 2 and 3 map to known types.
                if (_reminderType == EnumReminderType.Unknown)
                    _reminderType = ConvertToTypeEnum((int)TypeId);
                return _reminderType;
            }
        }

        EnumReminderInterval _reminderFinalInterval = EnumReminderInterval.Unknown;
        public EnumReminderInterval ReminderFinalInterval
        {
            get
            {
                if (_reminderFinalInterval == EnumReminderInterval.Unknown)
                    _reminderFinalInterval = ConvertToIntervalEnum(FinalInterval);
                return _reminderFinalInterval;
            }
        }

        EnumReminderInterval _reminderRecurDateInterval = EnumReminderInterval.Unknown;
        public EnumReminderInterval ReminderRecurDateInterval
        {
            get
            {
                if (_reminderRecurDateInterval == EnumReminderInterval.Unknown)
                    _reminderRecurDateInterval = ConvertToIntervalEnum(RecurInterval);
                return _reminderRecurDateInterval;
            }
        }

        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public bool IsFirstReminder
        {
            get
            {
                try
                {
                    // DateUpdated stays at MIN_DATE until AdvanceNextDue first stamps it, so this
                    // is true only before the first advance; any exception also counts as first.
                    if (DateUpdated == Constants.MIN_DATE)
                        return true;
                    else
                        return false;
                }
                catch
                {
                    return true;
                }
            }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string ReminderDescription
        {
            get
            {
                string Value = String.Empty;
                {
                    // Only custom reminders carry a user description; other types give an empty
                    // string, which GetReminderText then skips.
                    if (ReminderType == EnumReminderType.Custom)
                        Value = Description;
                }
                return Value;
            }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public DateTime? DueDate
        {
            get
            {
                // Only the date part is compared with MIN_DATE, but a set date is returned with
                // its time of day.
                if (EndDate.Date != Constants.MIN_DATE)
                    return EndDate;
                else
                    return null;
            }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string DueMileage
        {
            get
            {
                string Value = null;
                // MileageNextDueAt is stored in kilometres and is converted to the display
                // distance unit before being rounded to a whole number.
                if (ReminderBase.HasFlag(EnumReminderBase.Mileage))
                    Value = Math.Round(Geometry.KilometersToDistance(MileageNextDueAt)).ToString();
                return Value;
            }
        }
        #endregion
        #region Enum Conversions
        public static EnumReminderInterval ConvertToIntervalEnum(string IntervalText)
        {
            EnumReminderInterval Value = EnumReminderInterval.Unknown;
            // Null or blank text gives Unknown.
            var Text = (IntervalText ?? "").Trim();
            if (Text.Length > 0)
            {
                // Matching is by case-insensitive substring in this order, and the first unit word
                // found wins: "3 Months" gives Month, "Minutes" gives Minute, and text with no
                // unit word stays Unknown.
                if (Text.IndexOf("minute", StringComparison.InvariantCultureIgnoreCase) > -1)
                    Value = EnumReminderInterval.Minute;
                else if (Text.IndexOf("hour", StringComparison.InvariantCultureIgnoreCase) > -1)
                    Value = EnumReminderInterval.Hour;
                else if (Text.IndexOf("day", StringComparison.InvariantCultureIgnoreCase) > -1)
                    Value = EnumReminderInterval.Day;
                else if (Text.IndexOf("month", StringComparison.InvariantCultureIgnoreCase) > -1)
                    Value = EnumReminderInterval.Month;
                else if (Text.IndexOf("year", StringComparison.InvariantCultureIgnoreCase) > -1)
                    Value = EnumReminderInterval.Year;
            }
            return Value;
        }
        public static EnumReminderType ConvertToTypeEnum(int TypeId)
        {
            EnumReminderType Value = EnumReminderType.Unknown;
            // Any id other than 1, 2 or 3 stays Unknown.
            switch (TypeId)
            {
                case 1:
                    Value = EnumReminderType.Service_Interval;
                    break;
                case 2:
                    Value = EnumReminderType.License_Renewal;
                    break;
                case 3:
                    Value = EnumReminderType.Custom;
                    break;
            }
            return Value;
        }

        public static EnumReminderBase ConvertToBaseEnum(string BasedOnText)
        {
            EnumReminderBase Value = EnumReminderBase.Unknown;
            var Text = (BasedOnText ?? "").Trim();
            if (Text.Length > 0)
            {
                // The two tests are independent and OR their flags together, so "Date or Mileage"
                // sets both Time and Mileage, while "Distance" alone sets only Mileage.
                if (Text.IndexOf("TIME", StringComparison.InvariantCultureIgnoreCase) > -1 || Text.IndexOf("DATE", StringComparison.InvariantCultureIgnoreCase) > -1)
                    Value |= EnumReminderBase.Time;
                if (Text.IndexOf("MILE", StringComparison.InvariantCultureIgnoreCase) > -1 || Text.IndexOf("DISTANCE", StringComparison.InvariantCultureIgnoreCase) > -1)
                    Value |= EnumReminderBase.Mileage;
            }
            return Value;
        }
        #endregion

        #region Methods
        public static List<Reminders> GetReminders(int DeviceId)
        {
            // Soft-deleted reminders are excluded.
            return DataHandler.LoadCollectionFromSql<List<Reminders>, Reminders>("SELECT * FROM Reminders WHERE DeviceId = @DeviceId AND IsDeleted <> 1",
                new Dictionary<string, object>() { { "@DeviceId", DeviceId } });
        }

        public static Reminders GetReminderByID(int ReminderId)
        {
            return DataHandler.LoadFromSql< Reminders>("SELECT * FROM Reminders WHERE ReminderID = @ReminderId AND IsDeleted <> 1",
                new Dictionary<string, object>() { { "@ReminderId", ReminderId } });
        }


        public static List<Reminders> GetDueReminders(int DeviceId, double CurrentOdometerReading, DateTime CurrentDateTime)
        {
            // All live reminders for the device are loaded, and the due test runs in memory. The
            // odometer reading is compared in the same kilometre units as MileageNextDueAt.
            return DataHandler.LoadCollectionFromSql<List<Reminders>, Reminders>("SELECT * FROM Reminders WHERE DeviceId = @DeviceId AND IsDeleted <> 1",
                new Dictionary<string, object>() { { "@DeviceId", DeviceId } }).Where(item => item.IsReminderDue(CurrentOdometerReading, CurrentDateTime)).ToList();
        }

        public string GetReminderText(double CurrentOdometerReader, DateTime CurrentDateTime, string RegistrationNumber)
        {
            var Value = new StringBuilder();
            // The mileage clause is written first, and every distance is converted from kilometres
            // to the display unit before subtracting.
            if (ReminderBase.HasFlag(EnumReminderBase.Mileage))
            {
                double CurrentDistance = Geometry.KilometersToDistance(CurrentOdometerReader);
                if (IsMileageDue(CurrentOdometerReader))
                {
                    double ServiceInterval = Geometry.KilometersToDistance(this.ServiceInterval);
                    double DueAt = Geometry.KilometersToDistance(MileageNextDueAt);
                    double Reminder = Geometry.KilometersToDistance(MileageReminder);
                    // Difference is rounded to two places and then cast to int, which truncates
                    // toward zero: due at 10000 with a current reading of 10250.7 gives -250.7,
                    // shown as "was due 250 ... ago".
                    double Difference = Math.Round(DueAt - CurrentDistance, 2);
                    if (ReminderType == EnumReminderType.Service_Interval)
                        Value.Append("Service Reminder " + RegistrationNumber + ": Service ");
                    else
                        Value.Append("Custom Reminder " + RegistrationNumber + ": this ");
                    if (Difference < 0)
                        Value.Append("was due " + ((int)Math.Abs(Difference)) + " " + Geometry.DistanceSymbol + " ago");
                    else
                        Value.Append("is due in " + ((int)Math.Abs(Difference)) + " " + Geometry.DistanceSymbol);
                }
            }
            if (ReminderBase.HasFlag(EnumReminderBase.Time))
            {
                if (IsDateDue(CurrentDateTime))
                {
                    if (ReminderType == EnumReminderType.Service_Interval)
                    {
                        // When a mileage clause was already written, the time clause is joined
                        // with ", furthermore" instead of a new prefix.
                        if (Value.Length == 0)
                            Value.Append("Service Reminder " + RegistrationNumber + ": Service ");
                        else
                            Value.Append(", furthermore the service ");
                    }
                    else if (ReminderType == EnumReminderType.Custom)
                    {
                        if (Value.Length == 0)
                            Value.Append("Custom Reminder " + RegistrationNumber + ": this ");
                        else
                            Value.Append(", furthermore this ");
                    }
                    else
                    {
                        // This branch is reached only for licence renewals, because IsDateDue is
                        // false for Unknown types.
                        if (Value.Length == 0)
                            Value.Append("Licence Reminder " + RegistrationNumber + ": Licence ");
                        else
                            Value.Append(", furthermore the licence ");
                    }
                    // This counts whole days between the local due date and CurrentDateTime,
                    // truncated toward zero: -0.5 gives 0 (today), -1.5 gives -1 (yesterday), -2.3
                    // gives -2 (2 days ago) and 1.9 gives 1 (tomorrow).
                    int Difference = (int)((EndDate.ToLocalTime() - CurrentDateTime).TotalDays);
                    if (Difference < -1)
                        Value.Append("was due " + Math.Abs(Difference) + " days ago");
                    else if (Difference < 0)
                        Value.Append("was due yesterday");
                    else if (Difference == 0)
                        Value.Append("is due today");
                    else if (Difference > 1)
                        Value.Append("is due in " + Math.Abs(Difference) + " days");
                    else if (Difference > 0)
                        Value.Append("is due tomorrow");
                }
            }
            // The description and final full stop are added after both the mileage and Time
            // branches.
            if ((ReminderDescription ?? "").Trim().Length > 0)
                Value.Append("." + Environment.NewLine + Environment.NewLine + (ReminderDescription ?? "").Trim());
            // If neither branch nor the description wrote anything, an empty string is returned.
            if (Value.Length > 0)
                Value.Append(".");
            return Value.ToString();
        }

        public string GetReminderTitle()
        {
            // Unknown types keep the plain "Reminder" title.
            string TitleText = "Reminder";
            if (ReminderType == EnumReminderType.Service_Interval)
                TitleText = "Reminder - Service Due";
            else if (ReminderType == EnumReminderType.License_Renewal)
                TitleText = "Reminder - Licence Renewal";
            else if (ReminderType == EnumReminderType.Custom)
                TitleText = "Custom Reminder";
            return TitleText;
        }


        public bool IsDateDue(DateTime CurrentDateTime)
        {
            bool Value = false;
            // The warning date is EndDate minus FinalCount units of FinalInterval, and the
            // reminder is due once CurrentDateTime reaches it. For example, EndDate 1 June with
            // FinalCount 2 and interval Month is due from 1 April.
            if (ReminderBase.HasFlag(EnumReminderBase.Time))
            {
                DateTime? Reminder = null;
                switch (ReminderType)
                {
                    case EnumReminderType.Unknown:
                        break;
                    case EnumReminderType.Service_Interval:
                    case EnumReminderType.Custom:
                        switch (ReminderFinalInterval)
                        {
                            case EnumReminderInterval.Day:
                                Reminder = EndDate.AddDays(-FinalCount);
                                break;
                            case EnumReminderInterval.Month:
                                Reminder = EndDate.AddMonths(-Convert.ToInt32(FinalCount));
                                break;
                            case EnumReminderInterval.Year:
                                Reminder = EndDate.AddYears(-Convert.ToInt32(FinalCount));
                                break;
                            // Minute, Hour or Unknown final intervals leave Reminder null, so the
                            // reminder is never date-due.
                            default:
                                break;
                        }
                        break;
                    case EnumReminderType.License_Renewal:
                        // Licence renewals always count FinalCount in days and ignore
                        // FinalInterval.
                        Reminder = EndDate.AddDays(-FinalCount);
                        break;
                }
                if (Reminder.HasValue && Reminder <= CurrentDateTime)
                    Value = true;
            }
            return Value;
        }

        public bool IsMileageDue(double CurrentOdometerReading)
        {
            bool Value = false;
            if (ReminderBase.HasFlag(EnumReminderBase.Mileage))
            {
                switch (ReminderType)
                {
                    case EnumReminderType.Unknown:
                        break;
                    case EnumReminderType.Service_Interval:
                    case EnumReminderType.Custom:
                        // The reminder is due once the reading enters the warning band:
                        // MileageNextDueAt 10000 and MileageReminder 500 make it due from 9500 on.
                        // The reading and both stored values are in kilometres.
                        if (CurrentOdometerReading >= MileageNextDueAt - MileageReminder)
                            Value = true;
                        break;
                    // Licence renewals are never mileage-due.
                    case EnumReminderType.License_Renewal:
                        break;
                }
            }
            return Value;
        }

        public bool IsReminderDue(double CurrentOdometerReading, DateTime CurrentDateTime)
        {
            return IsMileageDue(CurrentOdometerReading) || IsDateDue(CurrentDateTime);
        }

        public void AdvanceNextDue(double CurrentOdometerReading, DateTime CurrentDateTime)
        {
            // Licence renewals move exactly one year ahead regardless of the current date and skip
            // both loops below. A custom reminder that recurs neither by time nor by mileage is
            // deleted instead, and it still reaches the stamp and the Update() call at the end.
            if (ReminderType == EnumReminderType.License_Renewal)
            {
                EndDate = EndDate.AddYears(1);
                LicenceRenewalCalculated = true;
            }
            else if (ReminderType == EnumReminderType.Custom && MustRecurTime == false && MustRecurMileage == false)
                Delete();
            // Service reminders always take this time branch, but custom reminders take it only
            // when MustRecurTime is set; both also need the Time flag.
            if (ReminderType == EnumReminderType.Service_Interval || (ReminderType == EnumReminderType.Custom & MustRecurTime == true))
            {
                if (ReminderBase.HasFlag(EnumReminderBase.Time))
                {
                    EnumReminderInterval eInterval = EnumReminderInterval.Unknown;
                    long Value = 0;
                    // Custom reminders step by RecurIntervalTime in RecurInterval units, and
                    // service reminders step by ServiceTimeInterval in ServiceTimeIntervalDateUnit
                    // units.
                    if (ReminderType == EnumReminderType.Custom)
                    {
                        eInterval = ConvertToIntervalEnum(RecurInterval);
                        Value = RecurIntervalTime;
                    }
                    else
                    {
                        eInterval = ConvertToIntervalEnum(ServiceTimeIntervalDateUnit);
                        Value = ServiceTimeInterval;
                    }
                    switch (eInterval)
                    {
                        // Minute and hour steps throw before any field is changed.
                        case EnumReminderInterval.Minute:
                            throw new Exception("Minute intervals are not yet supported.");
                        case EnumReminderInterval.Hour:
                            throw new Exception("Hour intervals are not yet supported.");
                        case EnumReminderInterval.Day:
                            // The loop runs only for a positive step, which moves EndDate forward
                            // until the date is no longer due.
                            while (Value > 0 && IsDateDue(CurrentDateTime))
                            {
                                EndDate = EndDate.AddDays(Value);
                            }
                            break;
                        case EnumReminderInterval.Month:
                            // Each pass re-tests IsDateDue, whose warning window uses FinalCount
                            // and FinalInterval, not the step. For example, EndDate 1 Jan, a
                            // 6-month step, a 1-month warning and now 15 Jan give EndDate 1 Jul
                            // after one pass.
                            while (Value > 0 && IsDateDue(CurrentDateTime))
                            {
                                EndDate = EndDate.AddMonths(Convert.ToInt32(Value));
                            }
                            break;
                        case EnumReminderInterval.Year:
                            while (Value > 0 && IsDateDue(CurrentDateTime))
                            {
                                EndDate = EndDate.AddYears(Convert.ToInt32(Value));
                            }
                            break;
                    }
                    // This flag is set even when the interval is Unknown or the step is not
                    // positive and EndDate did not move.
                    DueDateCalculated = true;
                }
            }
            // Service reminders always enter this branch, but without the Mileage flag
            // IsMileageDue stays false, so only DueMileageCalculated changes. Custom reminders
            // need both MustRecurMileage and the Mileage flag.
            if (ReminderType == EnumReminderType.Service_Interval || (ReminderType == EnumReminderType.Custom & MustRecurMileage == true && ReminderBase.HasFlag(EnumReminderBase.Mileage)))
            {
                long Value = 0;
                if (ReminderType == EnumReminderType.Custom)
                {
                    Value = RecurIntervalMileage;
                }
                else
                {
                    // ServiceInterval, read through ReminderServiceInterval, is the step for
                    // service reminders.
                    Value = ReminderServiceInterval;
                }
                // The loop runs only for a positive step; for example, due 10000, warning 500,
                // odometer 12000 and step 5000 gives 15000 after one pass.
                while (Value > 0 && IsMileageDue(CurrentOdometerReading))
                {
                    MileageNextDueAt = MileageNextDueAt + Value;
                }
                DueMileageCalculated = true;
            }
            // Stamping DateUpdated makes IsFirstReminder false from now on, and Update() comes
            // last so it sees every field set above.
            DateUpdated = System.DateTime.Now;
            Update();
        }
        #endregion
    }
}
