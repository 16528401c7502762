/*
 * Declares a serializable CogException subclass with the standard four constructors and no added
 * members, so catching it by type is its only distinction.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [CogDocSummary("The exception that is thrown when the segmentation mode is 'SubtractionImage' and the subtraction image was null."), Serializable]
    public class CogEdgeBlobNoSubtractionImageException : CogException
    {
        /// <summary>
        /// Rebuilds the exception during deserialization through the base constructor.
        /// </summary>
        protected CogEdgeBlobNoSubtractionImageException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobNoSubtractionImageException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobNoSubtractionImageException(string message) : base(message)
        {
        }

        public CogEdgeBlobNoSubtractionImageException()
        {
        }
    }
}
