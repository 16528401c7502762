using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// Thrown when an attempt is made to load/save a classifier model that either doesn't 
    /// previously exist on disk or not in memory 
	/// </summary>
    public class CogOCRMaxClassifierNoSavedDataException : CogException 
    {
        /// <exclude/>
        protected CogOCRMaxClassifierNoSavedDataException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Creates a new CogOCRMaxClassifierNoSavedDataException with a localized message, 
		/// and an inner exception.
        /// </summary>
        /// <param name="msg">Key to a localized string describing the exception.</param>
        /// <param name="innerExc">The inner exception.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public CogOCRMaxClassifierNoSavedDataException(string msg, Exception innerExc) : base(msg, innerExc)
        {
		}

        /// <summary>
        /// Creates a new CogOCRMaxClassifierNoSavedDataException with a localized message.
        /// </summary>
        /// <param name="msg">Key to a localized string describing the exception.</param>
        public CogOCRMaxClassifierNoSavedDataException(string msg) : base(msg)
        {
		}

        /// <summary>
        /// Creates a new CogOCRMaxClassifierNoSavedDataException with default message.
        /// </summary>
		public CogOCRMaxClassifierNoSavedDataException()
        {
		}
	}
}
