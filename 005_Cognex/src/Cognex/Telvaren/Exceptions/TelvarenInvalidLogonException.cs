using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when a session has an invalid logon.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenInvalidLogonException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class.
        /// </summary>
        public TelvarenInvalidLogonException() : this(Strings.InvalidLogonException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenInvalidLogonException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenInvalidLogonException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenInvalidLogonException(Exception innerException)
            : base(Strings.InvalidLogonException, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed and distinct from the "already connected" and "not
            // connected" numbers.
            get { return -2147221503; }
        }
    }
}
