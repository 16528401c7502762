using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown on communication timeout.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public sealed class TelvarenTimeoutException : TelvarenCommunicationException
    {
        /// <summary>
        /// All constructors are internal, so only this assembly can raise timeouts. ErrorNumber is
        /// inherited from TelvarenCommunicationException.
        /// </summary>
        internal TelvarenTimeoutException() : base (Strings.TimeoutException)
        {
        }

        internal TelvarenTimeoutException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The inner exception may be null.
        /// </summary>
        internal TelvarenTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
