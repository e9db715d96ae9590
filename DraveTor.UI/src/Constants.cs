/*
 * Holds shared UI constants: report and data date formats, upload size and count limits, two fixed
 * application GUID strings and a minimum date.
 */
using DraveTor.Device;
using DraveTor.Utilities;

namespace DraveTor.UI
{
    internal static class Constants
    {
        public const string REPORT_DATE_FORMAT = "ddd, dd MMM yyyy";
        public const string REPORT_DATETIME_FORMAT = "ddd, dd MMM yyyy HH:mm";
        public const string DATE_DATA_FORMAT = "ddMMMyyyy";
        /// <summary>
        /// 2097152 bytes is 2 × 1024 × 1024, so the limit is 2 MiB.
        /// </summary>
        public const int MAX_UPLOAD_FILE_SIZE = 2097152;
        public const int MAX_UPLOAD_FILE_COUNT = 4;
        public const string LITTLE_LOGBOOK_MAIN_APP_GUID = "7740D2F8-18B0-4F90-A0E3-BCB47609F572";
        public const string LITTLE_LOGBOOK_CLOUD_BACKUP_APP_GUID = "1E700AB4-3167-4A7E-A511-3BBF35CB1F31";
        /// <summary>
        /// This is a property, not a const, so each access reads Geometrics.Constants.MIN_DATE.
        /// </summary>
        public static System.DateTime MIN_DATE => Geometrics.Constants.MIN_DATE;
    }
}
