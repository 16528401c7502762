/*
 * Defines seven barcode-specific exception types, each deriving from CogException and adding no
 * fields or logic of its own. Every type exposes the same four constructors, and each forwards its
 * arguments unchanged to the matching CogException constructor, so message, inner-exception and
 * serialization handling all stay in the base class. Callers can tell failures apart by catching a
 * specific type, while a handler for CogException still receives all of them.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Because it derives from CogException, a catch block for CogException also intercepts an
    /// abort unless a more specific handler for this type comes first.
    /// </summary>
    [Serializable]
    [CogDocSummary("The exception that is thrown when barcode symbol processing is aborted.")]
    public class CogBarcodeAbortException : CogException
    {
        /// <summary>
        /// The serialization constructor is the signature the runtime looks up when rebuilding a
        /// [Serializable] exception. Without it, deserializing an instance throws instead. It is
        /// protected so that only deserialization and subclasses call it.
        /// </summary>
        protected CogBarcodeAbortException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        /// <summary>
        /// Passing the inner exception keeps the lower-level cause and its stack trace reachable
        /// through InnerException.
        /// </summary>
        public CogBarcodeAbortException(String message, Exception innerException)
            : base(message, innerException)
        { }

        public CogBarcodeAbortException(String message)
            : base(message)
        { }

        /// <summary>
        /// The parameterless form leaves the message to whatever default CogException supplies.
        /// </summary>
        public CogBarcodeAbortException()
            : base()
        { }
    }

    /// <summary>
    /// This type is kept separate from the duplicate-frame-ID type so a handler can tell an ID with
    /// no match apart from an ID that was supplied twice.
    /// </summary>
    [Serializable]
    [CogDocSummary("The exception that is thrown when a barcode frame (image) ID is cannot be matched.")]
    public class CogBarcodeUnmatchedFrameIDException : CogException
    {
        protected CogBarcodeUnmatchedFrameIDException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        public CogBarcodeUnmatchedFrameIDException(String message, Exception innerException)
            : base(message, innerException)
        { }

        public CogBarcodeUnmatchedFrameIDException(String message)
            : base(message)
        { }

        public CogBarcodeUnmatchedFrameIDException()
            : base()
        { }
    }

    /// <summary>
    /// Same constructor set as the other types. The class differs from its siblings only in type
    /// identity and its summary attribute.
    /// </summary>
    [Serializable]
    [CogDocSummary("The exception that is thrown when a barcode frame (image) ID is a duplicate.")]
    public class CogBarcodeDuplicateFrameIDException : CogException
    {
        protected CogBarcodeDuplicateFrameIDException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        public CogBarcodeDuplicateFrameIDException(String message, Exception innerException)
            : base(message, innerException)
        { }

        public CogBarcodeDuplicateFrameIDException(String message)
            : base(message)
        { }

        public CogBarcodeDuplicateFrameIDException()
            : base()
        { }
    }

    /// <summary>
    /// Frame-count, frame-state and frame-ID problems each get a distinct type rather than a shared
    /// one with a code, so recovery is chosen by catch clause.
    /// </summary>
    [Serializable]
    [CogDocSummary("The exception that is thrown when there are too many barcode frames (images).")]
    public class CogBarcodeTooManyFramesException : CogException
    {
        protected CogBarcodeTooManyFramesException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        public CogBarcodeTooManyFramesException(String message, Exception innerException)
            : base(message, innerException)
        { }

        public CogBarcodeTooManyFramesException(String message)
            : base(message)
        { }

        public CogBarcodeTooManyFramesException()
            : base()
        { }
    }

    [Serializable]
    [CogDocSummary("The exception that is thrown when the specified barcode frame (image) has already been processed.")]
    public class CogBarcodeFrameAlreadyProcessedException : CogException
    {
        protected CogBarcodeFrameAlreadyProcessedException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        public CogBarcodeFrameAlreadyProcessedException(String message, Exception innerException)
            : base(message, innerException)
        { }

        public CogBarcodeFrameAlreadyProcessedException(String message)
            : base(message)
        { }

        public CogBarcodeFrameAlreadyProcessedException()
            : base()
        { }
    }

    /// <summary>
    /// Use the message overloads to report the offending code page, since the type itself stores no
    /// value.
    /// </summary>
    [Serializable]
    [CogDocSummary("The exception that is thrown when an invalid code page is specified.")]
    public class CogBarcodeInvalidCodePageException : CogException
    {
        protected CogBarcodeInvalidCodePageException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        public CogBarcodeInvalidCodePageException(String message, Exception innerException)
            : base(message, innerException)
        { }

        public CogBarcodeInvalidCodePageException(String message)
            : base(message)
        { }

        public CogBarcodeInvalidCodePageException()
            : base()
        { }
    }

    /// <summary>
    /// Carries no image size or mode data. Any detail a caller needs must be placed in the message
    /// or an inner exception.
    /// </summary>
    [Serializable]
    [CogDocSummary("The exception that is thrown when the input image is too big to be run in ProcessingMode Max.")]
    public class CogBarcodeImageTooBigForMaxException : CogException
    {
        protected CogBarcodeImageTooBigForMaxException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }

        public CogBarcodeImageTooBigForMaxException(String message, Exception innerException)
            : base(message, innerException)
        { }

        public CogBarcodeImageTooBigForMaxException(String message)
            : base(message)
        { }

        public CogBarcodeImageTooBigForMaxException()
            : base()
        { }
    }
}
