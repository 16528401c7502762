/*
 * Exception for failed reference navigation, with the usual four constructors: empty, message
 * only, message with an inner exception, and a protected serialization constructor.
 */
using System.Runtime.Serialization;
using System;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    public class ReferenceNavigationException : Exception
    {
        public ReferenceNavigationException()
        {
            
        }

        public ReferenceNavigationException(string message) : base(message)
        {
        }

        public ReferenceNavigationException(string message, Exception innerException) : base(message, innerException)
        {

        }

        /// <summary>
        /// Lets the runtime rebuild the exception from serialized data; it only forwards to
        /// Exception.
        /// </summary>
        protected ReferenceNavigationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
