using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// Thrown when an attempt is made to swap a character parameters object which are not supported. 
	/// </summary>
	public class CogOCRMaxSwapCharParamsException : Cognex.VisionPro.Exceptions.CogException 
	{
		/// <exclude/>
		protected CogOCRMaxSwapCharParamsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxSwapCharParamsException with a localized message, 
		/// and an inner exception.
		/// </summary>
		/// <param name="msg">Key to a localized string describing the exception.</param>
		/// <param name="innerExc">The inner exception.</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		public CogOCRMaxSwapCharParamsException(string msg, Exception innerExc) : base (msg, innerExc)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxSwapCharParamsException with a localized message.
		/// </summary>
		/// <param name="msg">Key to a localized string describing the exception.</param>
		public CogOCRMaxSwapCharParamsException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxSwapCharParamsException with default message. 
		/// </summary>
		public CogOCRMaxSwapCharParamsException()
		{
		}
	}
}
