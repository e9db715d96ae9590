using System.Linq;
using System.Text;
using DraveTor.Utilities;
using Newtonsoft.Json;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    ///     Paramertized defaults used by DraveTor to distinguish processing operations.
    /// </summary>
    public class RegionData
    {
        #region Properties

        /// <summary>
        ///     Gets/sets a three character ISO country code.
        /// </summary>
        public string ThreeLetterIso { get; set; }

        /// <summary>
        ///     Gets/sets a two character ISO country code.
        /// </summary>
        public string TwoLetterIso { get; set; }

        /// <summary>
        ///     Gets/sets the location of the host PC (U.S., Asuka, Bromont, etc.).
        /// </summary>
        public string SubRegion { get; set; }

        /// <summary>
        ///     Gets/sets a value indicating whether or not an alternate run-time configuration data must be loaded.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        ///     Gets/sets the national (English spelled) region name associated with the configuration.
        /// </summary>
        public string RegionName { get; set; }

        /// <summary>
        ///     Gets/sets the name of the parent organization owning the application source code/product.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        ///     Gets/sets the base URL product website.
        /// </summary>
        public string WebsiteUrl { get; set; }

        /// <summary>
        ///     Gets/sets the storefronts for which parts may be purchased.  Once purchased, these parts are made available on
        ///     the maintenance module.
        /// </summary>
        public Storefront[] Storefronts { get; set; }

        /// <summary>
        ///     Gets/sets the datasource URL product website.
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        ///     Gets/sets the datasource URL product website.
        /// </summary>
        public string CloudStorageUrl { get; set; }

        /// <summary>
        ///     Gets/sets the facebook instance values.
        /// </summary>
        public Facebook Facebook { get; set; }

        #endregion

        #region Method

        /// <summary>
        ///     Provides a string representation of the property values.
        /// </summary>
        /// <returns>a concatenation of property values</returns>
        public override string ToString()
        {
            // The output is multi-line text for display or logging, not a format meant to be
            // parsed back.
            var returnValue = new StringBuilder();

            returnValue.AppendLine($"ThreeLetterIso: '{ThreeLetterIso}'");
            returnValue.AppendLine($"TwoLetterIso: '{TwoLetterIso}'");
            returnValue.AppendLine($"SubRegion: '{SubRegion}'");
            returnValue.AppendLine($"IsDefault: '{IsDefault}'");
            returnValue.AppendLine($"RegionName: '{RegionName}'");
            returnValue.AppendLine($"CompanyName: '{CompanyName}'");
            returnValue.AppendLine($"WebsiteUrl: '{WebsiteUrl}'");
            returnValue.AppendLine($"DomainName: '{DomainName}'");
            returnValue.AppendLine($"CloudStorageUrl: '{CloudStorageUrl}'");

            // Null and empty arrays are treated alike and both print "Storefronts: None".
            if (Storefronts != null && Storefronts.Any())
            {
                returnValue.AppendLine($"Storefronts...");
                Storefronts.ToList().ForEach((item) =>
                {
                    returnValue.AppendLine(item.ToString());
                });
            }
            else
            {
                returnValue.AppendLine("Storefronts: None");
            }

            // Facebook's own text starts on a new line below its heading; with no instance a
            // single "Facebook: No" line is written.
            returnValue.AppendLine(Facebook != null ?
                $"Facebook...{System.Environment.NewLine}{Facebook.ToString()}" : "Facebook: No");

            return returnValue.ToString();
        }

        #endregion
    }
}
