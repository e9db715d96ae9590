/*
 * Supplies a list of purchase locations for a selection list, fetched as JSON from a remote
 * service, with a fixed list used when the fetch fails. PasswordRecovery reads a single address
 * from a JSON array.
 */
using System.Collections.Generic;
using System.Net;
using System.Web.Script.Serialization;

namespace DraveTor.BusinessObjects
{
  public class PurchaseData
  {
    public int ID { get; set; }

    public string Location { get; set; }

    public static List<PurchaseData> GetPurchaseData()
    {
      try
      {
        WebClient wc = new WebClient();
        var url = "https://vendor.example/purchasedata.aspx";

        string data = wc.DownloadString(url);

        JavaScriptSerializer jss = new JavaScriptSerializer();

        var purchaseData = jss.Deserialize<List<PurchaseData>>(data);

        // The entry with ID 0 always comes first as the "Please Select..." placeholder.
        var mergedPurchaseData = new List<PurchaseData>() { new PurchaseData() { ID = 0, Location = "Please Select..." } };
        mergedPurchaseData.AddRange(purchaseData);

        return mergedPurchaseData;
      }
      catch
      {
        // Any exception in the fetch, the parsing or the merge ends up here and returns this fixed
        // three-entry list with the same placeholder.
        return new List<PurchaseData>() { new PurchaseData() {ID = 0, Location = "Please Select..."}, new PurchaseData() {ID = 3, Location = "IN-STORE"}, new PurchaseData() {ID = 4, Location = "ONLINE"}};
      }
    }
  }

  [System.Serializable]
  public class PasswordRecovery
  {
    public string address { get; set; }

    public static PasswordRecovery GetResult(string data)
    {
      JavaScriptSerializer jss = new JavaScriptSerializer();
      // Only the first element is used. An empty array makes the list indexer throw
      // ArgumentOutOfRangeException.
      var recovery = jss.Deserialize<List<PasswordRecovery>>(data)[0];

      return recovery;
    }
  }
}
