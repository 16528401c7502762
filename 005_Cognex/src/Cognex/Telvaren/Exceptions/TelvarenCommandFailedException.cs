using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a command fails because of a specific error.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenCommandFailedException : TelvarenException
    {
        #region Private Data

        /// <summary>
        /// This holds the platform code passed in by the thrower. It is kept apart from
        /// ErrorNumber, which is the same for every instance of this type.
        /// </summary>
        private readonly int _systemErrorCode;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCommandFailedException"/> class.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="systemErrorCode">The system error code.</param>
        public TelvarenCommandFailedException(int systemErrorCode, string errorMessage)
          : base(errorMessage)
        {
          _systemErrorCode = systemErrorCode;
        }

        #region  Public Methods

        /// <summary>
        /// Gets the platform-specific error return code.
        /// </summary>
        public int SystemErrorCode
        {
          get { return _systemErrorCode; }
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This value is fixed and does not change with SystemErrorCode. Read SystemErrorCode
            // to get the platform-specific reason.
            get { return -2147217405; }
        }

        #endregion

    }
}
