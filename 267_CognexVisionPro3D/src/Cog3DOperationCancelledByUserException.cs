using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Exception thrown when the Stop() method is called during an operation that may throw this exception.
	/// </summary>
	[Serializable]
	public class Cog3DOperationCancelledByUserException : Cog3DException
	{
		/// <summary>
		/// Create a <see cref="Cog3DOperationCancelledByUserException"/> object.  If required, this will ensure that the appropriate 
		/// base class constructors are used.
		/// </summary>
		/// <param name="info">All of the information necessary for deserializing the original object.</param>
		/// <param name="ctxt">Source if this serialization, necessary for deserializing this object.</param>
		protected Cog3DOperationCancelledByUserException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Create a <see cref="Cog3DOperationCancelledByUserException"/> object having an inner exception.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="innerException">innerException</param>
		public Cog3DOperationCancelledByUserException(String message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Create a <see cref="Cog3DOperationCancelledByUserException"/> object.
		/// </summary>
		/// <param name="message">message</param>
		public Cog3DOperationCancelledByUserException(String message) : base(message) {}
		/// <summary>
		/// Create a <see cref="Cog3DOperationCancelledByUserException"/> object with no message.
		/// </summary>
		public Cog3DOperationCancelledByUserException() {}
    }
}
