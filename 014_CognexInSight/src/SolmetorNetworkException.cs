#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Thrown when a SOLMETOR network communications error occurs.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public sealed class SolmetorNetworkException : SolmetorCommunicationException
	{
        /// <summary>
		/// Construct a <see cref="SolmetorNetworkException"/> instance.
		/// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNetworkException()
            : base(Cognex.InSight.Internal.Resources.Strings.NetworkException())
        {
			// Every constructor in this class sets the same code, 0x80040000, so callers can match
			// on HResult whichever message or inner exception was supplied. The unchecked cast is
			// needed because the literal exceeds int.MaxValue; it becomes a negative int with the
			// high (failure) bit set.
			HResult = unchecked((int)0x80040000);
        }

        /// <summary>
		/// Construct a <see cref="SolmetorNetworkException"/> instance.
		/// </summary>
        /// <param name="message">The exception's message.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNetworkException(string message)
            : base(message)
        {
			// Kept identical to the parameterless constructor so a custom message does not change
			// the error code.
			HResult = unchecked((int)0x80040000);
        }

        /// <summary>
		/// Construct a <see cref="SolmetorNetworkException"/> instance.
		/// </summary>
        /// <param name="message">The exception's message.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNetworkException(string message, Exception innerException)
            : base(message, innerException)
        {
			// The inner exception is only carried along; the reported code stays 0x80040000 rather
			// than the inner exception's HResult.
			HResult = unchecked((int)0x80040000);
        }

		/// <summary>
		/// Construct a <see cref="SolmetorNetworkException"/> instance.
		/// </summary>
		/// <param name="innerException">The inner exception associated with this exception.</param>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorNetworkException(Exception innerException)
			: base(Cognex.InSight.Internal.Resources.Strings.NetworkException(), innerException)
		{
			// Uses the resource message but still the shared network error code.
			HResult = unchecked((int)0x80040000);
		}
	}//end class SolmetorNetworkException
}//end namespace Cognex.InSight
