using System;
using System.Net.Sockets;

using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when a specific symbolic tag is not found.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenSymbolicTagNotFoundException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSymbolicTagNotFoundException"/> class.
        /// </summary>
        public TelvarenSymbolicTagNotFoundException() : this(Strings.SymbolicTagNotFoundException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSymbolicTagNotFoundException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        protected TelvarenSymbolicTagNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSymbolicTagNotFoundException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        protected TelvarenSymbolicTagNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed for this type.
            get { return -2147217400; }
        }
    }
}
