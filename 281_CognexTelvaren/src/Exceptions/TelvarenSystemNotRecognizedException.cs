using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex TELVAREN exception thrown when a camera system could not be recognized.
    /// </summary>
    [Serializable]
    public class TelvarenSystemNotRecognizedException : TelvarenException {
        /// <summary>
        /// Creates a new Telvaren SystemNotRecognizedException.
        /// </summary>
        public TelvarenSystemNotRecognizedException() : base(Strings.NotRecognizedException) { }

        /// <summary>
        /// Creates a new Telvaren SystemNotRecognizedException with the specified
        /// exception message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public TelvarenSystemNotRecognizedException(string message) : base(message) { }

        /// <summary>
        /// Creates a new Telvaren SystemNotRecognizedException with the specified
        /// exception message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenSystemNotRecognizedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Creates a new TelvarenSystemNotRecognizedException.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenSystemNotRecognizedException(Exception innerException) : base(Strings.NotRecognizedException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // The parameterless constructor passes the not-recognized text, like the
            // inner-exception one.
            get { return (int)TelvarenErrorNumbers.SystemNotRecognizedException; }
        }
    }
}
