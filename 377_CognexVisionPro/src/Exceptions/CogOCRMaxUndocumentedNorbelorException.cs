using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Thrown when a call is made to undocumented NORBELOR code. This should not occur, and
    /// is provided here for completeness. This exception should result in a defect report.
    /// </summary>
    public class CogOCRMaxUndocumentedNorbelorException : CogException
    {
        /// <exclude/>
        protected CogOCRMaxUndocumentedNorbelorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Creates a new CogOCRMaxUndocumentedNorbelorException with a localized message, 
        /// and an inner exception.
        /// </summary>
        /// <param name="msg">Key to a localized string describing the exception.</param>
        /// <param name="innerExc">The inner exception.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public CogOCRMaxUndocumentedNorbelorException(string msg, Exception innerExc) : base(msg, innerExc)
        {
        }

        /// <summary>
        /// Creates a new CogOCRMaxUndocumentedNorbelorException with a localized message.
        /// </summary>
        /// <param name="msg">Key to a localized string describing the exception.</param>
        public CogOCRMaxUndocumentedNorbelorException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Creates a new CogOCRMaxUndocumentedNorbelorException with default message.
        /// </summary>
        public CogOCRMaxUndocumentedNorbelorException()
        {
        }
    }
}
