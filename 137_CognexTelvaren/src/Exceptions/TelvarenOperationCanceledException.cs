using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The blocking method call was aborted due to a Cancel method.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenOperationCanceledException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenOperationCanceledException() :
            this(Cognex.Telvaren.Common.Strings.TheOperationWasCanceled)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenOperationCanceledException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenOperationCanceledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenOperationCanceledException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.TheOperationWasCanceled, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Callers can check this code to tell a user cancel apart from a real failure.
                return (int)TelvarenHResult.TELVAREN_E_USER_CANCELED;
            }
        }
    }
}
