using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// Error occurred because the connection was already established.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenAlreadyConnectedException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception</param>
        public TelvarenAlreadyConnectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Also copied into Exception.HResult by the base constructor.
                return (int)TelvarenHResult.TELVAREN_E_ALREADYCONNECTED;
            }
        }
    }
}
