/*
 * Declares a serializable CogException subclass used to signal an invalid measure request; it
 * holds no extra data, and all four constructors delegate directly to the base.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [CogDocSummary("The exception that is thrown when the connectivity mode is 'WholeImageGreyScale' and you have requested one of the following measurements: BoundaryPixelLength, Acircularity, AcircularityRms, or Perimeter."), Serializable]
    public class CogEdgeBlobInvalidMeasureException : CogException
    {
        /// <summary>
        /// The runtime uses this constructor when the exception is read back from a serialization
        /// stream.
        /// </summary>
        protected CogEdgeBlobInvalidMeasureException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobInvalidMeasureException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobInvalidMeasureException(string message) : base(message)
        {
        }

        public CogEdgeBlobInvalidMeasureException()
        {
        }
    }
}
