using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex TELVAREN exception thrown when a communication error occurs while attempting a set or
    /// refresh call.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenCommunicationException : TelvarenException {
        /// <summary>
        /// Creates a new Telvaren CommunicationException.
        /// </summary>
        public TelvarenCommunicationException() : this(Strings.CommunicationException) { }

        /// <summary>
        /// Creates a new Telvaren CommunicationException with the specified
        /// exception message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public TelvarenCommunicationException(string message) : base(message) { }

        /// <summary>
        /// Creates a new Telvaren CommunicationException with the specified
        /// exception message and inner exception.self.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenCommunicationException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Creates a new Telvaren CommunicationException.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenCommunicationException(Exception innerException) : base(Strings.CommunicationException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // This code is shared by the default, message and inner-exception constructors alike.
            get { return (int)TelvarenErrorNumbers.CommunicationException; }
        }
    }
}
