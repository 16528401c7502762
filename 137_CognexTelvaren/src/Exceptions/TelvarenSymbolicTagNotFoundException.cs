using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The server did not have the requested symbolic tags.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenSymbolicTagNotFoundException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenSymbolicTagNotFoundException() :
            this(Cognex.Telvaren.Common.Strings.SymbolicTagNotFoundException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        protected TelvarenSymbolicTagNotFoundException(string message) :
            base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        protected TelvarenSymbolicTagNotFoundException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // The message overloads are protected, so outside code can only create this
                // exception with the default message.
                return (int)TelvarenHResult.TELVAREN_E_SYMBOLIC_TAG_NOT_FOUND;
            }
        }
    }
}
