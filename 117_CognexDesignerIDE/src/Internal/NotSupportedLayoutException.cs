/*
 * Exception type carrying only the standard message and inner-exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Internal
{
    public class NotSupportedLayoutException : Exception
    {
        public NotSupportedLayoutException() { }

        public NotSupportedLayoutException(string message) : base(message) { }

        public NotSupportedLayoutException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Needed for binary serialization to rebuild the exception.
        /// </summary>
        protected NotSupportedLayoutException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
