using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when null is passed to a routine which is not expecting null as
	/// an allowed argument.
	/// </summary>
	[Serializable]
	public class CogCollectionNullItemException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionNullItemException"/> class.
		/// </summary>
		public CogCollectionNullItemException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionNullItemException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogCollectionNullItemException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionNullItemException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogCollectionNullItemException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionNullItemException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogCollectionNullItemException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
