using System.Xml.Serialization;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Represents the updates that are offered
    /// </summary>
    public class Updates
    {
        /// <summary>
        /// Represents the latest version of the application
        /// </summary>
        public string LatestVersion { get; set; }

        /// <summary>
        /// Represents the updates that are offered
        /// </summary>
        [XmlArray("UpdateVersions")]
        public Update[] Update { get; set; }
    }
}
