using Newtonsoft.Json;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    ///     A tool, site, or service providing vehicle information ater-market parts or service.
    /// </summary>
    public class OnlineResource
    {
        #region Design

        /// <summary>
        ///     Gets the unique identifier of the type of resource (<see cref="EnumOnlineResourceType"/>).
        /// </summary>
        [JsonProperty(PropertyName = "resourceType")]
        public int ResourceType { get; set; }

        /// <summary>
        ///     Gets the menu caption.
        /// </summary>
        [JsonProperty(PropertyName = "menuCaption")]
        public string MenuCaption { get; set; }

        /// <summary>
        ///     Gets the query string parameters.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        public string Parameters { get; set; }

        #endregion
    }
}
