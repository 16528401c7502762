/*
 * Declares a serializable CogException subclass that carries nothing beyond what the base class
 * stores; each constructor hands its arguments straight to CogException.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("The exception that is thrown when the entire blob has been excluded because you specified an extrema exclusion setting greater than or equal to the area of the blob.")]
    public class CogEdgeBlobEntireBlobExcludedException : CogException
    {
        /// <summary>
        /// Required for deserialization; the runtime calls it to rebuild the exception from stored
        /// data.
        /// </summary>
        protected CogEdgeBlobEntireBlobExcludedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobEntireBlobExcludedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobEntireBlobExcludedException(string message) : base(message)
        {
        }

        public CogEdgeBlobEntireBlobExcludedException()
        {
        }
    }
}
