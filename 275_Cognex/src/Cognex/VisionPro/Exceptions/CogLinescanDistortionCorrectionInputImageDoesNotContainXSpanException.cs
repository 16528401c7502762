using Cognex.VisionPro.Exceptions.Internal;
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Exception due to caller attempting to run a tool with an input image that does not contain the expected X:span.
    /// </summary>
    [Serializable]
    public class CogLinescanDistortionCorrectionInputImageDoesNotContainXSpanException : CogException
    {
        /// <summary>Constructs an exception from serialized data</summary>
        /// <param name="info">Serialized data</param>
        /// <param name="ctxt">Streaming context</param>
        protected CogLinescanDistortionCorrectionInputImageDoesNotContainXSpanException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

        /// <summary>Constructs an exception to chain with another exception</summary>
        /// <param name="msg">Message</param>
        /// <param name="innerExc">Inner exception</param>
        public CogLinescanDistortionCorrectionInputImageDoesNotContainXSpanException(string msg, Exception innerExc) : base(msg, innerExc) { }

        /// <summary>Constructs an exception with a message</summary>
        /// <param name="msg">Message</param>
        public CogLinescanDistortionCorrectionInputImageDoesNotContainXSpanException(string msg) : base(msg) { }

        /// <summary>Default constructor for an exception</summary>
        public CogLinescanDistortionCorrectionInputImageDoesNotContainXSpanException() { }
    }
}
