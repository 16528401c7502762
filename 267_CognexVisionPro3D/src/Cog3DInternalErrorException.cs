using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Snapshot exception used when bad things go wrong inside the library. There should be no app code
	/// that actually catches this exception; it exists in case of unforseen errors during development.
	/// </summary>
	[Serializable]
	public class Cog3DInternalErrorException : Cog3DException
	{
		/// <summary>
		/// Create a <see cref="Cog3DInternalErrorException"/> object.  If required, this will ensure that the appropriate 
		/// base class constructors are used.
		/// </summary>
		/// <param name="info">All of the information necessary for deserializing the original object.</param>
		/// <param name="ctxt">Source if this serialization, necessary for deserializing this object.</param>
		protected Cog3DInternalErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Create a <see cref="Cog3DInternalErrorException"/> object having an inner exception.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="innerException">innerException</param>
		public Cog3DInternalErrorException(String message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Create a <see cref="Cog3DInternalErrorException"/> object.
		/// </summary>
		/// <param name="message">message</param>
		public Cog3DInternalErrorException(String message) : base(message) {}
		/// <summary>
		/// Create a <see cref="Cog3DInternalErrorException"/> object with no message.
		/// </summary>
		public Cog3DInternalErrorException() {}
	}
}
