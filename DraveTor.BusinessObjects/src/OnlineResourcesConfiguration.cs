/*
 * Holds the online resources settings read from onlineResources.json in the data folder and
 * exposes them as a lazily loaded instance shared by the whole process.
 */
using DraveTor.Utilities.Extensions.FileExtensions;
using Newtonsoft.Json;
using System;
using System.IO;


namespace DraveTor.BusinessObjects
{
    public class OnlineResourcesConfiguration
    {
        #region Properties

        [JsonProperty(PropertyName = "fileVersion")]
        public Version FileVersion { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public Boolean Enabled { get; set; }

        [JsonProperty(PropertyName = "resources")]
        public OnlineResource[] OnlineResources { get; set; }

        #endregion Properties

        #region Static Properties

        /// <summary>
        /// Stays null until the first Instance read, or until a caller assigns null through the
        /// setter, which forces a reload from the file on the next read.
        /// </summary>
        private static OnlineResourcesConfiguration _instance;
        public static OnlineResourcesConfiguration Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Shall load the first time it is called and never enter this block again until a system restart.
                    var ConfigurationFile = DataHandler.DataFolder + "onlineResources.json";
                    
                    // The path is built by plain concatenation, so DataFolder must already end
                    // with a directory separator. A missing file throws instead of giving an empty
                    // configuration, and the cache stays null so the next read tries again.
                    if (File.Exists(ConfigurationFile))
                    {
                        _instance = FileExtensions.JsonFromFile<OnlineResourcesConfiguration>(ConfigurationFile, "onlineResources");
                    }
                    else
                    {
                        throw new FileNotFoundException("The online resources file '" + ConfigurationFile + "' does not exist.");
                    }
                }
                return _instance;
            }
            set
            {
                // Lets callers replace the cached configuration, for example with one built in
                // code, bypassing the file.
                _instance = value;
            }
        }

        #endregion Static Properties

    }
}
