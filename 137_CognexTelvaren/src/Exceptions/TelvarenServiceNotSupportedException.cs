using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The In-Sight vision system doesn't support the requested service.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenServiceNotSupportedException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenServiceNotSupportedException()
            : this(Cognex.Telvaren.Common.Strings.NotConnectedException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenServiceNotSupportedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenServiceNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenServiceNotSupportedException(Exception innerException)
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
                // The default constructors reuse the not-connected message text, so the message
                // can be misleading; rely on this code to identify the condition.
                return (int)TelvarenHResult.TELVAREN_E_SERVICE_NOT_SUPPORTED;
            }
        }
    }
}
