using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex Telvaren exception indicating that the requested requested service isn't supported by the camera.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenServiceNotSupportedException : TelvarenException {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class.
        /// </summary>
        public TelvarenServiceNotSupportedException() : this("The requested service is not supported by the camera.") { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TelvarenServiceNotSupportedException(string message) : base(message) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TelvarenServiceNotSupportedException(string message, Exception innerException) : base(message, innerException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenServiceNotSupportedException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that caused this exception.</param>
        public TelvarenServiceNotSupportedException(Exception innerException) : base("The requested service is not supported by the camera.", innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // The default and inner-exception-only constructors use the service-not-supported message
            // text, and the code reported here is the service-not-supported one.
            get { return (int)TelvarenErrorNumbers.ServiceNotSupportedException; }
        }
    }
}
