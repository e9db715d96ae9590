/*
 * Business reason records tied to a device: a static query loads every row for one DeviceId, and
 * Save stores an instance by inserting or updating it.
 */
using System.Collections.Generic;
using DraveTor.BusinessObjects.Base;

namespace DraveTor.BusinessObjects
{
  public class BusinessReason : BusinessReasonAbstract
  {
    public BusinessReason()
    {

    }

    public BusinessReason(int DeviceId, string BusinessReason)
      : base(DeviceId, BusinessReason)
    {

    }

    public static IEnumerable<BusinessReason> GetBusinessReasons(int DeviceId)
    {
      // DeviceId is passed as the @DeviceId parameter, not pasted into the SQL text.
      return DataHandler.LoadCollectionFromSql<List<BusinessReason>, BusinessReason>
        ("SELECT * FROM BusinessReason WHERE DeviceId=@DeviceId", "@DeviceId", DeviceId);
    }

    public void Save()
    {
      if (IsNew)
       Insert();
      else
        Update();
    }
  }
}
