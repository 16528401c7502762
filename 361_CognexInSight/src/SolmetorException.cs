using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.InSight
{
    /// <summary>
    /// The base exception class for all exceptions that are related to InSight operations
    /// </summary>
	[Serializable()]
	[ComVisible(false)]
	public abstract class SolmetorException : Exception
	{
		/// <summary>
		/// Constructor for SolmetorException.  Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorException()
		{ }

		/// <summary>
		/// Constructor for SolmetorException that takes a message string. Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Constructor for SolmetorException that takes a message string and an inner exception.
		/// Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Constructor for SolmetorException that takes serialization information
		/// Do not call explicitly
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected SolmetorException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

        /// <summary>
        /// The SolmetorInSightError error number that is associated with the exception.  This
        /// error number indicates the type of error that has occurred.
        /// </summary>
		public SolmetorInSightError ErrorNumber
		{
			// There is no separate field for the error number. It is the Exception HResult
			// reinterpreted, so whatever a subclass writes to HResult decides this value.
			get
			{
				// The cast does not check the value. An HResult that matches no SolmetorInSightError
				// member comes back as an undefined enum value instead of throwing.
				return (SolmetorInSightError)HResult;
			}
		}
	}
}
