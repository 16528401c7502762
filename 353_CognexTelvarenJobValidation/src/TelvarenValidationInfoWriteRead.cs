/*
 * Implements ITelvarenUserCredentials explicitly over the serialized credential properties and
 * holds format constants.
 */
using System;

using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation
{
    public partial class TelvarenValidationInfo : ITelvarenUserCredentials
    {
        #region Properties
        string ITelvarenUserCredentials.UserName { get { return UserName; } }
        /// <summary>
        /// Returns the plain password, decrypted from Password on first access.
        /// </summary>
        string ITelvarenUserCredentials.Password { get { return PasswordInternal; } }
        string ITelvarenUserCredentials.Domain { get { return Domain; } }
        int ITelvarenUserCredentials.FtpPortNumber { get { return FtpPortNumber; } }

        #endregion

        #region Constants
        private const string ValidationKey = "VALD";

        /// <summary>
        /// Version given to new instances before any document sets one.
        /// </summary>
        private static readonly Version __latestVersion = new Version(1, 0);

        #endregion
    }
}
