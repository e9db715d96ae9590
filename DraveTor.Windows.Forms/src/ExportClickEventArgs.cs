/*
 * Holds the export options, a report title and whether to print column headers, that an
 * export-click handler can change.
 */
using System;

namespace DraveTor.Windows.Forms {
    public class ExportClickEventArgs : System.EventArgs {
        // Default values.
        private string _reportHeader = "";
        /// <summary>
        /// Column headers are printed unless a handler turns this off.
        /// </summary>
        private bool _includeColumnHeaders = true;

        public string ReportHeader {
            get {
                return this._reportHeader;
            }
            set {
                this._reportHeader = value;
            }
        }
        public bool IncludeColumnHeaders {
            get {
                return this._includeColumnHeaders;
            }
            set {
                this._includeColumnHeaders = value;
            }
        }
    }
}
