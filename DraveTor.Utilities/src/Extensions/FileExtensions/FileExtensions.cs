using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DraveTor.Utilities.Extensions.FileExtensions
{
    /// <summary>
    /// A class containing file extension helpers to allow easy access and control of Json files
    /// 
    /// http://www.newtonsoft.com/json/help/html/DeserializeObject.htm
    /// </summary>
    public static class FileExtensions
    {

        /// <summary>
        /// Reads in a section from a Json file
        /// </summary>
        public static T JsonFromFile<T>(this string Filename, string SectionName)
        {
            // A section that is absent makes the indexer return null, and the ToString call then
            // throws. A missing file throws from ReadAllText.
            return JsonConvert.DeserializeObject<T>(
                JObject.Parse(File.ReadAllText(Filename))[SectionName].ToString()
            );
        }

    }
}
