using System;
using System.Net.Sockets;

using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a file operation failed because
    /// of file system error.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenFileOperationFailedException : TelvarenException
    {
        /// <summary>Initializes a new instance of the
        /// TelvarenFileOperationFailedException class.</summary>
        public TelvarenFileOperationFailedException() : this(Strings.FileOperationFailedException)
        {
        }

        /// <summary>Initializes a new instance of the
        /// TelvarenFileOperationFailedException class with a specified error message.</summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenFileOperationFailedException(string message)
            : base(message)
        {
        }

        /// <summary>Initializes a new instance of the
        /// TelvarenFileOperationFailedException class with a specified error message and
        /// a reference to the inner exception that is the cause of this exception.</summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenFileOperationFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Initializes a new instance of the
        /// TelvarenFileOperationFailedException class with a reference to the inner
        /// exception that is the cause of this exception.</summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenFileOperationFailedException(Exception innerException)
            : base(Strings.FileOperationFailedException, innerException)
        {
        }

        /// <summary>The error number.</summary>
        public override int ErrorNumber
        {
            // This error number is fixed and distinct from the "file not found" number, so callers
            // can tell the two cases apart.
            get { return -2147221497; }
        }
    }
}
