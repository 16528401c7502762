using System;
using System.Net.Sockets;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a session is already connected.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenAlreadyConnectedException : TelvarenException
    {
        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed for this exception type. It must stay distinct from the
            // numbers of the other exception types and unchanged, because callers may test the
            // HResult.
            get { return -2147221502; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenAlreadyConnectedException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message indicating the reason for the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenAlreadyConnectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
