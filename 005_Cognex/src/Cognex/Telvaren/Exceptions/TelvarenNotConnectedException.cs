using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when a session is not connected.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenNotConnectedException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class.
        /// </summary>
        public TelvarenNotConnectedException() : this(Strings.NotConnectedException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenNotConnectedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenNotConnectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenNotConnectedException(Exception innerException)
            : base(Strings.NotConnectedException, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed and distinct from the "already connected" number.
            get { return -2147221496; }
        }
    }
}
