using System;
using System.Linq;

using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.IO;

using System.Text.RegularExpressions;

using System.Windows.Forms;

using System.Net.NetworkInformation;

using System.Globalization;

using System.Reflection;

using Newtonsoft.Json;


namespace DraveTor.Utilities
{
    /// <summary>
    /// Geography Utility functions for doing point-line distances and closest point
    /// operations.
    /// </summary>
    public static class Util
    {

        #region Spatial Conversion Functions

        // ---------------------------------------------------------------------------
        // Spatial constants
        // ---------------------------------------------------------------------------
        internal const double PI = 3.14159265359;
        internal const double TWOPI = 6.28318530718;      // 2xPI
        internal const double DE2RA = 0.01745329252;      // pi/180=degres to radians
        internal const double RA2DE = 57.2957795129;      // 180/pi=radians to degres
        internal const double ERAD = 6378.135;            // radius of earth (km)
        internal const double ERADM = 6378135.0;          // radius of earth (m)
        internal const double AVG_ERAD = 6371.0;          // average radius of earth (km)
        internal const double FLATTENING = 1.0 / 298.257; // earth flattening (WGS 84)
        internal const double EPS = 0.000000000005; // Small number for double comparisons

        internal const double KM2MI = 0.621371192;

        // GEO DATA - http://en.wikipedia.org/wiki/Geostationary_orbit
        // GEOS - http://disc.sci.gsfc.nasa.gov/additional/faq/calculate_geos
        internal const double GEOSTATIONARY_ALT = 35786.0;        // Altitude of geostationary satellite (km) 


        // ---------------------------------------------------------------------------
        /// <summary>
        /// Returns the straight line distance in meters between two
        /// points (indepedent of direction) using the spherical law of cosines.
        /// </summary>
        // ---------------------------------------------------------------------------        
        public static double GeoDistance(double lat1, double lon1, double lat2, double lon2)
        {

            // All four inputs are in degrees. Latitude goes first in each pair.
            double la1 = lat1 * DE2RA;
            double lo1 = lon1 * DE2RA;
            double la2 = lat2 * DE2RA;
            double lo2 = lon2 * DE2RA;

            double Intermediate = ((((Math.Sin(la1) * Math.Sin(la2)) +
                (Math.Cos(la1) * Math.Cos(la2) * Math.Cos(lo1 - lo2)))));

            // Rounding can push Intermediate just past 1, and then Acos returns NaN.
            // CalculateDistance counts such steps as bad points.
            double Distance = (AVG_ERAD) * Math.Acos(Intermediate);

            // The distance is computed in km from AVG_ERAD and returned in metres.
            return Distance * 1000;

        }


        // ---------------------------------------------------------------------------
        /// <summary>
        /// Return a file size string
        /// </summary>
        // ---------------------------------------------------------------------------
        public static string GetFileSizeText(long FileSize)
        {

            // Round the output

            if (FileSize >= 1000000000)
            { return string.Format("{0:F2} GB", Math.Round(FileSize / 1000000000.0, 2)); }
            else
            { return string.Format("{0} MB", Math.Round(FileSize / 1000000.0, 2)); }

        }

        // ---------------------------------------------------------------------------
        /// <summary>
        /// Writes to Json format
        /// https://www.creativepro.com/save-c-objects-as-json-files-in-the-json-net-library/
        /// </summary>
        // ---------------------------------------------------------------------------
        public static void SerialiseJson(object SourceObject, string Filename)
        {

            // If the file already exists then remove it, we are going to replace with the object
            // we are serialising

            if (File.Exists(Filename))
            {
                // The old file is deleted before writing. If Serialize throws, the previous
                // contents are already gone and the new file may be partial.
                File.Delete(Filename);
            }

            // Set up the JSON Serializer to write the settings and other data to a JSON
            // file

            using (TextWriter tw = File.CreateText(Filename))
            {
                var Ser = new JsonSerializer();
                Ser.Serialize(tw, SourceObject);
            }

        }
         
        // ---------------------------------------------------------------------------
        // Reads a Json file into an object
        // ---------------------------------------------------------------------------        
        public static T DeserialiseJson<T>(string FilePath)
        {

            // If the file does not exist, the result is default(T), which is null for classes, so
            // callers must check for it.
            T ReturnObject = default(T);

            // Don't attempt to read the Json file into the object if the destination file does
            // not exist

            if (File.Exists(FilePath))
            {

                using (StreamReader reader = new StreamReader(FilePath))
                {

                    // https://www.creativepro.com/save-c-objects-as-json-files-in-the-json-net-library/

                    using (JsonReader JReader = new JsonTextReader(reader))
                    {
                        var DeSer = new JsonSerializer();

                        // Set the mode for the serializer to ignore missing members, so backward compatibility is
                        // maintained with JSON files that have been created from future versions of the software

                        DeSer.MissingMemberHandling = MissingMemberHandling.Ignore;

                        // Null values in the JSON are ignored, so the class properties keep their values

                        DeSer.NullValueHandling = NullValueHandling.Ignore;

                        ReturnObject = DeSer.Deserialize<T>(JReader);
                    }

                }

            }

            return ReturnObject;

        }


        // ---------------------------------------------------------------------------
        // http://stackoverflow.com/questions/12426671/invalidcastexception-with-json-net-on-deserializing
        // ---------------------------------------------------------------------------        
        public static T DeserialiseJsonFromString<T>(string JsonString)
        {

            T ReturnObject = default(T);

            using (StringReader reader = new StringReader(JsonString))
            {

                // https://www.creativepro.com/save-c-objects-as-json-files-in-the-json-net-library/

                using (JsonReader JReader = new JsonTextReader(reader))
                {
                    var DeSer = new JsonSerializer();

                    // Set the mode for the serializer to ignore missing members, so backward compatibility is
                    // maintained with JSON files that have been created from future versions of the software

                    DeSer.MissingMemberHandling = MissingMemberHandling.Ignore;

                    // Null values in the JSON are ignored, so the class properties keep their values

                    DeSer.NullValueHandling = NullValueHandling.Ignore;

                    ReturnObject = DeSer.Deserialize<T>(JReader);
                }

            }

            return ReturnObject;

        }


        // ---------------------------------------------------------------------------
        // Minutes to '-02:15'
        // ---------------------------------------------------------------------------
        public static string ConvertMinutesToTime(int Minutes)
        {

            // Integer division truncates toward zero, so Abs gives the magnitude for negative
            // input. For example, -135 gives 2 and 15, which prints "-02:15". Zero prints
            // "+00:00".
            var Hours = Math.Abs(Minutes / 60);
            var Mins = Math.Abs(Minutes % 60);

            string TimeString = Minutes < 0 ? "-" : "+";

            TimeString += Hours.ToString("D2") + ":" + Mins.ToString("D2");

            return TimeString;

        }


        // ---------------------------------------------------------------------------
        /// <summary>
        /// Calculate the distance in miles between two points using the spherical law of cosines
        /// </summary>                                    
        // ---------------------------------------------------------------------------        
        public static double GetDistanceBetweenPoints(double SourceLatitude, double SourceLongitude, double DestinationLatitude, double DestinationLongitude)
        {

            double theta = SourceLongitude - DestinationLongitude;

            double dist = Math.Acos(Math.Sin(DegToRad(SourceLatitude)) * Math.Sin(DegToRad(DestinationLatitude))
                 + Math.Cos(DegToRad(SourceLatitude)) * Math.Cos(DegToRad(DestinationLatitude)) * Math.Cos(DegToRad(theta)));

            // The central angle is turned into degrees so the scaling below can work per degree.
            dist = RadToDeg(dist);

            dist = dist * 60.0 * 1.1515;

            return dist;

        }

        public static double DegToRad(double degrees)
        {
            return degrees * Math.PI / 180.0; ;
        }

        // ---------------------------------------------------------------------------
        /// <summary>
        /// Convert radians to degrees
        /// </summary>
        // ---------------------------------------------------------------------------
        public static double RadToDeg(double radians)
        {
            return radians / Math.PI * 180.0;
        }


        // ---------------------------------------------------------------------------
        /// <summary>
        /// Returns a readable file size string
        /// </summary>
        // ---------------------------------------------------------------------------
        public static object GetReadableSize(int SizeInBytes)
        {

            double Size = SizeInBytes;
            string Scale = "B";

            // The thresholds are decimal (1000-based), not 1024-based. For example, 1500000 gives
            // "1.5 MB".
            if (SizeInBytes >= 1000000000)
            {
                Size = (SizeInBytes / 1000000000.0);
                Scale = "GB";
            }
            else if (SizeInBytes >= 1000000)
            {
                Size = (SizeInBytes / 1000000.0);
                Scale = "MB";
            }
            else if (SizeInBytes >= 1000)
            {
                Size = (SizeInBytes / 1000.0);
                Scale = "KB";
            }

            return string.Format("{0} {1}", Math.Round(Size, 2), Scale);
        }

        public static double KilometersToMiles(double Kilometers)
        {
            return (Kilometers * KM2MI);
        }

        public static double UnitConversion(double Kilometers, string MeasurementUnit)
        {

            // The unit names are matched case-sensitively. Any unknown unit falls back to
            // kilometres.
            switch (MeasurementUnit)
            {

                case "Kilometers":
                    return Kilometers;

                case "Miles":
                    return KilometersToMiles(Kilometers);

                default:
                    return Kilometers;

            }

        }

        public static double MilesToKilometers(double Miles)
        {

            return (Miles / KM2MI);

        }

        /// <summary>
        /// Given an array of PointF arrays, calculate and return the distance
        /// </summary>        
        public static double CalculateDistance(PointF[] Points)
        {

            double Distance = 0;

            // Calculate the distance between the ordered points in the track segment

            double MetersInAKilometre = 1000.0;

            int BadPoints = 0;

            // Start at Point 1, because we need to get the 
            // distance for Points[X] and Points[X - 1]
            for (int Position = 1; Position < Points.Length; Position++)
            {

                // Each point holds longitude in X and latitude in Y. Fewer than two points gives
                // 0.
                var StageDist = GeoDistance(Points[Position - 1].Y,
                                            Points[Position - 1].X,
                                            Points[Position].Y,
                                            Points[Position].X);

                // A NaN step, such as one between identical points, is skipped so it cannot turn
                // the whole total into NaN.
                if (!Double.IsNaN(StageDist))
                {
                    Distance += Math.Abs(StageDist);
                }
                else
                {
                    BadPoints++;
                }

            }

            // GeoDistance returns metres, so the total is returned in kilometres.
            Distance /= MetersInAKilometre;

            return Distance;

        }


        //----------------------------------------------------    
        /// <summary>
        /// Macro shortcut to the InvokeIfNecessary, since it gets a bit tedious to write a simple
        /// method body for delegates
        /// </summary>
        /// <param name="Form">Form</param>        
        public static void InvokeIfNecessary(this Form Form, MethodInvoker Action)
        {
            InvokeIfNecessary((Control)Form, Action);
        }

        /// <summary>
        /// Macro shortcut to the InvokeIfNecessary, since it gets a bit tedious to write a simple
        /// method body for delegates
        /// </summary>
        /// <param name="Control">Windows control instance</param>
        public static void InvokeIfNecessary(this Control Control, MethodInvoker Action)
        {
            // A null control falls through to the else branch and runs Action on the calling
            // thread.
            if (Control != null && Control.InvokeRequired)
            {
                // Being called from a non-UI thread
                if (!Control.IsDisposed && Control.IsHandleCreated)
                {
                    Control.Invoke(Action);
                }
            }
            else
            {
                // Being called from UI thread
                Action();
            }
        }

        public static string GetMonthName(int MonthNumber)
        {

            string Month = "March";

            switch (MonthNumber)
            {
                case 1: Month = "January"; break;
                case 2: Month = "February"; break;
                case 3: Month = "March"; break;
                case 4: Month = "April"; break;
                case 5: Month = "May"; break;
                case 6: Month = "June"; break;
                case 7: Month = "July"; break;
                case 8: Month = "August"; break;
                case 9: Month = "September"; break;
                case 10: Month = "October"; break;
                case 11: Month = "November"; break;
                case 12: Month = "December"; break;
            }

            return Month;

        }

        /// <summary>
        /// Update a progress bar to the appropriate amount (in %)
        /// </summary>
        /// <param name="ProgressBar"></param>
        /// <param name="MinimumValue"></param>
        /// <param name="MaximumValue"></param>
        /// <param name="ProgressValue"></param>
        /// <param name="ValueLabel"></param>
        public static double UpdateProgressbar(ProgressBar ProgressBar, int MinimumValue,
            int MaximumValue, double ProgressValue, Control ValueLabel)
        {

            double Percentage = 0;

            if (ProgressBar != null)
            {

                ProgressBar.Maximum = 100;
                ProgressBar.Minimum = 0;

                Percentage = (MaximumValue - MinimumValue);

                if (Percentage != 0)
                {
                    Percentage = ((ProgressValue - MinimumValue) / Percentage) * 100.0;
                    ProgressBar.Value = (int)Math.Round(Percentage);
                }
                else
                {
                    ProgressBar.Value = MinimumValue;
                }

                if (ValueLabel != null)
                {
                    ValueLabel.Text = Math.Round(Percentage, 1).ToString("0.0") + "%";
                }

            }

            return Percentage;

        }

        /// <summary>
        /// Encodes an input string to XML
        /// </summary>    
        public static string XmlEncode(this string Input)
        {

            if (Input == null)
            {
                return "";
            }
            else
            {
                return Input.Replace("&", "&amp;").Replace("\"", "&quot;")
                    .Replace("'", "&apos;").Replace("<", "&lt;").Replace(">", "&gt;");
            }

        }

        /// <summary>
        /// Returns the domain name if it answers a ping, otherwise a status text
        /// </summary>    
        public static string GetDomainName()
        {

            string HostName = IPGlobalProperties.GetIPGlobalProperties().DomainName;

            Ping HostChecker = new Ping();

            try
            {

                // If the PING returns Status Success AND the PING Reply contained an IP 
                // these are really the only header checks we can do to determine the object is alive

                PingReply Reply = HostChecker.Send(HostName);

                if (Reply.Status == IPStatus.Success)
                {
                    // Return host as reference
                    return HostName;
                }
                else
                {
                    return Reply.Status.ToString();
                }

            }
            catch (PingException Ex)
            {

                // Discard PingExceptions and return a status text

                if (Ex.InnerException.ToString() == "No such host is known")
                {
                    return "Network not detected!";
                }
                else
                {
                    return "Ping Exception";
                }

            }
            catch (ArgumentException)
            {

                // No domain name is available to ping

                return "Domain not detected!";

            }

        }

        /// <summary>
        /// This function swaps a control already added to a TableLayoutPanel (like a ZedGraphControl)
        /// with a placeholder, taking over its cell, spans and anchoring, and shows the placeholder
        /// while hiding the original control
        /// </summary>            
        public static void SwapControlsInTableLayout(TableLayoutPanel TableLayoutPanel, Control ControlInPanel, 
            Control ControlNotInPanel)
        {

            // Row, column, spans and anchor are read before Remove, because removing the control
            // drops its cell settings.
            if (TableLayoutPanel.Controls.Contains(ControlInPanel))
            {

                int Row = TableLayoutPanel.GetRow(ControlInPanel);
                int Column = TableLayoutPanel.GetColumn(ControlInPanel);
                int ColumnSpan = TableLayoutPanel.GetColumnSpan(ControlInPanel);
                int RowSpan = TableLayoutPanel.GetRowSpan(ControlInPanel);
                AnchorStyles Anchor = ControlInPanel.Anchor;

                // Remove the visible control
                TableLayoutPanel.Controls.Remove(ControlInPanel);

                // Add the control that is not visible
                TableLayoutPanel.Controls.Add(ControlNotInPanel, Column, Row);

                // Spans

                TableLayoutPanel.SetRowSpan(ControlNotInPanel, RowSpan);
                TableLayoutPanel.SetColumnSpan(ControlNotInPanel, ColumnSpan);

                ControlNotInPanel.Anchor = Anchor;

            }

            // Visibility is switched even when ControlInPanel was not in the panel.
            ControlInPanel.Visible = false;
            ControlNotInPanel.Visible = true;

        }

        /// <summary>
        ///  Valid email if Regex matches
        /// </summary>            
        public static bool IsValidEmail(string strIn)
        {

            if (string.IsNullOrEmpty(strIn))
            {
                return false;
            }

            // Use IdnMapping class to convert Unicode domain names.
            strIn =
              Regex.Replace(strIn, @"(@)(.+)$", DomainMapper, RegexOptions.None);

            // Return true if strIn is in valid e-mail format.
            return Regex.IsMatch(strIn, EMAIL_REGEX,
              RegexOptions.IgnoreCase);

        }
        /// <summary>
        /// Converts the domain part of an e-mail address to ASCII
        /// </summary>            
        private static string DomainMapper(Match match)
        {

            // IdnMapping class with default property values.
            IdnMapping idn = new IdnMapping();

            // Group 1 is the "@" and group 2 is the domain. A domain that IdnMapping rejects is
            // left as it was, so the regex can still judge it.
            string domainName = match.Groups[2].Value;
            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
            }
            return match.Groups[1].Value + domainName;

        }

        /// <summary>
        /// Regular expression for validating e-mail addresses, based on RFC822.
        /// http://www.codeproject.com/Articles/22777/Email-Address-Validation
        /// </summary>
        public const string EMAIL_REGEX =
          @"^(?("")(""[^""]+?""@)|" + @"(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
          @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";

        ///<summary>
        /// Return Capitalized Not yet Camel-Cased words from Camel-Cased words
        ///    http://stackoverflow.com/questions/5251066/regex-to-split-based-on-camel-case
        ///</summary>
        public static string EnumToString(string Value)
        {

            string Subject = (Value ?? "").Trim();

            // \B matches only inside a word, so a capital gets a space before it unless it starts
            // the word. For example, "OpenStreetMap" becomes "Open Street Map".
            Subject = Regex.Replace(
                            Subject,
                            @"(\B[A-Z])",
                            " $1"
                        );

            // Remove underscores, trim, and remove any double spaces
            Subject = Subject.Replace('_', ' ').Trim();
            // Each pass halves runs of spaces. The loop repeats until no double space is left.
            do
            {
                Subject = Subject.Replace("  ", " ").Trim();
            } while (Subject.IndexOf("  ") > -1);

            // A few little edits
            Subject = Subject.Replace("Google ", "Google" + System.Text.Encoding.UTF8.GetString(new byte[] { 226, 132, 162 }) + " ")
                     .Replace("Yandex ", "Yandex" + System.Text.Encoding.UTF8.GetString(new byte[] { 226, 132, 162 }) + " ")
                     .Replace("Bing ", "Bing" + System.Text.Encoding.UTF8.GetString(new byte[] { 226, 132, 162 }) + " ")
                     .Replace("Ovi ", "Ovi" + System.Text.Encoding.UTF8.GetString(new byte[] { 226, 132, 162 }) + " ")
                     .Replace("Open Street Map ", "Open Street Map" + System.Text.Encoding.UTF8.GetString(new byte[] { 226, 132, 162 }) + " ");


            return Subject;

        }

    }

    #endregion
}
