using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// An exception that is thrown when a user exceeds the number of allowed
    /// simultaneous connections. 
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenLimitExceededException : TelvarenException {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class.
        /// </summary>
        public TelvarenLimitExceededException() : this(Strings.LimitExceededException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TelvarenLimitExceededException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TelvarenLimitExceededException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenLimitExceededException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that caused this exception.</param>
        public TelvarenLimitExceededException(Exception innerException) : base(Strings.LimitExceededException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // The default and inner-exception-only constructors use LimitExceededException text.
            get { return (int)TelvarenErrorNumbers.LimitExceededException; }
        }
    }
}
