/*
 * Holds the region settings read from regionalData.json in DataHandler.DataFolder and offers
 * lookups over them. Instance loads the file on first access and keeps it in a static field until
 * ResetRegionalData clears it, so the next access reads the file again. If the file is missing,
 * every access throws FileNotFoundException. Lookups match names and ISO codes ignoring case, and
 * PopulateFields puts one region's values into [REGIONALDATA_...] placeholders in text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DraveTor.Utilities.Extensions.FileExtensions;
using Newtonsoft.Json;

namespace DraveTor.BusinessObjects
{
  public class RegionalData
  {
    private static RegionalData _instance;

    public string FileVersion { get; set; }

    [JsonProperty(PropertyName = "regions")]
    public System.Collections.Generic.IEnumerable<RegionData> RegionData { get; set; }

    [JsonIgnore]
    public static RegionalData Instance
    {
      get
      {
        if (_instance == null)
        {
          var file = DataHandler.DataFolder + "regionalData.json";
          if (File.Exists(file))
          {
            _instance = file.JsonFromFile<RegionalData>("regionalData");
          }
          else
          {
            throw new FileNotFoundException("The regional data json file '" + file + "' does not exist.");
          }
        }
        return _instance;
      }
    }

    public static void ResetRegionalData()
    {
      _instance = null;
    }

    /// <summary>
    /// Use this function when searching for a very specific region (e.g. supported)
    /// </summary>
    public static RegionData GetRegionDataByRegionName(string RegionName)
    {
      // Returns the first match, or null if there is none. Equals is called on the argument, so a
      // null RegionName throws NullReferenceException.
      return Instance.RegionData.Where(item => RegionName.Equals(item.RegionName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
    }

    /// <summary>
    /// Use this function when searching for a very specific region (e.g. supported)
    /// </summary>
    public static RegionData GetRegionDataByTwoLetterIso(string TwoLetterIso)
    {
      return Instance.RegionData.Where(item => TwoLetterIso.Equals(item.TwoLetterIso, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
    }

    /// <summary>
    /// Use this function when searching for a very specific region (e.g. supported)
    /// </summary>
    public static RegionData[] GetRegionDataByThreeLetterIso(string ThreeLetterIso)
    {
      // Returns every match as an array, which is empty when nothing matches;
      // IsRegionDataSupported depends on that.
      return Instance.RegionData.Where(item => ThreeLetterIso.Equals(item.ThreeLetterIso, StringComparison.InvariantCultureIgnoreCase)).ToArray();
    }

    public static bool IsRegionDataSupported(string ThreeLetterCountryIso)
    {
      return GetRegionDataByThreeLetterIso(ThreeLetterCountryIso).Any();
    }

    public static bool IsRegionDataSupported(RegionData RegionData)
    {
      return GetRegionDataByThreeLetterIso(RegionData.ThreeLetterIso).Any();
    }

    public static RegionData GetRegionDataByCurrentCulture()
    {
      RegionData result = null;
      // Clearing the cached culture data makes RegionInfo.CurrentRegion reflect the current system
      // settings instead of values cached earlier.
      Thread.CurrentThread.CurrentUICulture.ClearCachedData();
      CultureInfo.CurrentUICulture.ClearCachedData();
      Thread.CurrentThread.CurrentCulture.ClearCachedData();
      CultureInfo.CurrentCulture.ClearCachedData();

      var countryCode = (RegionInfo.CurrentRegion.ThreeLetterISORegionName ?? "").Trim();
      var languageCode = (RegionInfo.CurrentRegion.TwoLetterISORegionName ?? "").Trim();

      // An empty code skips its lookup. The second lookup runs only when the first found nothing.
      if (countryCode.Length > 0)
      {
        result = GetRegionDataByThreeLetterIso(countryCode).FirstOrDefault();
      }
      if (result == null && languageCode.Length > 0)
      {
        result = GetRegionDataByThreeLetterIso(languageCode).FirstOrDefault();
      }
      return result;
    }

    public static RegionData GetRegionDataDefault()
    {
      // Returns the first region flagged IsDefault, or null if none is flagged.
      return Instance.RegionData.Where(item => item.IsDefault).FirstOrDefault();
    }

    public static string PopulateFields(String ContentWithFieldPlaceHolders, RegionData RegionData)
    {
      // Null content is treated as empty, so the result is then an empty string.
      ContentWithFieldPlaceHolders = ContentWithFieldPlaceHolders ?? "";

      // Both [REGIONALDATA_COUNTRY] and [REGIONALDATA_REGIONNAME] get RegionName, and both website
      // placeholders get WebsiteUrl. A null value removes its placeholder, because String.Replace
      // treats a null replacement as empty.
      var result = ContentWithFieldPlaceHolders.Replace("[REGIONALDATA_COMPANYNAME]", RegionData.CompanyName).Replace("[REGIONALDATA_COUNTRY]", RegionData.RegionName).Replace("[REGIONALDATA_DOMAINNAME]", RegionData.DomainName).Replace("[REGIONALDATA_REGIONNAME]", RegionData.RegionName).Replace("[REGIONALDATA_THREELETTERISO]", RegionData.ThreeLetterIso).Replace("[REGIONALDATA_TWOLETTERISO]", RegionData.TwoLetterIso).Replace("[REGIONALDATA_WEBSITEURL]", RegionData.WebsiteUrl).Replace("[REGIONALDATA_WEBSITE]", RegionData.WebsiteUrl);

      if (RegionData.Facebook == null)
      {
        // With no Facebook data, the placeholder is removed together with one leading space so no
        // stray gap is left. The space-prefixed form is replaced first, then any bare one.
        result = result.Replace(" [REGIONALDATA_FACEBOOKURL]", "").Replace("[REGIONALDATA_FACEBOOKURL]", "");
      }
      else
      {
        result = result.Replace("[REGIONALDATA_FACEBOOKURL]", RegionData.Facebook.FacebookUrl);
      }
      return result;
    }
  }
}
