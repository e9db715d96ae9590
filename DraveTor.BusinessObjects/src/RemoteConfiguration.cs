/*
 * Holds the remote configuration read from remoteConfig.json in the data folder, exposed as a
 * single lazily loaded instance with a cached lookup of the cloud storage entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraveTor.Utilities.Extensions.FileExtensions;
using System.IO;
using DraveTor.BusinessObjects;
using Newtonsoft.Json;

namespace DraveTor.BusinessObjects
{
    public class RemoteConfiguration
    {
        // https://stackoverflow.com/questions/1007192/singleton-vs-static-classes
        private static RemoteConfiguration _instance;
        public static RemoteConfiguration Instance
        {
            get
            {
                // https://stackoverflow.com/questions/4951890/when-to-use-singleton
                if (_instance == null)
                {
                    // Open the json data file
                    string DataFileName = DataHandler.DataFolder + "remoteConfig.json";
                    // A missing file raises FileNotFoundException on every access, since _instance
                    // stays null and the load is retried each time.
                    if (File.Exists(DataFileName) == true)
                        _instance = FileExtensions.JsonFromFile<RemoteConfiguration>(DataFileName, "remoteConfig");
                    else
                        throw new FileNotFoundException("The remote configuration data Json file '" + DataFileName + "' does not exist.");
                }
                return _instance;
            }
        }

        public Version FileVersion { get; set; }

        /// <summary>
        /// This value is derived from Configurations, and JsonIgnore keeps it out of the serialized
        /// form.
        /// </summary>
        [JsonIgnore]
        public Configuration CloudStorageConfiguration
        {
            get
            {
                // The lookup takes the first entry whose Name equals "CloudStorage" ignoring case,
                // with null names compared as empty. When nothing matches, the result is null and
                // the search reruns on each read.
                if (_cloudStorageConfiguration == null)
                    _cloudStorageConfiguration = Configurations.Where(item => (item.Name ?? "").Equals("CloudStorage", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                return _cloudStorageConfiguration;
            }
        }
        private Configuration _cloudStorageConfiguration;

        [JsonProperty(PropertyName = "Configurations")]
        public IEnumerable<Configuration> Configurations { get; set; }
    }
}
