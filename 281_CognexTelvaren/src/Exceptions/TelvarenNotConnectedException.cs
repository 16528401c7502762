using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex TELVAREN exception indicating the Device dropped the connection.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenNotConnectedException : TelvarenException {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class.
        /// </summary>
        public TelvarenNotConnectedException() : this(Strings.NotConnectedException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TelvarenNotConnectedException(string message) : base(message) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TelvarenNotConnectedException(string message, Exception innerException) : base(message, innerException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenNotConnectedException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that caused this exception.</param>
        public TelvarenNotConnectedException(Exception innerException) : base(Strings.NotConnectedException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // This code matches the value that the base constructors store in HResult.
            get { return (int)TelvarenErrorNumbers.NotConnectedException; }
        }
    }
}
