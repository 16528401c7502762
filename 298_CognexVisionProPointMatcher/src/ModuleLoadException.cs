/*
 * Exception raised when a C++ module fails to load. Its constructors pass the message and any
 * inner exception to Exception. Nested is fixed text for a second exception that follows the first
 * one.
 */
using System;
using System.Security;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.PointMatcher
{
    [Serializable]
    class ModuleLoadException : Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        /// <summary>
        /// Serialization rebuilds the exception from the stored data.
        /// </summary>
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ModuleLoadException(string message)
            : base(message)
        {
        }

    }
}
