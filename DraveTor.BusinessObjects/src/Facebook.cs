using System.Text;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    ///     Values required to support the Facebook SDK for the instance.
    /// </summary>
    public class Facebook
    {
        #region Properties

        /// <summary>
        ///     Gets/sets the API version to use for the FB SDK.
        /// </summary>
        public string ApiVersion { get; set; }

        /// <summary>
        ///     Gets/sets the application identif for the FB application associated with this application.
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        ///     Gets/sets the Url of the Facebook feed for the business.
        /// </summary>
        public string FacebookUrl { get; set; }

        #endregion

        #region Method

        /// <summary>
        ///     Provides a string representation of the property values.
        /// </summary>
        /// <returns>a concatenation of property values</returns>
        public override string ToString()
        {
            // Each value is written on its own line and quoted, matching the format used by
            // Storefront and RegionData.
            var returnValue = new StringBuilder();

            returnValue.AppendLine($"ApiVersion: '{ApiVersion}'");
            returnValue.AppendLine($"ApplicationId: '{ApplicationId}'");
            returnValue.AppendLine($"FacebookUrl: '{FacebookUrl}'");

            return returnValue.ToString();
        }

        #endregion
    }
}
