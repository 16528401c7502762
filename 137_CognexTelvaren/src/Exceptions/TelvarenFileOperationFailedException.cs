using System;


namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// File operation failed.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenFileOperationFailedException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenFileOperationFailedException()
            : this(Cognex.Telvaren.Common.Strings.FileOperationFailedException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenFileOperationFailedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenFileOperationFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenFileOperationFailedException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.FileOperationFailedException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // One shared code for every kind of file operation failure; the message carries
                // the specifics.
                return (int)TelvarenErrorNumbers.FileOperationFailedException;
            }
        }
    }
}
