using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// Thrown when an attempt is made to tune with a tune parameters object which are not supported. 
	/// </summary>
	public class CogOCRMaxInvalidTuneParamsException : Cognex.VisionPro.Exceptions.CogException 
	{
		/// <exclude/>
		protected CogOCRMaxInvalidTuneParamsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxInvalidTuneParamsException with a localized message, 
		/// and an inner exception.
		/// </summary>
		/// <param name="msg">Key to a localized string describing the exception.</param>
		/// <param name="innerExc">The inner exception.</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		public CogOCRMaxInvalidTuneParamsException(string msg, Exception innerExc) : base (msg, innerExc)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxInvalidTuneParamsException with a localized message.
		/// </summary>
		/// <param name="msg">Key to a localized string describing the exception.</param>
		public CogOCRMaxInvalidTuneParamsException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxInvalidTuneParamsException with default message. 
		/// </summary>
        public CogOCRMaxInvalidTuneParamsException()
		{
		}
	}
}
