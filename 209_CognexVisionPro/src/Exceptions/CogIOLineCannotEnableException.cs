using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when an error occurs attempting to
	/// set the IO direction of the IO line to input or output.
	/// </summary>
	[Serializable]
	public class CogIOLineCannotEnableException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogIOLineCannotEnableException"/> class.
		/// </summary>
		public CogIOLineCannotEnableException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogIOLineCannotEnableException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogIOLineCannotEnableException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogIOLineCannotEnableException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogIOLineCannotEnableException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogIOLineCannotEnableException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogIOLineCannotEnableException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
