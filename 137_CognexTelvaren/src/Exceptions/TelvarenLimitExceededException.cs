using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The result exceeded the built-in limits for bytes or strings.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenLimitExceededException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenLimitExceededException() :
            this(Cognex.Telvaren.Common.Strings.LimitExceededException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenLimitExceededException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenLimitExceededException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenLimitExceededException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.LimitExceededException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Only the message distinguishes a byte limit from a string limit; the code is
                // shared.
                return (int)TelvarenHResult.TELVAREN_E_LIMIT_EXCEEDED;
            }
        }
    }
}
