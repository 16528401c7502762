using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The logon or password information is not accepted by the server.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenInvalidLogonException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenInvalidLogonException() :
            this(Cognex.Telvaren.Common.Strings.InvalidLogonException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenInvalidLogonException(string message) :
            base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenInvalidLogonException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenInvalidLogonException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.InvalidLogonException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // This is the code a caller sees for every rejected logon, whatever the underlying
                // cause.
                return (int)TelvarenHResult.TELVAREN_E_INVALID_LOGON;
            }
        }
    }
}
