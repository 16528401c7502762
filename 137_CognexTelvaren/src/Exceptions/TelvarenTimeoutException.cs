using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// A time out occurred while waiting for a response from the server.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public sealed class TelvarenTimeoutException : TelvarenCommunicationException
    {
        /// <summary>
        /// The constructors are internal, so only this assembly creates timeouts; the type is
        /// sealed.
        /// </summary>
        internal TelvarenTimeoutException() : base(Cognex.Telvaren.Common.Strings.TimeoutException)
        {
        }

        /// <summary>
        /// Passing through the base constructor keeps HResult equal to the communication code.
        /// </summary>
        internal TelvarenTimeoutException(string message) : base(message)
        {
        }

        /// <summary>
        /// Carries the underlying cause without changing the error code.
        /// </summary>
        internal TelvarenTimeoutException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
