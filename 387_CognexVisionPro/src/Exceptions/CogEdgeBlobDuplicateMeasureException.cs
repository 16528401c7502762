/*
 * Declares a serializable CogException subclass for duplicate measures; it adds no fields or logic
 * of its own, only the four usual exception constructors, each passing its arguments straight to
 * the base class.
 */
namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("The exception that is thrown when the <see cref=\"T:Cognex.VisionPro.Blob.CogBlobMeasure\"/> you are adding to the collection of run-time measures has the same measure as an existing member of the collection.  Only one object per measure is allowed.")]
    public class CogEdgeBlobDuplicateMeasureException : CogException
    {
        /// <summary>
        /// Called by the runtime when the exception is deserialized, so the serializable attribute
        /// keeps working across process boundaries.
        /// </summary>
        protected CogEdgeBlobDuplicateMeasureException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        public CogEdgeBlobDuplicateMeasureException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogEdgeBlobDuplicateMeasureException(string message) : base(message)
        {
        }

        public CogEdgeBlobDuplicateMeasureException()
        {
        }
    }
}
