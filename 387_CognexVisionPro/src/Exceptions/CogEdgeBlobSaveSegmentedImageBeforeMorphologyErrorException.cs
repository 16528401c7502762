/*
 * Declares a serializable CogException subclass for a mismatch between a save setting and the
 * diagnostic flags; nothing is stored beyond the base class data, and each constructor only
 * delegates.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [CogDocSummary("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.EdgeBlob.CogEdgeBlob.SaveSegmentedImageBeforeMorphology\"/> is set to False but the corresponding bit is set in the LastRunRecordDiagEnable property of the blob tool."), Serializable]
    public class CogEdgeBlobSaveSegmentedImageBeforeMorphologyErrorException : CogException
    {
        /// <summary>
        /// Deserialization constructor; message and inner exception come back through the base
        /// class.
        /// </summary>
        protected CogEdgeBlobSaveSegmentedImageBeforeMorphologyErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobSaveSegmentedImageBeforeMorphologyErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobSaveSegmentedImageBeforeMorphologyErrorException(string message) : base(message)
        {
        }

        public CogEdgeBlobSaveSegmentedImageBeforeMorphologyErrorException()
        {
        }
    }
}
