using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when a key into a collection is invalid.
	/// </summary>
	[Serializable]
	public class CogCollectionInvalidKeyException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidKeyException"/> class.
		/// </summary>
		public CogCollectionInvalidKeyException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidKeyException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogCollectionInvalidKeyException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidKeyException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogCollectionInvalidKeyException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidKeyException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogCollectionInvalidKeyException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
