using Cognex.Designer.Devices.Internal;
using System;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Device read and write result.
    /// </summary>
    public class ReadWriteResult
    {
        /// <summary>
        /// A result carries either a value or an exception; HasError and ErrorMessage are both
        /// derived from Exception alone.
        /// </summary>
        private string _path;
        private object _value;
        private Exception _exception;

        /// <summary>
        /// Parameter Path.
        /// </summary>
        public string Path { get { return _path; } set { _path = value; } }

        /// <summary>
        /// The parameter value.
        /// </summary>
        public object Value { get { return _value; } set { _value = value; } }

        /// <summary>
        /// True if an error occurred during a read or write.
        /// </summary>
        public bool HasError { get { return Exception != null; } }

        /// <summary>
        /// The read or write exception error message, or an empty string 
        /// if there is no read or write exception.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                // Never returns null, so callers can show the message without a null check.
                if (Exception != null)
                {
                    return Exception.Message;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The read or write exception, if any.
        /// </summary>
        public Exception Exception { get { return _exception; } set { _exception = value; } }
    }
}
