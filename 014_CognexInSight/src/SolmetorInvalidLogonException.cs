#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an attempt to connect a <see cref="SolmetorInSight"/> to a remote sensor specifies
    /// an unrecognized username or an incorrect password.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorInvalidLogonException : SolmetorException
    {
        /// <summary>
        /// Defaults to true, but every constructor overwrites it, so the default is never observed
        /// after construction.
        /// </summary>
        private readonly bool mIsInvalidUsername = true;

        /// <summary>
        /// Construct a <see cref="SolmetorInvalidLogonException"/> instance.
        /// </summary>
        /// <param name="isInvalidUsername">Indicates whether the logon failed due to invalid username or invalid password.  Set to <c>true</c> if the username is invalid.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidLogonException(bool isInvalidUsername)
            : base(Cognex.InSight.Internal.Resources.Strings.InvalidLogonException())
        {
            // 0x80040001 distinguishes a logon failure from the network code 0x80040000 one step
            // below it.
            HResult = unchecked((int)0x80040001);
            // A false value means the username was accepted and the password was the part that
            // failed.
            mIsInvalidUsername = isInvalidUsername;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorInvalidLogonException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="isInvalidUsername">Indicates whether the logon failed due to invalid username or invalid password.  Set to <c>true</c> if the username is invalid.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidLogonException(string message, bool isInvalidUsername)
            : base(message)
        {
            // The error code is fixed regardless of the message supplied, so callers should branch
            // on HResult or IsInvalidUsername, not on text.
            HResult = unchecked((int)0x80040001);
            mIsInvalidUsername = isInvalidUsername;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorInvalidLogonException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        /// <param name="isInvalidUsername">Indicates whether the logon failed due to invalid username or invalid password.  Set to <c>true</c> if the username is invalid.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidLogonException(string message, System.Exception innerException, bool isInvalidUsername)
            : base(message, innerException)
        {
            // Same code as the other constructors; the inner exception does not alter it.
            HResult = unchecked((int)0x80040001);
            mIsInvalidUsername = isInvalidUsername;
        }

        /// <summary>
        /// Indicates whether the logon failed due to an invalid username or an invalid password.
        /// </summary>
        /// <value>Is <c>true</c> if the username is invalid; otherwise, it is <c>false</c>.</value>
        public bool IsInvalidUsername
        {
            get
            {
                // Read-only after construction, so the username/password distinction cannot change
                // while the exception propagates.
                return mIsInvalidUsername;
            }
        }
    }//end class SolmetorInvalidLogonException
}//end namespace Cognex.InSight
