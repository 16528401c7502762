#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an attempt to acquire a resulting image from a sensor fails.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorLiveAcquisitionException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorLiveAcquisitionException"/> instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorLiveAcquisitionException()
            : base(Cognex.InSight.Internal.Resources.Strings.LiveAcquisitionException())
        {
            // 0x8004000A identifies an acquisition failure, separate from network or connection
            // codes.
            HResult = unchecked((int)0x8004000A);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorLiveAcquisitionException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorLiveAcquisitionException(string message)
            : base(message)
        {
            // The code stays fixed for a custom message.
            HResult = unchecked((int)0x8004000A);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorLiveAcquisitionException"/> instance  with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorLiveAcquisitionException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            // The inner exception does not change the code.
            HResult = unchecked((int)0x8004000A);
        }
    }//end class SolmetorLiveAcquisitionException
}//end namespace Cognex.InSight
