/*
 * Holds one response from the ipinfo.io lookup service. Newtonsoft.Json fills each string property
 * from the JSON field named in its attribute, and leaves the property null when the response lacks
 * that field.
 */
using Newtonsoft.Json;

namespace DraveTor.Geometrics {
  /// <summary>
  /// https://ipinfo.io/
  /// </summary>
  public class IpInfo {
    [JsonProperty("ip")]
    public string Ip { get; set; }
    [JsonProperty("hostname")]
    public string Hostname { get; set; }
    [JsonProperty("city")]
    public string City { get; set; }
    [JsonProperty("region")]
    public string Region { get; set; }
    [JsonProperty("country")]
    public string Country { get; set; }
    [JsonProperty("loc")]
    public string Loc { get; set; }
    [JsonProperty("org")]
    public string Org { get; set; }
    [JsonProperty("postal")]
    public string Postal { get; set; }
  }
}
