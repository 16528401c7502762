using System;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// Represents device connection exception.
    /// </summary>
    public class DeviceConnectionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of DeviceConnectionException.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public DeviceConnectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of DeviceConnectionException.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Inner exception.</param>
        public DeviceConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
