/*
 * Declares a serializable CogException subclass for a mismatch between a save setting and the
 * diagnostic flags; it holds no state, and its four constructors forward their arguments unchanged
 * to CogException.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.EdgeBlob.CogEdgeBlob.SaveSegmentedImageBeforeMasking\"/> is set to False but the corresponding bit is set in the LastRunRecordDiagEnable property of the blob tool.")]
    public class CogEdgeBlobSaveSegmentedImageBeforeMaskingErrorException : CogException
    {
        /// <summary>
        /// Called when the exception is deserialized, so it survives being passed across process or
        /// application boundaries.
        /// </summary>
        protected CogEdgeBlobSaveSegmentedImageBeforeMaskingErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobSaveSegmentedImageBeforeMaskingErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobSaveSegmentedImageBeforeMaskingErrorException(string message) : base(message)
        {
        }

        public CogEdgeBlobSaveSegmentedImageBeforeMaskingErrorException()
        {
        }
    }
}
