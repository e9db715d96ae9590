/*
 * Carries the array of selected source objects to the event's handlers.
 */
using System;

namespace DraveTor.Windows.Forms {
    public class ObjectsSelectedEventArgs : System.EventArgs {
        private object[] _dataSourceObjects;
        public object[] DataSourceObjects { get { return _dataSourceObjects; } }
        public ObjectsSelectedEventArgs(object[] DataSourceObjects) : base() {
            _dataSourceObjects = DataSourceObjects;
        }
    }
}
