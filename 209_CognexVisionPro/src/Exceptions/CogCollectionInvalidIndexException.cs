using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when an index into a collection is invalid.
	/// </summary>
	[Serializable]
	public class CogCollectionInvalidIndexException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidIndexException"/> class.
		/// </summary>
		public CogCollectionInvalidIndexException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidIndexException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogCollectionInvalidIndexException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidIndexException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogCollectionInvalidIndexException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionInvalidIndexException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogCollectionInvalidIndexException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
