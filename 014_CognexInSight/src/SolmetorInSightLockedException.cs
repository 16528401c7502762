#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an attempt to access a locked <see cref="SolmetorInSight"/> occurs.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorInSightLockedException : SolmetorCommunicationException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorInSightLockedException"/> instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInSightLockedException()
            : base(Cognex.InSight.Internal.Resources.Strings.InSightLockedException())
        {
            // 0x80040003 identifies a locked sensor, and the class derives from
            // SolmetorCommunicationException, so handlers catching that base also receive it.
            HResult = unchecked((int)0x80040003);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorInSightLockedException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInSightLockedException(string message)
            : base(message)
        {
            // The error code is independent of the message text.
            HResult = unchecked((int)0x80040003);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorInSightLockedException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInSightLockedException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            // The inner exception does not change the code.
            HResult = unchecked((int)0x80040003);
        }
    }//end class SolmetorInSightLockedException
}//end namespace Cognex.InSight
