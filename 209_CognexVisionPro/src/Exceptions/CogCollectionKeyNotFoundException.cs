using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when a key is not found in a collection.
	/// </summary>
	[Serializable]
	public class CogCollectionKeyNotFoundException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionKeyNotFoundException"/> class.
		/// </summary>
		public CogCollectionKeyNotFoundException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionKeyNotFoundException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogCollectionKeyNotFoundException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionKeyNotFoundException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogCollectionKeyNotFoundException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionKeyNotFoundException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogCollectionKeyNotFoundException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
