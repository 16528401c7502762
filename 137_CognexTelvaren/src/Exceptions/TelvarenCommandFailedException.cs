using System;


namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The command operation failed on the server.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenCommandFailedException : TelvarenException
    {
        /// <summary>
        /// Set once in the constructor; unrelated to ErrorNumber, which is fixed for this type.
        /// </summary>
        readonly int _systemErrorCode;

        /// <summary>
        /// Creates an instance of this exception with specific system error code
        /// and error message.
        /// </summary>
        /// <param name="systemErrorCode"> System error code </param>
        /// <param name="errorMessage"> system error message  </param>

        public TelvarenCommandFailedException(int systemErrorCode, string errorMessage)
            : base(errorMessage)
        {
            // Kept as given; no range or sign is checked.
            _systemErrorCode = systemErrorCode;
        }

        /// <summary>
        /// Associated system error code.
        /// </summary>
        public int SystemErrorCode
        {
            get
            {
                // Reports the server's own code, as opposed to the library-wide code in
                // ErrorNumber.
                return _systemErrorCode;
            }
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Every command failure shares this code; SystemErrorCode tells them apart.
                return (int)TelvarenHResult.TELVAREN_E_COMMANDFAILED;
            }
        }
    }
}
