using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when an item being added to a collection is a duplicate.
	/// </summary>
	[Serializable]
	public class CogCollectionDuplicateItemException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionDuplicateItemException"/> class.
		/// </summary>
		public CogCollectionDuplicateItemException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionDuplicateItemException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogCollectionDuplicateItemException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionDuplicateItemException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogCollectionDuplicateItemException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCollectionDuplicateItemException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogCollectionDuplicateItemException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
