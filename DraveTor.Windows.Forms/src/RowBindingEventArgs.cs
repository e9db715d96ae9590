/*
 * Carries a source object and its row appearance to a row-binding handler, which can change the
 * appearance and the priority flag.
 */
using System;

namespace DraveTor.Windows.Forms
{
    public class RowBindingEventArgs : System.EventArgs
    {
        private DevExpress.Utils.AppearanceObject _rowAppearance;
        private object _dataSourceObject;
        private bool _highPriority;
        public DevExpress.Utils.AppearanceObject RowAppearance { get { return _rowAppearance; } }
        public object DataSourceObject { get { return _dataSourceObject; } }
        /// <summary>
        /// Starts as the constructor's value and can be changed by the handler.
        /// </summary>
        public bool HighPriority { get { return _highPriority; } set { _highPriority = value; } }
        public RowBindingEventArgs(object DataSourceObject, DevExpress.Utils.AppearanceObject RowAppearance, bool HighPriority)
        {
            this._dataSourceObject = DataSourceObject;
            this._rowAppearance = RowAppearance;
            this._highPriority = HighPriority;
        }
    }
}
