using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Snapshot exception used when a quaternion with zero length is encountered during conversion to/from rotation matrix.
	/// </summary>
	[Serializable]
	public class Cog3DZeroQuaternionException : Cog3DException
	{
		/// <summary>
		/// Create a <see cref="Cog3DZeroQuaternionException"/> object.  If required, this will ensure that the appropriate 
		/// base class constructors are used.
		/// </summary>
		/// <param name="info">All of the information necessary for deserializing the original object.</param>
		/// <param name="ctxt">Source if this serialization, necessary for deserializing this object.</param>
		protected Cog3DZeroQuaternionException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}
		/// <summary>
		/// Create a <see cref="Cog3DZeroQuaternionException"/> object having an inner exception.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="innerException">innerException</param>
		public Cog3DZeroQuaternionException(String message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Create a <see cref="Cog3DZeroQuaternionException"/> object.
		/// </summary>
		/// <param name="message">message</param>
		public Cog3DZeroQuaternionException(String message) : base(message) {}
		/// <summary>
		/// Create a <see cref="Cog3DZeroQuaternionException"/> object with no message.
		/// </summary>
		public Cog3DZeroQuaternionException() {}
    }
}
