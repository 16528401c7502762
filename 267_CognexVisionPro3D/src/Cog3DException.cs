using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Snapshot base class for VisionPro3D exceptions.
	/// </summary>
	[Serializable]
	public class Cog3DException : CogException
	{
		/// <summary>
		/// Create a <see cref="Cog3DException"/> object.  If required, this will ensure that the appropriate 
		/// base class constructors are used.
		/// </summary>
		/// <param name="info">All of the information necessary for deserializing the original object.</param>
		/// <param name="ctxt">Source if this serialization, necessary for deserializing this object.</param>
		protected Cog3DException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Create a <see cref="Cog3DException"/> object having an inner exception.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="innerException">innerException</param>
		public Cog3DException(String message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Create a <see cref="Cog3DException"/> object.
		/// </summary>
		/// <param name="message">message</param>
		public Cog3DException(String message) : base(message) {}
		/// <summary>
		/// Create a <see cref="Cog3DException"/> object with no message.
		/// </summary>
		public Cog3DException() {}
	}
}
