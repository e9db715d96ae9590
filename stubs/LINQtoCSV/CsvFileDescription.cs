// Stand-in for LINQtoCSV's file description and column attribute: only the members DraveTor uses,
// own code written from its callers (GeoName.DownloadBlock, the expense and trip CSV exports).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LINQtoCSV
{
    /// <summary>
    /// How a CSV file is laid out.
    /// </summary>
    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';

        /// <summary>
        /// Writing puts a header row of column names first; reading skips the first row.
        /// </summary>
        public bool FirstLineHasColumnNames { get; set; } = true;

        /// <summary>
        /// When set, only properties with a <see cref="CsvColumnAttribute"/> are columns; otherwise
        /// the others follow them.
        /// </summary>
        public bool EnforceCsvColumnAttribute { get; set; }

        /// <summary>
        /// Culture for parsing and formatting values. Defaults to the current culture.
        /// </summary>
        public CultureInfo FileCultureInfo { get; set; } = CultureInfo.CurrentCulture;

        /// <summary>
        /// Column names (attribute Name, else property name) left out when writing.
        /// </summary>
        public List<string> SuppressedColumnNames { get; } = new List<string>();

        /// <summary>
        /// Header text written instead of a column's name, keyed by that name.
        /// </summary>
        public Dictionary<string, string> RenamedOutputColumns { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Marks a property as a CSV column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CsvColumnAttribute : Attribute
    {
        /// <summary>
        /// Header name; the property name when null.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Sort key of the column: columns run in ascending order, gaps allowed.
        /// </summary>
        public int FieldIndex { get; set; } = int.MaxValue;

        /// <summary>
        /// When false, an empty field is a read error.
        /// </summary>
        public bool CanBeNull { get; set; } = true;

        /// <summary>
        /// Format passed to IFormattable.ToString when writing.
        /// </summary>
        public string OutputFormat { get; set; } = "G";
    }
}
