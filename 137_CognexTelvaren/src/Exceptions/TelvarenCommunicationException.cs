using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// An error occurred while communicating with the Cognex In-Sight vision system.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenCommunicationException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenCommunicationException()
            : this (Cognex.Telvaren.Common.Strings.CommunicationException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenCommunicationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenCommunicationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenCommunicationException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.CommunicationException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // TelvarenTimeoutException inherits this value, so a timeout cannot be told apart
                // from other communication errors by code alone, only by type.
                return (int)TelvarenHResult.TELVAREN_E_COMMUNICATION;
            }
        }
    }
}
