using System;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a the file or the xml does not match a telvaren configuration.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenConfigurationException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenConfigurationException"/> class
        /// with a specified file name.
        /// </summary>
        /// <param name="fileName">The name of the file.</param>
        public TelvarenConfigurationException(string fileName)
            : base(string.Format(Strings.ConfigurationException_1, fileName))
        {
            // The file name is stored but no member reads it back, so callers can only see it
            // through the message.
            _fileName = fileName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenConfigurationException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="fileName">The name of the file.</param>
        public TelvarenConfigurationException(string message, string fileName)
            : base(message)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenConfigurationException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="innerException">The inner exception causing this exception to be thrown.</param>
        public TelvarenConfigurationException(string message, string fileName, Exception innerException)
          : base(message, innerException)
        {
          _fileName = fileName;
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed for this type and must stay distinct from the other
            // exception types.
            get { return -2147217406; }
        }

        private string _fileName;
    }
}
