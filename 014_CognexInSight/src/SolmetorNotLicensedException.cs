#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an error occurs with external code protection licensing.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorNotLicensedException : SolmetorException, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Unlike the others this code sits at 0x80041000, outside the 0x800400xx sequence, and is
        /// named once as a constant so all three constructors share it.
        /// </summary>
        private const int NotLicensedException = unchecked((int)0x80041000);

        /// <summary>
        /// Construct a <see cref="SolmetorNotLicensedException"/> instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotLicensedException()
        {
            // The base constructor gets no message here, so the text comes from the base default
            // rather than a resource string.
            HResult = NotLicensedException;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorNotLicensedException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotLicensedException(string message)
            : base(message)
        {
            // The code stays fixed for a custom message.
            HResult = NotLicensedException;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorNotLicensedException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotLicensedException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            // The inner exception does not change the code.
            HResult = NotLicensedException;
        }
    }//end class SolmetorNotLicensedException
}//end namespace Cognex.InSight
