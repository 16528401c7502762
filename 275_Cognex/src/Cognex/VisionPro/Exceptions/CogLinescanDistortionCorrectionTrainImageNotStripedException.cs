using Cognex.VisionPro.Exceptions.Internal;
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Exception due to caller attempting to train a tool with an image that does not have stripes.
    /// </summary>
    [Serializable]
    public class CogLinescanDistortionCorrectionTrainImageNotStripedException : CogException
    {
        /// <summary>Constructs an exception from serialized data</summary>
        /// <param name="info">Serialized data</param>
        /// <param name="ctxt">Streaming context</param>
        protected CogLinescanDistortionCorrectionTrainImageNotStripedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }

        /// <summary>Constructs an exception to chain with another exception</summary>
        /// <param name="msg">Message</param>
        /// <param name="innerExc">Inner exception</param>
        public CogLinescanDistortionCorrectionTrainImageNotStripedException(string msg, Exception innerExc) : base(msg, innerExc) { }

        /// <summary>Constructs an exception with a message</summary>
        /// <param name="msg">Message</param>
        public CogLinescanDistortionCorrectionTrainImageNotStripedException(string msg) : base(msg) { }

        /// <summary>Default constructor for an exception</summary>
        public CogLinescanDistortionCorrectionTrainImageNotStripedException() { }
    }
}
