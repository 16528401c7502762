/*
 * Base event data that carries one untyped Value for changes to a precision IO event collection.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using System;

    public abstract class PrecisionIOEventCollectionChangedEventArgs : EventArgs
    {
        private object _eventargValue;

        public object Value
        {
            get { return _eventargValue;   }
            set { _eventargValue = value; }
        }
    }
}
