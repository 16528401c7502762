using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The Telvaren could not connect successfully to the In-Sight vision system because
    /// the network pipe was not established successfully.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenNotConnectedException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenNotConnectedException()
            : this(Cognex.Telvaren.Common.Strings.NotConnectedException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenNotConnectedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenNotConnectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenNotConnectedException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.NotConnectedException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Distinct from TELVAREN_E_ALREADYCONNECTED and from the communication code used by
                // timeouts.
                return (int)TelvarenHResult.TELVAREN_E_NOT_CONNECTED;
            }
        }
    }
}
