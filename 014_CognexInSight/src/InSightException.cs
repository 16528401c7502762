/*
 * Defines the abstract base exceptions for the In-Sight library: SolmetorCommunicationException
 * derives from SolmetorException and adds only pass-through constructors. Neither constructor
 * chain sets an error code, so derived types assign HResult themselves, and ErrorNumber reports
 * that code as a SolmetorInSightError.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
	/// <exclude/>
	[Serializable]
	[ComVisible(false)]
	public abstract class SolmetorException : Exception
	{
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorException()
		{
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorException(string message) : base(message)
		{
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorException(string message, Exception innerException) : base(message, innerException)
		{
		}
		/// <exclude/>
		public SolmetorInSightError ErrorNumber
		{
			get
			{
				// The cast does no validation, so any HResult value converts, even one the enum
				// does not name; if a subclass never assigns HResult, this returns the default
				// that Exception sets.
				return (SolmetorInSightError)HResult;
			}
		}
	}

	/// <exclude/>
	[Serializable]
	[ComVisible(false)]
	public abstract class SolmetorCommunicationException : SolmetorException
	{
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCommunicationException()
		{
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCommunicationException(string message) : base(message)
		{
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCommunicationException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
