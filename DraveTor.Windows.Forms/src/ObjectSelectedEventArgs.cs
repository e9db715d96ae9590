/*
 * Carries the single source object that was selected to the event's handlers.
 */
using System;

namespace DraveTor.Windows.Forms
{
    public class ObjectSelectedEventArgs : System.EventArgs
    {
        private object _dataSourceObject;
        public object DataSourceObject { get { return _dataSourceObject; } }
        public ObjectSelectedEventArgs(object DataSourceObject)
        {
            _dataSourceObject = DataSourceObject;
        }
    }
}
