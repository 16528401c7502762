using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when a PLC service is not supported.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenServiceNotSupportedException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class.
        /// </summary>
        public TelvarenServiceNotSupportedException() : this("The requested service is not supported by the camera.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenServiceNotSupportedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenServiceNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenServiceNotSupportedException(Exception innerException)
            : base("The requested service is not supported by the camera.", innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed and separates this type from
            // TelvarenNotConnectedException.
            get { return -2147217404; }
        }
    }
}
