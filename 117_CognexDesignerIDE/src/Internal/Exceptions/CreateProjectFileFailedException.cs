/*
 * Exception for failures creating a project file, with the four usual constructors, including the
 * serialization one for rebuilding from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Internal.Exceptions
{
    public class CreateProjectFileFailedException : Exception
    {
        public CreateProjectFileFailedException() { }

        public CreateProjectFileFailedException(string message) : base(message) { }

        /// <summary>
        /// Keeps the underlying failure as InnerException.
        /// </summary>
        public CreateProjectFileFailedException(string message, Exception innerException) : base(message, innerException) { }

        public CreateProjectFileFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
