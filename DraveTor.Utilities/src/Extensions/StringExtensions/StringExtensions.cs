using System.Text;
using System.Linq;

namespace DraveTor.Utilities.Extensions.StringExtensions
{
    /// <summary>
    /// A class containing string extension helpers
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Lambda extension for discovery a null or empty CharEnum, to clean up the code
        /// </summary>    
        public static bool None(this string Value)
        {
            // This returns true for null or for a string with zero characters. Whitespace counts
            // as content.
            return Value == null || !Value.Any();
        }

        /// <summary>
        /// Lambda extension for discovery a valid StringBuilder
        /// </summary>        
        public static bool Any(this StringBuilder Builder)
        {
            // This returns false for a null builder or an empty one, so callers need no separate
            // null check.
            return Builder != null && Builder.Length > 0;
        }
    }
}
