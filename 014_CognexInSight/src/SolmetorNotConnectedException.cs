#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an attempt to access the sensor is made before a connection had been successfully established.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorNotConnectedException : SolmetorCommunicationException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorNotConnectedException"/> instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotConnectedException()
            : base(Cognex.InSight.Internal.Resources.Strings.NotConnectedException())
        {
            // 0x80040008 marks use before a connection exists; as a SolmetorCommunicationException it
            // is caught together with the network and locked errors.
            HResult = unchecked((int)0x80040008);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorNotConnectedException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotConnectedException(string message)
            : base(message)
        {
            // The code is independent of the message.
            HResult = unchecked((int)0x80040008);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorNotConnectedException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotConnectedException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            // The inner exception does not alter the code.
            HResult = unchecked((int)0x80040008);
        }
    }//end class SolmetorNotConnectedException
}//end namespace Cognex.InSight
