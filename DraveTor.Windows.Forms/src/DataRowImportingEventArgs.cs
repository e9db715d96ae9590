/*
 * Carries one imported row's index and its split string fields, letting a handler supply the built
 * item or mark the row handled.
 */
using System;
using System.Collections.Generic;

namespace DraveTor.Windows.Forms {
    public class DataRowImportingEventArgs : System.EventArgs {
        /// <summary>
        /// The -1 default is always overwritten by the constructor's RowIndex argument.
        /// </summary>
        private int _rowIndex = -1;
        private List<string> _dataRowElements;
        private bool _isHandled;
        private object _dataItem;
        public int RowIndex { get { return _rowIndex; } }
        public List<string> DataRowElements { get { return _dataRowElements; } }
        public bool IsHandled {
            get { return _isHandled; }
            set {
                _isHandled = value;
            }
        }
        /// <summary>
        /// Starts as the constructor's DataItem and can be replaced by the handler.
        /// </summary>
        public object DataItem { get { return _dataItem; } set { _dataItem = value; } }

        public DataRowImportingEventArgs(int RowIndex, List<string> DataRowElements, object DataItem) : base() {
            _rowIndex = RowIndex;
            _dataRowElements = DataRowElements;
            _dataItem = DataItem;
        }
    }
}
