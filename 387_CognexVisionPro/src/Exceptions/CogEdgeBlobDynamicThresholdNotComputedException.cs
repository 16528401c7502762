/*
 * Declares a serializable CogException subclass with no state of its own; its constructors only
 * forward message, inner exception or serialization data to the base class, so callers tell it
 * apart from other failures by type alone.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [CogDocSummary("The exception that is thrown when the segmentation mode is 'HardDynamicThreshold' but a dynamic threshold could not be computed, probably because you specified the same value for both the low and high tail percentages.  Or because the input image contains only a very small range of grey levels."), Serializable]
    public class CogEdgeBlobDynamicThresholdNotComputedException : CogException
    {
        /// <summary>
        /// Deserialization constructor; the base class restores the message and inner exception
        /// from the SerializationInfo.
        /// </summary>
        protected CogEdgeBlobDynamicThresholdNotComputedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobDynamicThresholdNotComputedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobDynamicThresholdNotComputedException(string message) : base(message)
        {
        }

        public CogEdgeBlobDynamicThresholdNotComputedException()
        {
        }
    }
}
