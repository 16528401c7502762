using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex TELVAREN exception indicating the passed credentials fail to authenticate.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenInvalidLogonException : TelvarenException {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class.
        /// </summary>
        public TelvarenInvalidLogonException() : this(Strings.InvalidLogonException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TelvarenInvalidLogonException(string message) : base(message) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TelvarenInvalidLogonException(string message, Exception innerException) : base(message, innerException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidLogonException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that caused this exception.</param>
        public TelvarenInvalidLogonException(Exception innerException) : base(Strings.InvalidLogonException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // The default and inner-exception-only constructors share the same message text.
            get { return (int)TelvarenErrorNumbers.InvalidLogonException; }
        }
    }
}
