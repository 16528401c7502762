using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when there is an error when reading an acquisition register.
	/// </summary>
	[Serializable]
	public class CogAcqRegisterAccessException : CogAcqException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogAcqRegisterAccessException"/> class.
		/// </summary>
		public CogAcqRegisterAccessException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogAcqRegisterAccessException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogAcqRegisterAccessException(String msg)
			: base(msg)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogAcqRegisterAccessException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogAcqRegisterAccessException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogAcqRegisterAccessException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogAcqRegisterAccessException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
