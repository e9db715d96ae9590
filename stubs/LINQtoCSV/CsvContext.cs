// Stand-in for LINQtoCSV's CsvContext: only Read and Write as DraveTor calls them, own code written
// from its callers (GeoName.DownloadBlock reads, the expense and trip exports write).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LINQtoCSV
{
    /// <summary>
    /// Reads and writes CSV files as objects, one row per object, columns in FieldIndex order.
    /// </summary>
    public class CsvContext
    {
        private const int MaxErrors = 100;

        /// <summary>
        /// Reads lazily: the file is opened when enumeration starts. Fields map onto the columns by
        /// position; an empty field leaves the property at its default. Rows with errors are left
        /// out and the errors are thrown together once the file is read (or at 100 errors).
        /// </summary>
        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription fileDescription) where T : class, new()
        {
            var columns = Columns(typeof(T), fileDescription);
            var errors = new List<Exception>();
            int row = 0;

            using (var reader = new StreamReader(fileName, Encoding.UTF8, true))
            {
                List<string> fields;
                while ((fields = ReadRow(reader, fileDescription.SeparatorChar)) != null)
                {
                    if (fields.Count == 1 && fields[0].Length == 0)
                    {
                        continue;
                    }
                    if (row++ == 0 && fileDescription.FirstLineHasColumnNames)
                    {
                        continue;
                    }
                    if (fields.Count > columns.Count)
                    {
                        errors.Add(new FormatException(string.Format("Row {0}: {1} fields but only {2} columns (TooManyDataFields)", row, fields.Count, columns.Count)));
                    }
                    else
                    {
                        T item = new T();
                        int errorCount = errors.Count;
                        for (int i = 0; i < columns.Count; i++)
                        {
                            string value = i < fields.Count ? fields[i] : "";
                            if (value.Length == 0)
                            {
                                if (!columns[i].Attribute.CanBeNull)
                                {
                                    errors.Add(new FormatException(string.Format("Row {0}: column {1} is empty", row, ColumnName(columns[i]))));
                                }
                                continue;
                            }
                            try
                            {
                                columns[i].Property.SetValue(item, Parse(value, columns[i].Property.PropertyType, fileDescription.FileCultureInfo), null);
                            }
                            catch (Exception e)
                            {
                                errors.Add(new FormatException(string.Format("Row {0}: column {1} cannot take \"{2}\"", row, ColumnName(columns[i]), value), e));
                            }
                        }
                        if (errors.Count == errorCount)
                        {
                            yield return item;
                        }
                    }
                    if (errors.Count >= MaxErrors)
                    {
                        break;
                    }
                }
            }

            if (errors.Count > 0)
            {
                throw new AggregateException(errors);
            }
        }

        /// <summary>
        /// Writes the rows (after a header row when FirstLineHasColumnNames) in UTF-8 with a BOM,
        /// overwriting the file. Values are formatted with the column's OutputFormat in
        /// FileCultureInfo; a null value gives an empty field.
        /// </summary>
        public void Write<T>(IEnumerable<T> values, string fileName, CsvFileDescription fileDescription)
        {
            var columns = Columns(typeof(T), fileDescription).Where(c => !fileDescription.SuppressedColumnNames.Contains(ColumnName(c))).ToList();

            using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                if (fileDescription.FirstLineHasColumnNames)
                {
                    WriteRow(writer, columns.Select(c => fileDescription.RenamedOutputColumns.TryGetValue(ColumnName(c), out string header) ? header : ColumnName(c)), fileDescription.SeparatorChar);
                }
                foreach (T value in values)
                {
                    WriteRow(writer, columns.Select(c => Format(c.Property.GetValue(value, null), c.Attribute.OutputFormat, fileDescription.FileCultureInfo)), fileDescription.SeparatorChar);
                }
            }
        }

        private static List<(PropertyInfo Property, CsvColumnAttribute Attribute)> Columns(Type type, CsvFileDescription fileDescription)
        {
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(p => (Property: p, Attribute: p.GetCustomAttribute<CsvColumnAttribute>()))
                .Where(c => c.Attribute != null || !fileDescription.EnforceCsvColumnAttribute)
                .Select(c => (c.Property, c.Attribute ?? new CsvColumnAttribute()))
                .OrderBy(c => c.Item2.FieldIndex)
                .ToList();
        }

        private static string ColumnName((PropertyInfo Property, CsvColumnAttribute Attribute) column)
        {
            return column.Attribute.Name ?? column.Property.Name;
        }

        private static object Parse(string value, Type type, CultureInfo culture)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
            {
                return value;
            }
            MethodInfo parse = type.GetMethod("Parse", new[] { typeof(string), typeof(NumberStyles), typeof(IFormatProvider) });
            if (parse != null)
            {
                return parse.Invoke(null, new object[] { value, NumberStyles.Any, culture });
            }
            return Convert.ChangeType(value, type, culture);
        }

        private static string Format(object value, string format, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            return value is IFormattable formattable ? formattable.ToString(format, culture) : value.ToString();
        }

        /// <summary>
        /// Quotes a field that holds the separator, a quote, a line break or only white space (so
        /// an empty string is written as "" and a null as nothing).
        /// </summary>
        private static void WriteRow(TextWriter writer, IEnumerable<string> fields, char separator)
        {
            writer.WriteLine(string.Join(separator.ToString(), fields.Select(f =>
                f == null ? "" :
                f.Trim().Length == 0 || f.IndexOfAny(new[] { separator, '"', '\r', '\n' }) >= 0 ? "\"" + f.Replace("\"", "\"\"") + "\"" : f)));
        }

        /// <summary>
        /// Returns the next row's fields, or null at the end of the file. A quoted field may hold
        /// separators, doubled quotes and line breaks; spaces before a field's data are skipped.
        /// </summary>
        private static List<string> ReadRow(TextReader reader, char separator)
        {
            if (reader.Peek() < 0)
            {
                return null;
            }
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false, inQuotes = false;
            int c;
            while ((c = reader.Read()) >= 0)
            {
                char ch = (char)c;
                if (inQuotes)
                {
                    if (ch != '"')
                    {
                        field.Append(ch);
                    }
                    else if (reader.Peek() == '"')
                    {
                        field.Append((char)reader.Read());
                    }
                    else
                    {
                        inQuotes = false;
                    }
                }
                else if (ch == separator)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                    quoted = false;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && reader.Peek() == '\n')
                    {
                        reader.Read();
                    }
                    break;
                }
                else if (field.Length == 0 && !quoted && (ch == '"' || ch == ' '))
                {
                    inQuotes = quoted = ch == '"';
                }
                else
                {
                    field.Append(ch);
                }
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
