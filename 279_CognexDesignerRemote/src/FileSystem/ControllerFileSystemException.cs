/*
 * Exception type for controller file system errors, with the usual message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.Remote.FileSystem
{
    public class ControllerFileSystemException : Exception
    {
        public ControllerFileSystemException()
        {
        }

        public ControllerFileSystemException(string message) : base(message)
        {
        }

        public ControllerFileSystemException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the base Exception restore its message and inner exception from serialized data.
        /// </summary>
        public ControllerFileSystemException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
