using System;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// An exception that is thrown when connection or disconnection of a device has failed.
    /// </summary>
    public class DeviceConnectionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConnectionException"/> class.
        /// </summary>
        /// <param name="message">The message describing the exception.</param>
        public DeviceConnectionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConnectionException"/> class.
        /// </summary>
        /// <param name="message">The message describing the exception.</param>
        /// <param name="innerException">The inner exception that causes the current exception.</param>
        public DeviceConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
