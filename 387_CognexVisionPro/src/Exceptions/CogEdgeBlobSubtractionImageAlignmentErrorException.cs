/*
 * Declares a serializable CogException subclass for a subtraction image that does not line up with
 * the processed region; it adds nothing beyond forwarding constructors, so the type itself is the
 * signal.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [CogDocSummary("The exception that is thrown when the segmentation mode is 'SubtractionImage' and the subtraction image does not completely overlap the processed region of the input image.  This exception usually occurs because the subtraction image is too small or because incorrect offset values were supplied."), Serializable]
    public class CogEdgeBlobSubtractionImageAlignmentErrorException : CogException
    {
        /// <summary>
        /// Deserialization constructor; it lets the base class read back the message and inner
        /// exception.
        /// </summary>
        protected CogEdgeBlobSubtractionImageAlignmentErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobSubtractionImageAlignmentErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobSubtractionImageAlignmentErrorException(string message) : base(message)
        {
        }

        public CogEdgeBlobSubtractionImageAlignmentErrorException()
        {
        }
    }
}
