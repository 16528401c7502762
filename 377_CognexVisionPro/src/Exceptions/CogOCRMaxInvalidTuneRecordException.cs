using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// Thrown when an attempt is made to tune with a tune record which is not applicable, e.g.
	/// never tuned or different analysis target type.
	/// </summary>
	public class CogOCRMaxInvalidTuneRecordException : CogException 
    {
		/// <exclude/>
		protected CogOCRMaxInvalidTuneRecordException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxInvalidTuneRecordException with a localized message, 
		/// and an inner exception.
		/// </summary>
		/// <param name="msg">Key to a localized string describing the exception.</param>
		/// <param name="innerExc">The inner exception.</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		public CogOCRMaxInvalidTuneRecordException(string msg, Exception innerExc) : base(msg, innerExc)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxInvalidTuneRecordException with a localized message.
		/// </summary>
		/// <param name="msg">Key to a localized string describing the exception.</param>
		public CogOCRMaxInvalidTuneRecordException(string msg) : base(msg)
		{
		}

		/// <summary>
		/// Creates a new CogOCRMaxInvalidTuneRecordException with default message.
		/// </summary>
		public CogOCRMaxInvalidTuneRecordException()
		{
		}
	}
}
