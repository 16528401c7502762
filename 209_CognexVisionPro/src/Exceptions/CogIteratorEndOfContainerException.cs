using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when an iterator is at end of container.
	/// </summary>
	[Serializable]
	public class CogIteratorEndOfContainerException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorEndOfContainerException"/> class.
		/// </summary>
		public CogIteratorEndOfContainerException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorEndOfContainerException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogIteratorEndOfContainerException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorEndOfContainerException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogIteratorEndOfContainerException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogIteratorEndOfContainerException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogIteratorEndOfContainerException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
