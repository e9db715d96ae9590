/*
 * Holds a reminder's settings and stores them in the Reminders table through DataHandler, one SQL
 * statement per method. Save picks Insert while ReminderId is 0 and Update otherwise. Insert reads
 * the new id back from last_insert_rowid(), so a second Save on the same object updates the row it
 * just created. Delete only sets IsDeleted = 1. Columns are listed by hand in both SQL strings and
 * both parameter dictionaries, so a new property must be added in all four places before it is
 * stored.
 */
using System;
using System.Collections.Generic;



namespace DraveTor.BusinessObjects.Base
{
    [Serializable()]
    public abstract class RemindersAbstract
    {
        #region Fields
        /// <summary>
        /// 0 marks a reminder not yet inserted; Insert replaces it with the id SQLite assigns.
        /// </summary>
        public int ReminderId { get; set; }
        /// <summary>
        /// UserId and DeviceId are written by Insert only; Update never changes who owns the
        /// reminder.
        /// </summary>
        public int UserId { get; set; }
        public int DeviceId { get; set; }
        public int TypeId { get; set; }
        public string Description { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int IntervalType { get; set; }
        public long IntervalValue { get; set; }
        public string BasedOn { get; set; }
        public long ServiceInterval { get; set; }
        public long MileageReminder { get; set; }
        public long ReminderRepeatCount { get; set; }
        public string ReminderRepeatInterval { get; set; }
        public long FinalCount { get; set; }
        public string FinalInterval { get; set; }
        /// <summary>
        /// Written by both Insert and Update. An Update while this is true keeps a deleted reminder
        /// deleted, and setting it false before Update restores the reminder.
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// DateCaptured and DateUpdated are copied from the object on every Update, and nothing
        /// here stamps the current time. The caller sets DateUpdated and keeps DateCaptured at its
        /// loaded value, or the stored value is overwritten.
        /// </summary>
        public DateTime DateCaptured { get; set; }
        public DateTime DateUpdated { get; set; }
        public long MileageNextDueAt { get; set; }
        public bool DueDateCalculated { get; set; }
        public bool FirstDateReminderFired { get; set; }
        public long ServiceTimeInterval { get; set; }
        /// <summary>
        /// The only property replaced when null: both statements send "" for it. Other string
        /// properties, such as BasedOn or RecurInterval, are passed exactly as they stand.
        /// </summary>
        public string ServiceTimeIntervalDateUnit { get; set; }
        public bool DueMileageCalculated { get; set; }
        public bool LicenceRenewalCalculated { get; set; }
        public string RecurInterval { get; set; }
        public int RecurIntervalTime { get; set; }
        public bool MustRecurTime { get; set; }
        public bool MustRecurMileage { get; set; }
        public int RecurIntervalMileage { get; set; }

        
        #endregion



        /// <summary>
        /// Only an id of exactly 0 counts as new; a negative ReminderId is treated as existing, so
        /// Save sends it to Update.
        /// </summary>
        public bool IsNew
        {
            get { return ReminderId == 0; }
        }

        public bool Save()
        {
            if (this.IsNew)
            {
                return Insert();
            }

            return Update();
        }

        /// <summary>
        /// Rewrites every column except ReminderId, UserId and DeviceId in one statement, whether
        /// or not the property changed. The object should therefore hold a full copy of the row
        /// before Update is called. The result is passed straight back; unlike Delete, nothing on
        /// the object changes.
        /// </summary>
        public bool Update()
        {

            bool sucess = DataHandler.CallSqlText("UPDATE Reminders" +
                                                                    " SET TypeId = @ReminderTypeId" +
                                                                        ", [Description] = @Description" +
                                                                        ", StartDate = @StartDate" +
                                                                        ", EndDate = @EndDate" +
                                                                        ", IntervalType = @IntervalType" +
                                                                        ", Intervalvalue = @Intervalvalue" +
                                                                        ",  BasedOn = @BasedOn" +
                                                                        ", ServiceInterval = @ServiceInterval" +
                                                                        ", MileageReminder = @MileageReminder" +
                                                                        ", ReminderRepeatCount = @ReminderRepeatCount" +
                                                                        ", ReminderRepeatInterval = @ReminderRepeatInterval" +
                                                                        ", FinalCount = @FinalCount" +
                                                                        ", FinalInterval  = @FinalInterval" +
                                                                        ", IsDeleted = @IsDeleted" +
                                                                        ", DateCaptured = @DateCaptured" +
                                                                        ", DateUpdated = @DateUpdated" +
                                                                        ", MileageNextDueAt = @MileageNextDueAt" +
                                                                        ", DueDateCalculated = @DueDateCalculated" +
                                                                        ", FirstDateReminderFired = @FirstDateReminderFired" +
                                                                        ", ServiceTimeInterval = @ServiceTimeInterval" +
                                                                        ", ServiceTimeIntervalDateUnit = @ServiceTimeIntervalDateUnit" +
                                                                        ", DueMileageCalculated = @DueMileageCalculated" +
                                                                        ", LicenceRenewalCalculated = @LicenceRenewalCalculated" +
                                                                        ", RecurInterval = @RecurInterval" +
                                                                        ", RecurIntervalTime = @RecurIntervalTime" +
                                                                        ", MustRecurTime = @MustRecurTime" +
                                                                        ", MustRecurMileage = @MustRecurMileage" +
                                                                        ", RecurIntervalMileage = @RecurIntervalMileage" +
                                                                " WHERE ReminderId = @ReminderId",
                                                    new Dictionary<string, object>
							{
								{ "@ReminderTypeId", this.TypeId },
								{ "@Description", this.Description },
								{ "@StartDate", this.StartDate },
								{ "@EndDate", this.EndDate },
								{ "@IntervalType", this.IntervalType },
								{ "@IntervalValue", this.IntervalValue },
								{ "@BasedOn", this.BasedOn },
								{ "@ServiceInterval", this.ServiceInterval },
								{ "@MileageReminder", this.MileageReminder },
								{ "@ReminderRepeatCount", this.ReminderRepeatCount },
								{ "@ReminderRepeatInterval", this.ReminderRepeatInterval },
								{ "@FinalCount", this.FinalCount },
								{ "@FinalInterval", this.FinalInterval },
								{ "@IsDeleted", this.IsDeleted },
								{ "@DateCaptured", this.DateCaptured },
								{ "@DateUpdated", this.DateUpdated },
								{ "@MileageNextDueAt", this.MileageNextDueAt },
								{ "@DueDateCalculated", this.DueDateCalculated },
								{ "@FirstDateReminderFired", this.FirstDateReminderFired },
								{ "@ServiceTimeInterval", this.ServiceTimeInterval },
								{ "@ServiceTimeIntervalDateUnit", this.ServiceTimeIntervalDateUnit ?? "" },
								{ "@DueMileageCalculated", this.DueMileageCalculated },
								{ "@LicenceRenewalCalculated", this.LicenceRenewalCalculated },
								{ "@RecurInterval", this.RecurInterval },
								{ "@RecurIntervalTime", this.RecurIntervalTime },
								{ "@MustRecurTime", this.MustRecurTime },
								{ "@MustRecurMileage", this.MustRecurMileage },
								{ "@RecurIntervalMileage", this.RecurIntervalMileage },
								{ "@ReminderId", this.ReminderId }
							});

            return sucess;
        }

        public bool Insert()
        {
            // Sends every property except ReminderId exactly as the object holds it, including
            // IsDeleted and flags such as DueDateCalculated. The trailing SELECT in the same
            // command returns the id of the row just inserted.
            object val = DataHandler.CallSqlScalar("INSERT INTO Reminders " +
                                                            "(UserId, DeviceId, TypeId, [Description], StartDate, EndDate, IntervalType, IntervalValue, BasedOn, ServiceInterval, MileageReminder, ReminderRepeatCount, ReminderRepeatInterval, FinalCount, FinalInterval, IsDeleted, DateCaptured, DateUpdated, MileageNextDueAt, DueDateCalculated, FirstDateReminderFired, ServiceTimeInterval, ServiceTimeIntervalDateUnit, DueMileageCalculated, LicenceRenewalCalculated, RecurInterval, RecurIntervalTime, MustRecurTime, MustRecurMileage, RecurIntervalMileage) VALUES " +
                                                            "(@UserId, @DeviceId, @ReminderTypeId, @Description, @StartDate, @EndDate, @IntervalType, @IntervalValue, @BasedOn, @ServiceInterval, @MileageReminder, @ReminderRepeatCount, @ReminderRepeatInterval, @FinalCount, @FinalInterval, @IsDeleted, @DateCaptured, @DateUpdated, @MileageNextDueAt, @DueDateCalculated, @FirstDateReminderFired, @ServiceTimeInterval, @ServiceTimeIntervalDateUnit, @DueMileageCalculated, @LicenceRenewalCalculated, @RecurInterval, @RecurIntervalTime, @MustRecurTime, @MustRecurMileage, @RecurIntervalMileage); SELECT last_insert_rowid()",
                                                    new Dictionary<string, object>
							{
								{ "@UserId", this.UserId },
								{ "@DeviceId", this.DeviceId },
								{ "@ReminderTypeId", this.TypeId },
								{ "@Description", this.Description },
								{ "@StartDate", this.StartDate },
								{ "@EndDate", this.EndDate },
								{ "@IntervalType", this.IntervalType },
								{ "@IntervalValue", this.IntervalValue },
								{ "@BasedOn", this.BasedOn },
								{ "@ServiceInterval", this.ServiceInterval },
								{ "@MileageReminder", this.MileageReminder },
								{ "@ReminderRepeatCount", this.ReminderRepeatCount },
								{ "@ReminderRepeatInterval", this.ReminderRepeatInterval },
								{ "@FinalCount", this.FinalCount },
								{ "@FinalInterval", this.FinalInterval },
								{ "@IsDeleted", this.IsDeleted },
								{ "@DateCaptured", this.DateCaptured },
								{ "@DateUpdated", this.DateUpdated },
								{ "@MileageNextDueAt", this.MileageNextDueAt },
								{ "@DueDateCalculated", this.DueDateCalculated },
								{ "@FirstDateReminderFired", this.FirstDateReminderFired },
                                { "@ServiceTimeInterval", this.ServiceTimeInterval },
                                { "@ServiceTimeIntervalDateUnit", this.ServiceTimeIntervalDateUnit ?? "" },
                                { "@DueMileageCalculated", this.DueMileageCalculated },
								{ "@LicenceRenewalCalculated", this.LicenceRenewalCalculated },
								{ "@RecurInterval", this.RecurInterval },
								{ "@RecurIntervalTime", this.RecurIntervalTime },
								{ "@MustRecurTime", this.MustRecurTime },
								{ "@MustRecurMileage", this.MustRecurMileage },
								{ "@RecurIntervalMileage", this.RecurIntervalMileage }
							});

            
            if (val != null)
            {
                // last_insert_rowid() is a 64-bit integer, so the boxed value is unboxed to long
                // before the narrowing cast; a direct (int) unbox of the object would throw.
                ReminderId = (int)(long)val;

                return true;
            }

            // A null scalar means no id came back; ReminderId stays 0 and the object still counts
            // as new.
            return false;
        }

        public bool Delete()
        {
            // Soft delete: the row remains with IsDeleted = 1. The local flag follows only when
            // the call reports success; otherwise it stays as it was.
            bool updateSuccess = DataHandler.CallSqlText("UPDATE Reminders SET IsDeleted = 1 WHERE ReminderId = @ReminderId",
                                                            new Dictionary<string, object>
							{
								{ "@ReminderId", this.ReminderId }
							});


            if (updateSuccess)
                this.IsDeleted = true;
            return updateSuccess;
        }
    }
}
