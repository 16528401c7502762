using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when the USB Drive is not found.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenUSBDriveNotFoundException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class.
        /// </summary>
        public TelvarenUSBDriveNotFoundException() : this(Strings.USBDriveNotFoundException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenUSBDriveNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenUSBDriveNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUSBDriveNotFoundException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenUSBDriveNotFoundException(Exception innerException)
            : base(Strings.USBDriveNotFoundException, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed and distinct from the "file not found" number.
            get { return -2147217402; }
        }
    }
}
