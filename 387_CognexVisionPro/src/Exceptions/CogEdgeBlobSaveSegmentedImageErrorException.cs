/*
 * Declares a serializable CogException subclass for a mismatch between a save setting and the
 * diagnostic flags; it contributes no fields, only constructors that delegate to the base class.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [CogDocSummary("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.EdgeBlob.CogEdgeBlob.SaveSegmentedImage\"/> is set to False but the corresponding bit is set in the LastRunRecordDiagEnable property of the blob tool."), Serializable]
    public class CogEdgeBlobSaveSegmentedImageErrorException : CogException
    {
        /// <summary>
        /// Invoked by the runtime to rebuild the exception from serialized data.
        /// </summary>
        protected CogEdgeBlobSaveSegmentedImageErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobSaveSegmentedImageErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobSaveSegmentedImageErrorException(string message) : base(message)
        {
        }

        public CogEdgeBlobSaveSegmentedImageErrorException()
        {
        }
    }
}
