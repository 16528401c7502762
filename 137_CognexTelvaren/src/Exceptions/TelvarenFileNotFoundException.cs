using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The network file could not be found.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenFileNotFoundException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenFileNotFoundException()
            : this(Cognex.Telvaren.Common.Strings.FileNotFoundException)
        {
        }

        /// <summary>
        /// Defaults to empty, so NetworkErrorMessage is never null unless null is passed in
        /// explicitly.
        /// </summary>
        readonly string _networkErrorMessage = string.Empty;

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenFileNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message"> A string that describes this exception.</param>
        /// <param name="networkErrorMessage">Network error message.</param>
        public TelvarenFileNotFoundException(string message, string networkErrorMessage)
            : base(message)
        {
            // This is the only constructor that sets the network detail; all others leave it
            // empty.
            _networkErrorMessage = networkErrorMessage;
        }
        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenFileNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenFileNotFoundException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.FileNotFoundException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // This code is the same whether or not a network error message was supplied.
                return (int)TelvarenErrorNumbers.FileNotFoundException;
            }
        }

        /// <summary>
        ///  Gets the network error message.
        /// </summary>
        public string NetworkErrorMessage
        {
            get
            {
                // Kept separate from Message so callers can show the low-level network reason on
                // its own.
                return _networkErrorMessage;
            }
        }
    }
}
