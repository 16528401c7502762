namespace Cognex.VisionPro.Exceptions
{
    using Cognex.VisionPro.Exceptions.Internal;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception that is thrown when a caliper&#39;s Execute method enounters an unrecognized scoring object in either the <see cref="P:Cognex.VisionPro.Caliper.CogCaliper.SingleEdgeScorers" /> collection or the <see cref="P:Cognex.VisionPro.Caliper.CogCaliper.TwoEdgeScorers" /> collection.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when a caliper's Execute method enounters an unrecognized scoring object in either the <see cref=\"P:Cognex.VisionPro.Caliper.CogCaliper.SingleEdgeScorers\"/> collection or the <see cref=\"P:Cognex.VisionPro.Caliper.CogCaliper.TwoEdgeScorers\"/> collection.")]
    [Serializable]
    public class CogCaliperUnknownScorerException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor. The formatter calls it when deserializing, for example across
        /// an AppDomain or remoting boundary. It is protected so derived exceptions can chain to
        /// it.
        /// </summary>
        protected CogCaliperUnknownScorerException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Keeps the causing exception, such as a native failure, available through InnerException.
        /// </summary>
        public CogCaliperUnknownScorerException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogCaliperUnknownScorerException(string message) : base(message)
        {
        }

        public CogCaliperUnknownScorerException() : base()
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when a caliper&#39;s Execute method finds no scoring objects in either the <see cref="P:Cognex.VisionPro.Caliper.CogCaliper.SingleEdgeScorers" /> collection or the <see cref="P:Cognex.VisionPro.Caliper.CogCaliper.TwoEdgeScorers" /> collection (whichever is relevant).  This exception is also thrown if scoring objects are present but all disabled.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when a caliper's Execute method finds no scoring objects in either the <see cref=\"P:Cognex.VisionPro.Caliper.CogCaliper.SingleEdgeScorers\"/> collection or the <see cref=\"P:Cognex.VisionPro.Caliper.CogCaliper.TwoEdgeScorers\"/> collection (whichever is relevant).  This exception is also thrown if scoring objects are present but all disabled.")]
    [Serializable]
    public class CogCaliperNoScorersException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor used by the formatter. Removing it makes deserializing this
        /// exception fail.
        /// </summary>
        protected CogCaliperNoScorersException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// The inner exception keeps the underlying cause attached for callers that inspect the
        /// chain.
        /// </summary>
        public CogCaliperNoScorersException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogCaliperNoScorersException(string message) : base(message)
        {
        }

        public CogCaliperNoScorersException() : base()
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when a caliper&#39;s Execute method enounters an improper scoring object in either the <see cref="P:Cognex.VisionPro.Caliper.CogCaliper.SingleEdgeScorers" /> collection or the <see cref="P:Cognex.VisionPro.Caliper.CogCaliper.TwoEdgeScorers" /> collection.  Single-edge scorers should not placed in the two-edge scorers collection and vice-versa.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when a caliper's Execute method enounters an improper scoring object in either the <see cref=\"P:Cognex.VisionPro.Caliper.CogCaliper.SingleEdgeScorers\"/> collection or the <see cref=\"P:Cognex.VisionPro.Caliper.CogCaliper.TwoEdgeScorers\"/> collection.  Single-edge scorers should not placed in the two-edge scorers collection and vice-versa.")]
    [Serializable]
    public class CogCaliperBadScorerException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor used by the formatter. The base restores the message and inner
        /// exception.
        /// </summary>
        protected CogCaliperBadScorerException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Wraps an underlying cause while reporting it as a misplaced scorer.
        /// </summary>
        public CogCaliperBadScorerException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogCaliperBadScorerException(string message) : base(message)
        {
        }

        public CogCaliperBadScorerException() : base()
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when a caliper&#39;s Execute method finds that the supplied input image is too small to process.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when a caliper's Execute method finds that the supplied input image is too small to process.")]
    [Serializable]
    public class CogCaliperImageTooSmallException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor used by the formatter when this exception crosses a
        /// serialization boundary.
        /// </summary>
        protected CogCaliperImageTooSmallException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Keeps the originating exception as InnerException.
        /// </summary>
        public CogCaliperImageTooSmallException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogCaliperImageTooSmallException(string message) : base(message)
        {
        }

        public CogCaliperImageTooSmallException() : base()
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when you attempt to access certain properties of a <see cref="T:Cognex.VisionPro.Caliper.CogFindLineResult" /> or a <see cref="T:Cognex.VisionPro.Caliper.CogFindCircleResult" /> or a <see cref="T:Cognex.VisionPro.Caliper.CogFindEllipseResult" /> while the Found property is false.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when you attempt to access certain properties of a <see cref=\"T:Cognex.VisionPro.Caliper.CogFindLineResult\"/> or a <see cref=\"T:Cognex.VisionPro.Caliper.CogFindCircleResult\"/> or a <see cref=\"T:Cognex.VisionPro.Caliper.CogFindEllipseResult\"/> while the Found property is false.")]
    [Serializable]
    public class CogFindEdgeNotFoundException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor used by the formatter. It must stay for the Serializable
        /// attribute to work on deserialization.
        /// </summary>
        protected CogFindEdgeNotFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Keeps the originating exception as InnerException.
        /// </summary>
        public CogFindEdgeNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogFindEdgeNotFoundException(string message) : base(message)
        {
        }

        public CogFindEdgeNotFoundException() : base()
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when you attempt to access certain properties of a <see cref="T:Cognex.VisionPro.Caliper.CogFindLineResults" /> or a <see cref="T:Cognex.VisionPro.Caliper.CogFindCircleResults" /> or a <see cref="T:Cognex.VisionPro.Caliper.CogFindEllipseResults" /> object while the found shape is null.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when you attempt to access certain properties of a <see cref=\"T:Cognex.VisionPro.Caliper.CogFindLineResults\"/> or a <see cref=\"T:Cognex.VisionPro.Caliper.CogFindCircleResults\"/> or a <see cref=\"T:Cognex.VisionPro.Caliper.CogFindEllipseResults\"/> object while the found shape is null.")]
    [Serializable]
    public class CogFindShapeNotFoundException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor used by the formatter when this exception is deserialized.
        /// </summary>
        protected CogFindShapeNotFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Keeps the originating exception as InnerException.
        /// </summary>
        public CogFindShapeNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogFindShapeNotFoundException(string message) : base(message)
        {
        }

        public CogFindShapeNotFoundException() : base()
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when all of the in a shape finding tool fail.  This can happen when the the calipers are too small, or when all of the specified caliper regions fall completely outside of the input image.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when all of the in a shape finding tool fail.  This can happen when the the calipers are too small, or when all of the specified caliper regions fall completely outside of the input image.")]
    [Serializable]
    public class CogFindAllCalipersFailedException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor used by the formatter. The base restores all state, since this
        /// type adds no fields.
        /// </summary>
        protected CogFindAllCalipersFailedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Keeps the originating exception as InnerException, for example a per-caliper failure.
        /// </summary>
        public CogFindAllCalipersFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogFindAllCalipersFailedException(string message) : base(message)
        {
        }

        public CogFindAllCalipersFailedException() : base()
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when the expected shape (<see cref="P:Cognex.VisionPro.Caliper.CogFindLine.ExpectedLineSegment" /> or <see cref="P:Cognex.VisionPro.Caliper.CogFindCircle.ExpectedCircularArc" /> or <see cref="P:Cognex.VisionPro.Caliper.CogFindEllipse.ExpectedEllipticalArc" /> of a shape finding tool suffers from any of the following: (1) The selected space of the expected shape is not a valid space of the input image; (2) The selected space is a nonqualified space name and more than one instance of it exists in the space tree of the input image; (3) The selected space is not a legal space name.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("The exception that is thrown when the expected shape (<see cref=\"P:Cognex.VisionPro.Caliper.CogFindLine.ExpectedLineSegment\"/> or <see cref=\"P:Cognex.VisionPro.Caliper.CogFindCircle.ExpectedCircularArc\"/> or <see cref=\"P:Cognex.VisionPro.Caliper.CogFindEllipse.ExpectedEllipticalArc\"/> of a shape finding tool suffers from any of the following: (1) The selected space of the expected shape is not a valid space of the input image; (2) The selected space is a nonqualified space name and more than one instance of it exists in the space tree of the input image; (3) The selected space is not a legal space name.")]
    [Serializable]
    public class CogFindInvalidExpectedShapeException : Cognex.VisionPro.Exceptions.CogException
    {
        /// <summary>
        /// Serialization constructor used by the formatter when this exception is deserialized.
        /// </summary>
        protected CogFindInvalidExpectedShapeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Keeps the originating exception, such as a space-tree lookup error, as InnerException.
        /// </summary>
        public CogFindInvalidExpectedShapeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CogFindInvalidExpectedShapeException(string message) : base(message)
        {
        }

        public CogFindInvalidExpectedShapeException() : base()
        {
        }
    }
}
