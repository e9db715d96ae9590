using System.Text;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    ///     Represents a catalogue of parts and service a fictitious business.
    /// </summary>
    public class Storefront
    {
        #region Properties

        /// <summary>
        ///     Gets/sets the name of the storefront.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets/sets the base Url for the storefront parts catalogue.
        /// </summary>
        public string Url { get; set; }

        #endregion

        #region Method

        /// <summary>
        ///     Provides a string representation of the property values.
        /// </summary>
        /// <returns>a concatenation of property values</returns>
        public override string ToString()
        {
            // Each property goes on its own line with a trailing newline, so RegionData can append
            // storefronts one after another and they stay separated.
            var returnValue = new StringBuilder();

            // Values are quoted so that empty or null strings show as '' and cannot be confused
            // with a missing line.
            returnValue.AppendLine($"Name: '{Name}'");
            returnValue.AppendLine($"Url: '{Url}'");

            return returnValue.ToString();
        }

        #endregion
    }
}
