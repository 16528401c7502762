using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex Telvaren exception indicating a USB drive could not be found.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenUSBDriveNotFoundException : TelvarenException {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class.
        /// </summary>
        public TelvarenUSBDriveNotFoundException() : this(Strings.USBDriveNotFoundException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TelvarenUSBDriveNotFoundException(string message) : base(message) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TelvarenUSBDriveNotFoundException(string message, Exception innerException) : base(message, innerException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that caused this exception.</param>
        public TelvarenUSBDriveNotFoundException(Exception innerException) : base(Strings.USBDriveNotFoundException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // The inner-exception constructor uses the USBDriveNotFoundException message text and
            // reports the USB drive error code.
            get { return (int)TelvarenErrorNumbers.USBDriveNotFoundException; }
        }
    }
}
