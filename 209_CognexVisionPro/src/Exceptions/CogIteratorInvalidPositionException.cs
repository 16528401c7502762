using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when an iterator is at an invalid position.
	/// </summary>
	[Serializable]
	public class CogIteratorInvalidPositionException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorInvalidPositionException"/> class.
		/// </summary>
		public CogIteratorInvalidPositionException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorInvalidPositionException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogIteratorInvalidPositionException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorInvalidPositionException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogIteratorInvalidPositionException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorInvalidPositionException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogIteratorInvalidPositionException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
