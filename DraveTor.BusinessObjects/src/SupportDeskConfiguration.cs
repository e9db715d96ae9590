using System;
using System.Collections.Generic;
using System.IO;
using DraveTor.Utilities.Extensions.FileExtensions;
using Newtonsoft.Json;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Singleton over the support desk JSON file, loaded lazily on the first read of Instance and
    /// kept for the life of the process unless replaced through the setter.
    /// </summary>
    public class SupportDeskConfiguration
    {
        #region Variables

        private static SupportDeskConfiguration _instance;       

        #endregion
        #region Properties

        /// <summary>
        ///   <para>Gets/sets the file version.</para>
        /// </summary>
        [JsonProperty(PropertyName = "fileVersion")]
        public Version FileVersion{ get; set; }

        /// <summary>
        /// <para>A value indicating whether or not the connection should be enabled</para>
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// <para>The support key.</para>
        /// </summary>
        [JsonProperty(PropertyName = "supportKey")]
        public string SupportKey { get; set; }

        /// <summary>
        ///   <para>Gets/sets support categories.</para>
        /// </summary>
        [JsonProperty(PropertyName = "supportTypes")]
        public IEnumerable<string> SupportTypes { get; set; }

        /// <summary>
        /// <para>Gets single instance of support desk config.</para>
        /// </summary>
        public static SupportDeskConfiguration Instance
        {
            get
            {
                // No lock guards this check, so two threads reading at once can each load the
                // file; the last assignment wins.
                if (_instance == null)
                {
                    // Fetch the data source
                    var source = $"{DataHandler.DataFolder}supportDeskConfig.json";

                    // A missing file throws rather than returning null, so callers never see a
                    // null instance from the loader itself.
                    if(File.Exists(source))
                        _instance = source.JsonFromFile<SupportDeskConfiguration>("supportDeskConfig");
                    else
                        throw new FileNotFoundException($"The support desk configuration data json file " +
                            $"'{source}' does not exist.");
                }

                return _instance;
            }

            // Assigning null makes the next read reload the file from disk.
            set
            {
                _instance = value;
            }
        }

        #endregion
    }
}
