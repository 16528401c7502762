/*
 * Holds the outcome of one read or write at a path: the value, or the exception that stopped it.
 */
using System;

namespace Cognex.Designer.Devices
{
    public class ReadWriteResult
    {
        private string path;
        private object writeValue;
        private Exception exception;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public object Value
        {
            get { return writeValue; }
            set { writeValue = value; }
        }

        /// <summary>
        /// Derived from Exception alone; ErrorMessage likewise gives an empty string instead of
        /// null when there is none.
        /// </summary>
        public bool HasError
        {
            get { return !(Exception == null); }
        }

        public string ErrorMessage
        {
            get { return Exception != null ? Exception.Message : string.Empty; }
        }

        public Exception Exception
        {
            get { return exception; }
            set { exception = value; }
        }
    }
}
