using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex TELVAREN exception indicating a command has failed.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenCommandFailedException : TelvarenException {
        /// <summary>
        /// This is kept separately from HResult, which always holds the CommandFailedException
        /// code.
        /// </summary>
        int _systemErrorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCommandFailedException"/> class.
        /// </summary>
        /// <param name="systemErrorCode">Value indicating the system dependent error.</param>
        /// <param name="errorMessage">Message describing the error.</param>
        public TelvarenCommandFailedException(int systemErrorCode, string errorMessage)
            : base(errorMessage) {
            // This is the device's own error value, not an TelvarenErrorNumbers member.
            _systemErrorCode = systemErrorCode;
        }

        /// <summary>
        /// Value indicating the occurred error.
        /// </summary>
        /// <value>The system error code.</value>
        public int SystemErrorCode {
            get { return _systemErrorCode; }
        }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // Every command failure reports the same HResult. Use SystemErrorCode to tell them
            // apart.
            get { return (int)TelvarenErrorNumbers.CommandFailedException; }
        }
    }
}
