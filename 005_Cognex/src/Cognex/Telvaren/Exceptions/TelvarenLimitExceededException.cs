using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when a call exceeds a specified limit.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenLimitExceededException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class.
        /// </summary>
        public TelvarenLimitExceededException() : this(Strings.LimitExceededException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenLimitExceededException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenLimitExceededException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenLimitExceededException(Exception innerException)
            : base(Strings.LimitExceededException, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed for this type.
            get { return -2147217401; }
        }
    }
}
