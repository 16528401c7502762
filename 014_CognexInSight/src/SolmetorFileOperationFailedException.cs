#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when a file access operation fails, but the reason cannot be more precisely analyzed.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorFileOperationFailedException : SolmetorException
    {
        /// <summary>
        /// Construct a <see cref="SolmetorFileOperationFailedException"/> instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException()
            : base(Cognex.InSight.Internal.Resources.Strings.FileOperationFailedException())
        {
			// 0x80040007 is the catch-all file failure code, distinct from file-not-found
			// (0x80040006).
			HResult = unchecked((int)0x80040007);
        }

        /// <summary>
        /// Construct a <see cref="SolmetorFileOperationFailedException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException(string message)
            : base(message)
        {
			// The code stays fixed regardless of the message.
			HResult = unchecked((int)0x80040007);
        }

        /// <summary>
		/// Construct a <see cref="SolmetorFileOperationFailedException"/> instance with an inner exception.
		/// </summary>
		/// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException(System.Exception innerException)
            : base(Cognex.InSight.Internal.Resources.Strings.FileOperationFailedException(), innerException)
        {
            // Keeps the default resource message while attaching the underlying cause.
            HResult = unchecked((int)0x80040007);
        }

        /// <summary>
		/// Construct a <see cref="SolmetorFileOperationFailedException"/> instance with a specified error message and inner exception.
		/// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException(string message, System.Exception innerException)
            : base(message, innerException)
        {
			// Same code as the other overloads.
			HResult = unchecked((int)0x80040007);
        }
	}//end class SolmetorFileOperationFailedException
}//end namespace Cognex.InSight
