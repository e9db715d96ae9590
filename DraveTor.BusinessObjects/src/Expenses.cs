/*
 * Expense business object that adds time-zone-aware display values, lazily loaded attachments and
 * vehicle-cost queries to ExpensesAbstract. The zone, the UTC offset, the local incurred time and
 * the Windows zone name are each worked out once from TimeZoneId and DateIncurred and cached in
 * private fields. OnChronologyChanged clears those caches so they are worked out again. Insert and
 * Update save the base record first, then any attachments already loaded, stamping each with this
 * ExpenseId. Static helpers load expenses by device and type. Two maintenance routines move inline
 * attachments into ExpenseAttachment rows and fill in a missing TimeZoneId from nearby trips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DraveTor.BusinessObjects.Base;
using DraveTor.BusinessObjects.EntityAttributes;
using DraveTor.Geometrics;
using DraveTor.Utilities;
using Newtonsoft.Json;

namespace DraveTor.BusinessObjects
{
  public class Expenses : ExpensesAbstract
  {
    /// <summary>
    /// Values of TypeId. Vehicle costs use 2.
    /// </summary>
    public enum EnumExpenseType
    {
      /// <summary>
      /// Value 1 matches TypeId = 1 in GetVehicleMileageCost and the "Rate" label in TypeText.
      /// </summary>
      Mileage = 1
    }

    /// <summary>
    /// Stays null until Attachments is first read. SaveAttachments does nothing while it is null,
    /// so attachments that were never touched are not written again.
    /// </summary>
    private List<ExpenseAttachment> _attachments;
    /// <summary>
    /// This field and the three below are caches: null until first read, and reset by
    /// OnChronologyChanged.
    /// </summary>
    private Geometrics.TimeZone _dateTimeIncurredTimeZone;
    private int? _dateTimeIncurredTimeZoneOffset;
    private DateTime? _dateTimeIncurredLocal;
    private string _dateTimeIncurredTimeZoneWindowsName;

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string DateTimeIncurredLocalWithUtcOffsetText
    {
      get { return DateTimeIncurredLocalText + " (" + DateIncurredUtcOffsetText + ")"; }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string DateTimeIncurredLocalWithWindowsTimeZoneNameText
    {
      get { return DateTimeIncurredLocalText + " (" + DateTimeIncurredTimeZoneWindowsName + ")"; }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string DateTimeIncurredLocalWithFullyQualifiedTimeZoneText
    {
      get
      {
        return DateTimeIncurredLocalText + " (" + DateTimeIncurredTimeZoneWindowsName + " " +
               DateIncurredUtcOffsetText + ")";
      }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string DateIncurredUtcOffsetText
    {
      get { return Util.ConvertMinutesToTime(DateTimeIncurredTimeZoneOffset); }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public Geometrics.TimeZone DateTimeIncurredTimeZone
    {
      get
      {
        if (_dateTimeIncurredTimeZone == null)
        {
          // If TimeZoneId is null or FindTimeZone returns null, the zone falls back to
          // TimeZone.Default.
          _dateTimeIncurredTimeZone = Geometrics.TimeZone.FindTimeZone(TimeZoneId) ?? Geometrics.TimeZone.Default;
        }
        return _dateTimeIncurredTimeZone;
      }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public int DateTimeIncurredTimeZoneOffset
    {
      get
      {
        if (!_dateTimeIncurredTimeZoneOffset.HasValue)
        {
          // The offset is taken for the DateIncurred instant, so in a zone with daylight saving,
          // expenses on different dates can get different offsets.
          _dateTimeIncurredTimeZoneOffset = DateTimeIncurredTimeZone.GetOffset(DateIncurred);
        }
        return (int) _dateTimeIncurredTimeZoneOffset;
      }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public DateTime DateTimeIncurredLocal
    {
      get
      {
        if (!_dateTimeIncurredLocal.HasValue)
        {
          // The offset is in minutes and is added to DateIncurred. For example, 12:00 with an
          // offset of 120 gives 14:00.
          _dateTimeIncurredLocal = DateIncurred.AddMinutes(DateTimeIncurredTimeZoneOffset);

          // SpecifyKind only relabels the value as Local and does not change its clock time. The
          // ticks still hold the expense zone's wall time, not the server's.
          _dateTimeIncurredLocal = DateTime.SpecifyKind((DateTime) _dateTimeIncurredLocal, DateTimeKind.Local);
        }
        return (DateTime) _dateTimeIncurredLocal;
      }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string DateIncurredLocalText
    {
      // Unlike DateTimeIncurredLocalText, this uses DateIncurredLocal, which is the server's local
      // time, not the expense's zone.
      get { return DateIncurredLocal.ToString("ddd, dd MMM yyyy"); }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string DateTimeIncurredLocalText
    {
      // Formats DateTimeIncurredLocal, the time in the expense's own zone.
      get { return DateTimeIncurredLocal.ToString("ddd, dd MMM yyyy HH:mm"); }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string DateTimeIncurredTimeZoneWindowsName
    {
      get
      {
        if (_dateTimeIncurredTimeZoneWindowsName == null)
        {
          // The Windows zone name is looked up for the DateIncurred instant and cached.
          _dateTimeIncurredTimeZoneWindowsName = DateTimeIncurredTimeZone.GetWindowsTimeZone(DateIncurred);
        }
        return _dateTimeIncurredTimeZoneWindowsName;
      }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public Geometrics.TimeZone DateIncurredTimeZone
    {
      get
      {
        // Uses the same cache field and the same fallback as DateTimeIncurredTimeZone, so both
        // properties return the same object.
        if (_dateTimeIncurredTimeZone == null)
        {
          _dateTimeIncurredTimeZone = Geometrics.TimeZone.FindTimeZone(TimeZoneId) ?? Geometrics.TimeZone.Default;
        }
        return _dateTimeIncurredTimeZone;
      }
    }

    protected override void OnChronologyChanged()
    {
      // Clearing all four caches makes the next read of each derived property recompute from the
      // current TimeZoneId and DateIncurred.
      _dateTimeIncurredTimeZone = null;
      _dateTimeIncurredTimeZoneOffset = null;
      _dateTimeIncurredLocal = null;
      _dateTimeIncurredTimeZoneWindowsName = null;
      base.OnChronologyChanged();
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public List<ExpenseAttachment> Attachments
    {
      get
      {
        // A saved expense loads its attachments from the database on first read. A new expense
        // starts with an empty list, so items added to it are saved by Insert.
        if (_attachments == null && !IsNew)
        {
          _attachments = ExpenseAttachment.GetByExpenseId(ExpenseId);
        }
        else if (_attachments == null)
        {
          _attachments = new List<ExpenseAttachment>();
        }
        return _attachments;
      }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public IEnumerable<ExpenseAttachment> PdfAttachments
    {
      // Equals is called on the literal "pdf", so an attachment with a null extension is just not
      // a PDF instead of causing an exception; the match ignores case.
      get { return Attachments.Where(item => "pdf".Equals(item.AttachmentFileExtension, System.StringComparison.InvariantCultureIgnoreCase)); }
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public IEnumerable<ExpenseAttachment> ImageAttachments
    {
      // Every attachment that is not a PDF counts as an image, whatever its extension.
      get { return Attachments.Except(PdfAttachments); }
    }

    public override bool Insert()
    {
      var result = false;
      // Attachments are saved only after the base insert succeeds, and the result is true only if
      // both steps succeed.
      if (base.Insert())
      {
        result = SaveAttachments();
      }
      return result;
    }

    public override bool Update()
    {
      var result = false;
      if (base.Update())
      {
        result = SaveAttachments();
      }
      return result;
    }

    private bool SaveAttachments()
    {
      var result = true;
      if (_attachments != null)
      {
        foreach (var attachment in _attachments)
        {
          // Each attachment gets this expense's id before it is saved. The loop stops at the first
          // failed Save, so later attachments are left unsaved and false is returned.
          attachment.ExpenseId = ExpenseId;
          if (!attachment.Save())
          {
            result = false;
            break;
          }
        }
      }
      return result;
    }

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public DateTime DateIncurredLocal => DateIncurred.ToLocalTime();

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string ItemTypeText => ItemTypeId == 1 ? "Fuel" : "Other";

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string TypeText => TypeId == 1 ? "Rate" : Description;

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public bool HasAttachment => Attachments.Any();

    [XmlIgnore]
    [JsonIgnore]
    [AutoDataPersistOff]
    public string HasAttachmentText => HasAttachment ? "Yes" : "";

    public static List<Expenses> GetVehicleCosts(int DeviceId, DateTime StartDate, DateTime EndDate)
    {
      // TypeId 2 selects vehicle costs, and IsDeleted <> 1 leaves out soft-deleted rows. BETWEEN
      // includes both ends, and the bounds are passed as text in the form yyyy-MM-dd HH:mm:ss.
      var sql = "SELECT * FROM Expenses WHERE TypeId = 2 AND DeviceId = @DeviceId AND IsDeleted <> 1 AND DateIncurred BETWEEN @StartDate AND @EndDate";
      var args = new Dictionary<string, object> {{"@DeviceId", DeviceId}, {"@StartDate", StartDate.ToString("yyyy-MM-dd HH:mm:ss")}, {"@EndDate", EndDate.ToString("yyyy-MM-dd HH:mm:ss")}};
      return DataHandler.LoadCollectionFromSql<List<Expenses>, Expenses>(sql, args);
    }

    public static List<Expenses> GetVehicleCost(int DeviceId)
    {
      var sql = "SELECT * FROM Expenses WHERE TypeId = 2 AND DeviceId = @DeviceId AND IsDeleted <> 1";
      var args = new Dictionary<string, object> {{"@DeviceId", DeviceId}};
      return DataHandler.LoadCollectionFromSql<List<Expenses>, Expenses>(sql, args);
    }

    public static List<Expenses> GetVehicleMileageCost(int DeviceId)
    {
      var sql = "SELECT * FROM Expenses WHERE TypeId = 1 AND DeviceId = @DeviceId AND IsDeleted <> 1";
      var args = new Dictionary<string, object> {{"@DeviceId", DeviceId}};
      return DataHandler.LoadCollectionFromSql<List<Expenses>, Expenses>(sql, args);
    }

    public static List<Expenses> GetAll(int DeviceId)
    {
      var sql = "SELECT * FROM Expenses WHERE DeviceId = @DeviceId AND IsDeleted <> 1";
      var args = new Dictionary<string, object> {{"@DeviceId", DeviceId}};
      return DataHandler.LoadCollectionFromSql<List<Expenses>, Expenses>(sql, args);
    }

    public static List<Expenses> GetAllWithAttachmentsAdmin()
    {
      // Selects expenses that still hold data in the inline Attachment column.
      var sql = "SELECT * FROM Expenses WHERE Attachment IS NOT NULL AND IsDeleted <> 1";
      return DataHandler.LoadCollectionFromSql<List<Expenses>, Expenses>(sql);
    }

    public static List<Expenses> GetAllWithoutTimeZoneInfo()
    {
      // There is no IsDeleted filter here, so soft-deleted expenses are included too.
      var sql = "SELECT * FROM Expenses WHERE TimeZoneId IS NULL";
      return DataHandler.LoadCollectionFromSql<List<Expenses>, Expenses>(sql);
    }

    public static void MoveAttachmentsToExpenseAttachments()
    {
      GetAllWithAttachmentsAdmin().ForEach(item =>
      {
        // Each inline attachment becomes an ExpenseAttachment with the fixed extension "bmp" and
        // filename "Expense", dated with DateIncurred. If Save fails, the lambda returns early and
        // the inline data is kept, so that expense is picked up again on a later run.
        if (!new ExpenseAttachment {AttachmentFileExtension = "bmp", AttachmentFilename = "Expense", Content = item.Attachment, Date = item.DateIncurred, ExpenseId = item.ExpenseId}.Save()) return;
        // Clearing the column and updating the expense takes it out of GetAllWithAttachmentsAdmin,
        // so running this again does not copy the attachment twice.
        item.Attachment = null;
        item.Update();
      });
    }

    public static void UpdateExpenseTimeZoneGlobalisation()
    {
      var expenses = GetAllWithoutTimeZoneInfo();
      for (int i = 0; i < expenses.Count; i++)
      {
        // Each expense is saved right after its zone is filled in.
        UpdateTimeZoneGlobalisation(expenses[i]).Save();
      }
    }

    public static Expenses UpdateTimeZoneGlobalisation(Expenses Expense)
    {
      // The first non-null value wins: the existing TimeZoneId, then the end zone of the previous
      // trip, then the start zone of the next trip, and finally the IANA id of the default zone.
      Expense.TimeZoneId = Expense.TimeZoneId ?? Trip.GetPreviousTripWithEndTimeZoneInfo(Expense.DeviceId, Expense.DateIncurred)?.EndTimeZoneId
                           ?? Trip.GetNextTripWithStartTimeZoneInfo(Expense.DeviceId, Expense.DateIncurred)?.StartTimeZoneId ?? Geometrics.TimeZone.Default.IanaTimeZone;
      return Expense;
    }
  }
}
