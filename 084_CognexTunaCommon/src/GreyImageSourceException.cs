/*
 * Defines an exception for grey image source failures with the usual four constructors: empty,
 * message only, message with inner exception, and serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Tuna.Common
{
    public class GreyImageSourceException : Exception
    {
        public GreyImageSourceException()
        {
        }

        public GreyImageSourceException(string message)
            : base(message)
        {
        }

        public GreyImageSourceException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data through the base Exception constructor.
        /// </summary>
        protected GreyImageSourceException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
