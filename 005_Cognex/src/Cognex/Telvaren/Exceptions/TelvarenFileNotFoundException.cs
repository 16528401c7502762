using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a specific file or package is not found.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenFileNotFoundException : TelvarenException
    {
        /// <summary>Initializes a new instance of the
        /// TelvarenFileNotFoundException class.</summary>
        public TelvarenFileNotFoundException() : this(Strings.FileNotFoundException)
        {
        }

        /// <summary>Initializes a new instance of the
        /// TelvarenFileNotFoundException class with a specified error message.</summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenFileNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// This defaults to an empty string, so NetworkErrorMessage never returns null unless a
        /// caller passes null to the two-string constructor.
        /// </summary>
        private readonly string _networkErrorMessage = string.Empty;
        /// <summary>
        /// Initializes a new instance of the 
        /// TelvarenFileNotFoundException class with a specified error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="networkErrorMessage">Network error message associated with the exception.</param>
        public TelvarenFileNotFoundException(string message, string networkErrorMessage)
          : base(message)
        {
          _networkErrorMessage = networkErrorMessage;
        }
        /// <summary>
        /// Gets the network error message associated with a TelvarenFileNotFoundException.
        /// </summary>
        public string NetworkErrorMessage
        {
          get
          {
            // All constructors except the two-string one leave this as an empty string.
            return _networkErrorMessage;
          }
        }

        /// <summary>Initializes a new instance of the
        /// TelvarenFileNotFoundException class with a specified error message and
        /// a reference to the inner exception that is the cause of this exception.</summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenFileNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Initializes a new instance of the
        /// TelvarenFileNotFoundException class with a reference to the inner
        /// exception that is the cause of this exception.</summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenFileNotFoundException(Exception innerException)
            : base(Strings.FileNotFoundException, innerException)
        {
        }

        /// <summary>The error number.</summary>
        public override int ErrorNumber
        {
            // This error number is fixed and identifies this type through HResult.
            get { return -2147221498; }
        }
    }
}
