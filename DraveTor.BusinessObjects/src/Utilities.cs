/*
 * Formats an hour count as days-and-hours text, or None for zero.
 */
using System;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    /// Represents all the utility methods
    /// </summary>
    public class Utilities
    {
        public static string AidingString(int Hours)
        {
            if (Hours == 0) return "None";

            var Remainder = new long();
            var Days = Math.DivRem(Hours, 24, out Remainder);
            // Example: 49 gives 2 days, 1 hour; 24 gives 1 day, 0 hours.
            return $"{Days} day{(Days == 1 ? "" : "s")}, {Remainder} hour{(Remainder == 1 ? "" : "s")}";
        }
    }
}
