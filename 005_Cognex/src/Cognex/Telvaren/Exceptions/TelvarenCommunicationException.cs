using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown on communication error.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenCommunicationException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCommunicationException"/> class.
        /// </summary>
        public TelvarenCommunicationException() : this(Strings.CommunicationException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCommunicationException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenCommunicationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCommunicationException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenCommunicationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCommunicationException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenCommunicationException(Exception innerException)
            : base(Strings.CommunicationException, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // Timeouts inherit this error number, because TelvarenTimeoutException does not
            // override it.
            get { return -2147221504; }
        }
    }
}
