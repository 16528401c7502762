/*
 * Declares a serializable CogException subclass with no fields; its constructors only pass a
 * message, an inner exception or serialization data to the base class.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [CogDocSummary("The exception that is thrown when the segmentation mode is 'SubtractionImage' and the subtraction image has no pixels."), Serializable]
    public class CogEdgeBlobNoSubtractionImagePixelsException : CogException
    {
        /// <summary>
        /// Lets the exception be deserialized; the base class reads the stored state.
        /// </summary>
        protected CogEdgeBlobNoSubtractionImagePixelsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobNoSubtractionImagePixelsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobNoSubtractionImagePixelsException(string message) : base(message)
        {
        }

        public CogEdgeBlobNoSubtractionImagePixelsException()
        {
        }
    }
}
