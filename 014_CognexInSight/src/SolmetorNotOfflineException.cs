#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an attempt is made to alter the resulting image of a local file sensor.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorNotOfflineException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorNotOfflineException"/> instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotOfflineException()
            : base(Cognex.InSight.Internal.Resources.Strings.NotOfflineException())
        {
            // 0x80040009 is this class's fixed code.
            HResult = unchecked((int)0x80040009);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorNotOfflineException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotOfflineException(string message)
            : base(message)
        {
            // The code is independent of the message.
            HResult = unchecked((int)0x80040009);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorNotOfflineException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotOfflineException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            // The inner exception does not change the code.
            HResult = unchecked((int)0x80040009);
        }
    }//end class SolmetorNotOfflineException
}//end namespace Cognex.InSight
