using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// This exception is thrown when some method does not support a certain geometry.
	/// </summary>
	[Serializable]
	public class CogMathUnsupportedGeometryException : CogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CogMathUnsupportedGeometryException"/> class.
		/// </summary>
		public CogMathUnsupportedGeometryException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogMathUnsupportedGeometryException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		public CogMathUnsupportedGeometryException(String msg)
			: base(msg)
		{}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CogMathUnsupportedGeometryException"/> class.
		/// </summary>
		/// <param name="msg">A String containing a message describing the error. This will override the default message.</param>
		/// <param name="inrEx">The innerException that caused this exception.</param>
		public CogMathUnsupportedGeometryException(String msg, Exception inrEx)
			: base(msg, inrEx)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogMathUnsupportedGeometryException"/> class.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="ctxt">Description of the source and destination of the serialization.</param>
		protected CogMathUnsupportedGeometryException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}
	}
}
