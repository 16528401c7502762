using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// An error occurred while using a configuration file.
    /// See <see cref="Telvaren.ImportConfiguration"/> and <see cref="Telvaren.ExportConfiguration"/>.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenConfigurationException : TelvarenException
    {
        /// <summary>
        /// Stored by every constructor but not exposed through any member shown here.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Creates an instance of this exception with specific filename to indicate
        /// the invalid configuration file.
        /// </summary>
        /// <param name="fileName">The invalid configuration filename.</param>
        public TelvarenConfigurationException(String fileName) : base(string.Format(Cognex.Telvaren.Common.Strings.ConfigurationException_1, fileName))
        {
            // The name is also formatted into the message text, so it is stored in both places.
            this._fileName = fileName;
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and filename to
        /// indicate the invalid configuration file.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="fileName">The invalid configuration filename.</param>
        public TelvarenConfigurationException(string message, string fileName)
            : base(message)
        {
            // Here the message is taken as given; the file name is not inserted into it.
            this._fileName = fileName;
        }

        /// <summary>
        /// Creates an instance of this exception with specific message, filename and
        /// inner exception to indicate the invalid configuration file.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="fileName">The invalid configuration filename.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenConfigurationException(string message, string fileName, Exception innerException)
            : base(message, innerException)
        {
            // The inner exception keeps the underlying cause of the configuration failure.
            this._fileName = fileName;
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Set as HResult by the base constructor regardless of which overload is used.
                return (int)TelvarenErrorNumbers.ConfigurationException;
            }
        }
    }
}
