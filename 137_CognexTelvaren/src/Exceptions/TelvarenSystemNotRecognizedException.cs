using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The vision system is not recognized by Telvaren.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenSystemNotRecognizedException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception.
        /// </summary>
        public TelvarenSystemNotRecognizedException()
            : base(Cognex.Telvaren.Common.Strings.NotRecognizedException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenSystemNotRecognizedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenSystemNotRecognizedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenSystemNotRecognizedException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.NotRecognizedException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // The parameterless constructor supplies no message, so the framework's default
                // text is used while HResult still gets this code.
                return (int)TelvarenHResult.TELVAREN_E_SYSTEM_NOT_RECOGNIZED;
            }
        }
    }
}
