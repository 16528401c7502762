using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// This exception is thrown when an error occurs while loading a configuration file.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenConfigurationException : TelvarenException {
        /// <summary>
        /// Set after the base constructor has run. It is null only if a caller passes null.
        /// </summary>
        string _fileName;

        #region Constructors

        /// <summary>
        /// Creates a new Telvaren Camera InvalidConfigurationException with the specified
        /// exception message.
        /// </summary>
        /// <param name="fileName">The name of the configuration file being loaded.</param>
        public TelvarenConfigurationException(string fileName)
            :
            base(string.Format(Strings.ConfigurationException_1, fileName)) {
            // The formatted message and the stored name both come from the same fileName argument.
            _fileName = fileName;
        }

        /// <summary>
        /// Creates a new Telvaren Camera InvalidConfigurationException with the specified
        /// exception message.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="fileName">The name of the configuration file being loaded.</param>
        public TelvarenConfigurationException(string message, string fileName) : base(message) {
            // The message is taken as given, so fileName is not inserted into it here.
            _fileName = fileName;
        }

        /// <summary>
        /// Creates a new Telvaren Camera InvalidConfigurationException with the specified
        /// exception message and inner exception.self.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="fileName">The name of the configuration file being loaded.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenConfigurationException(string message, string fileName, Exception innerException)
            : base(message, innerException) {
            // This is the only constructor that keeps an inner exception. fileName is stored but
            // not inserted into the message.
            _fileName = fileName;
        }

        #endregion Constructors
        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // This is read while the base constructor is running, so it must not depend on
            // _fileName.
            get { return (int) TelvarenErrorNumbers.ConfigurationException; }
        }

    }
}
