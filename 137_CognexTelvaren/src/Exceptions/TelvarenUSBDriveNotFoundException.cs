using System;


namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// An error occurred while accessing USB device file system.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenUSBDriveNotFoundException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenUSBDriveNotFoundException()
            : this(Cognex.Telvaren.Common.Strings.USBDriveNotFoundException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenUSBDriveNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenUSBDriveNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenUSBDriveNotFoundException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.USBDriveNotFoundException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Used for failures accessing the USB drive's file system, not only when the drive
                // is absent.
                return (int)TelvarenHResult.TELVAREN_E_USB_DRIVE_NOT_FOUND;
            }
        }
    }
}
