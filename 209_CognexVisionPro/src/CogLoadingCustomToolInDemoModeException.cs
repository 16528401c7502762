#region Using directives

using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;

#endregion

namespace Cognex.VisionPro
{
    /// <summary>
    /// The exception thrown when a custom tool is loaded in Demo mode.
    /// </summary>
    internal class CogLoadingCustomToolInDemoModeException : CogException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogLoadingCustomToolInDemoModeException"/> class.
        /// </summary>
        public CogLoadingCustomToolInDemoModeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogLoadingCustomToolInDemoModeException"/> class
        /// with the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason
        /// for the exception.</param>
        public CogLoadingCustomToolInDemoModeException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogLoadingCustomToolInDemoModeException"/> class
        /// with the specified error message and inner exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason
        /// for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the
        /// current exception.</param>
        public CogLoadingCustomToolInDemoModeException(string message,
            Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogLoadingCustomToolInDemoModeException"/> class
        /// with serialized data.
        /// </summary>
        /// <param name="info">Holds the serialized object data about the exception.</param>
        /// <param name="ctxt">Contains contextual information about the source or destination
        /// of the exception.</param>
        protected CogLoadingCustomToolInDemoModeException(SerializationInfo info,
            StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
