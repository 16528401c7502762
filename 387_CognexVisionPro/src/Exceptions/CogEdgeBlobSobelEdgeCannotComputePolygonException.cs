/*
 * Declares a serializable CogException subclass used when a polygon collection cannot be produced;
 * it keeps no extra data and its four constructors pass everything to CogException.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("The exception that is thrown if you attempt to access the Sobel blob polygon collection when SobelEdgeBlobEnabled is false, or when the EdgeBlob tool has not run successfully.")]
    public class CogEdgeBlobSobelEdgeCannotComputePolygonException : CogException
    {
        /// <summary>
        /// Needed so the exception can be deserialized; the base class restores its contents.
        /// </summary>
        protected CogEdgeBlobSobelEdgeCannotComputePolygonException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobSobelEdgeCannotComputePolygonException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobSobelEdgeCannotComputePolygonException(string message) : base(message)
        {
        }

        public CogEdgeBlobSobelEdgeCannotComputePolygonException()
        {
        }
    }
}
