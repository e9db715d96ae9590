/*
 * Carries the data for a per-cell binding event: the source object and column, plus a replacement
 * display value that the handler may set.
 */
using System;

namespace DraveTor.Windows.Forms
{
    public class CellDataBindingEventArgs : System.EventArgs
    {
        private object _dataSourceObject;
        private DraveTor.Windows.Forms.SmartColumn _smartColumn;
        private object _displayResult;
        private bool _bindDisplayResultInstead;
        public object DataSourceObject { get { return _dataSourceObject; } }
        public DraveTor.Windows.Forms.SmartColumn SmartColumn { get { return _smartColumn; } }
        public object DisplayResult { get { return _displayResult; } set { _displayResult = value; } }
        /// <summary>
        /// True when the handler set the flag or gave any non-null DisplayResult, so setting
        /// DisplayResult alone is enough to switch binding to it.
        /// </summary>
        public bool BindDisplayResultInstead { get { return _bindDisplayResultInstead || _displayResult != null ; } set { _bindDisplayResultInstead = value; } }
        public CellDataBindingEventArgs(object DataSourceObject, DraveTor.Windows.Forms.SmartColumn SmartColumn)
        {
            _dataSourceObject = DataSourceObject;
            _smartColumn = SmartColumn;
        }
    }
}
