using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Cognex.VisionPro.Exceptions
{
    #region CogSpaceTreeException exceptions
    /// <summary>
    /// CogSpaceTreeFixturedSpaceNameCollisionException is thrown when attempting to
    /// create a fixtured space that has the same name as an existing space.
    /// </summary>
    [Serializable]
    public class CogSpaceTreeFixturedSpaceNameCollisionException : CogException
    {
        /// <summary>
        /// Every type in this file provides the same four constructors: parameterless, message,
        /// message plus inner exception, and the protected serialization one. Keep that set when
        /// adding a new type so all of them can be built and serialized the same way.
        /// </summary>
        public CogSpaceTreeFixturedSpaceNameCollisionException() : base() { }
        public CogSpaceTreeFixturedSpaceNameCollisionException(string message) : base(message) { }
        /// <summary>
        /// Pass the caught lower-level exception as innerException so its stack trace survives
        /// beneath this one.
        /// </summary>
        public CogSpaceTreeFixturedSpaceNameCollisionException(string message, Exception innerException) : base (message, innerException) { }
        /// <summary>
        /// Deserialization calls this constructor through reflection when the exception crosses a
        /// serialization boundary. Without it, deserializing a [Serializable] exception fails. The
        /// type declares no fields of its own, so passing straight to the base is enough and no
        /// GetObjectData override is needed.
        /// </summary>
        protected CogSpaceTreeFixturedSpaceNameCollisionException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt) { }
    }

    /// <summary>
    /// CogSpaceTreeInvalidNameSyntaxException is thrown when a space name exceeds the length of
    /// CogSpaceTree.kNameMaxLength and when a parent's child name conflicts with the auto-generated
    /// name for an untrained space.
    /// </summary>
    [Serializable]
    public class CogSpaceTreeInvalidNameSyntaxException : CogException
    {
        public CogSpaceTreeInvalidNameSyntaxException() : base() { }
        public CogSpaceTreeInvalidNameSyntaxException(string message) : base(message) { }
        public CogSpaceTreeInvalidNameSyntaxException(string message, Exception innerException) : base(message, innerException) { }
        protected CogSpaceTreeInvalidNameSyntaxException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// CogSpaceTreeNameNotInTreeException is thrown when passing in an invalid node name.
    /// </summary>
    [Serializable]
    public class CogSpaceTreeNameNotInTreeException : CogException
    {
        public CogSpaceTreeNameNotInTreeException() : base() { }
        public CogSpaceTreeNameNotInTreeException(string message) : base(message) { }
        public CogSpaceTreeNameNotInTreeException(string message, Exception innerException) : base(message, innerException) { }
        protected CogSpaceTreeNameNotInTreeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// CogSpaceTreeNameNotUniqueException is thrown when passing in a non-unique node name, which occurs
    /// when searching for a node using the unqualified name of a node with more than one parent.
    /// </summary>
    [Serializable]
    public class CogSpaceTreeNameNotUniqueException : CogException
    {
        public CogSpaceTreeNameNotUniqueException() : base() { }
        public CogSpaceTreeNameNotUniqueException(string message) : base(message) { }
        public CogSpaceTreeNameNotUniqueException(string message, Exception innerException) : base(message, innerException) { }
        protected CogSpaceTreeNameNotUniqueException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// CogSecurityViolationException is used internally when a security violation occurs
    /// and will be eventually translated into the more external .Net security exception.
    /// </summary>
    [Serializable]
    public class CogSecurityViolationException : CogException
    {
        public CogSecurityViolationException() : base() { }
        /// <summary>
        /// Only the parameter names differ from the constructors above. Behaviour is the same
        /// because each one forwards directly to CogException.
        /// </summary>
        public CogSecurityViolationException(string msg) : base(msg) { }
        public CogSecurityViolationException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogSecurityViolationException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// CogImageNoPixelsException indicates that an image was to be allocated that had no pixels.
    /// </summary>
    [Serializable]
    public class CogImageNoPixelsException : CogException
    {
        public CogImageNoPixelsException() : base() { }
        public CogImageNoPixelsException(string msg) : base(msg) { }
        public CogImageNoPixelsException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogImageNoPixelsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// A method was called on an image that had not been allocated.
    /// </summary>
    [Serializable]
    public class CogImageAllocatedException : CogException
    {
        public CogImageAllocatedException() : base() { }
        public CogImageAllocatedException(string msg) : base(msg) { }
        public CogImageAllocatedException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogImageAllocatedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// CogImageAllocateSizeException indicates that an image was to be allocated that had no pixels.
    /// </summary>
    [Serializable]
    public class CogImageAllocateSizeException : CogException
    {
        public CogImageAllocateSizeException() : base() { }
        public CogImageAllocateSizeException(string msg) : base(msg) { }
        public CogImageAllocateSizeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogImageAllocateSizeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// CogImageClippedException indicates than an image operation clipped.
    /// </summary>
    [Serializable]
    public class CogImageClippedException : CogException
    {
        public CogImageClippedException() : base() { }
        public CogImageClippedException(string msg) : base(msg) { }
        public CogImageClippedException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogImageClippedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// A method was passed an invalid coordinate.
    /// </summary>
    [Serializable]
    public class CogImageBadCoordException : CogException
    {
        public CogImageBadCoordException() : base() { }
        public CogImageBadCoordException(string msg) : base(msg) { }
        public CogImageBadCoordException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogImageBadCoordException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The operation required an image of a specific type, and was given a different
    /// type.
    /// </summary>
    [Serializable]
    public class CogImageBadTypeException : CogException
    {
        public CogImageBadTypeException() : base() { }
        public CogImageBadTypeException(string msg) : base(msg) { }
        public CogImageBadTypeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogImageBadTypeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Carries no data beyond the message and inner exception. It follows the same four-constructor
    /// pattern as the image exceptions around it.
    /// </summary>
    [Serializable]
    public class CogImageNoTreeException : CogException
    {
        public CogImageNoTreeException() : base() { }
        public CogImageNoTreeException(string msg) : base(msg) { }
        public CogImageNoTreeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        /// <summary>
        /// Without this protected constructor, the [Serializable] attribute alone is not enough for
        /// the exception to deserialize.
        /// </summary>
        protected CogImageNoTreeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// was given a selected space that doesn't match the one in the tree.
    /// </summary>
    [Serializable]
    public class CogImageBadSelectedSpaceNameException : CogException
    {
        public CogImageBadSelectedSpaceNameException() : base() { }
        public CogImageBadSelectedSpaceNameException(string msg) : base(msg) { }
        public CogImageBadSelectedSpaceNameException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogImageBadSelectedSpaceNameException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// A transform is required to be linear, but is not.
    /// </summary>
    [Serializable]
    public class CogTransformNotLinearException : CogException
    {
        public CogTransformNotLinearException() : base() { }
        public CogTransformNotLinearException(string msg) : base(msg) { }
        public CogTransformNotLinearException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogTransformNotLinearException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The point mapped to infinity when using a projective transform.
    /// </summary>
    [Serializable]
    public class CogTransformSingularPointException : CogException
    {
        public CogTransformSingularPointException() : base() { }
        public CogTransformSingularPointException(string msg) : base(msg) { }
        public CogTransformSingularPointException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogTransformSingularPointException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The transformation was singular.
    /// </summary>
    [Serializable]
    public class CogTransformSingularException : CogException
    {
        public CogTransformSingularException() : base() { }
        public CogTransformSingularException(string msg) : base(msg) { }
        public CogTransformSingularException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogTransformSingularException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// A composed transform was either empty or contained nothing but identities,
    /// so a pop could not be performed.
    /// </summary>
    [Serializable]
    public class CogTransformCantPopEmptyComposedException : CogException
    {
        public CogTransformCantPopEmptyComposedException() : base() { }
        public CogTransformCantPopEmptyComposedException(string msg) : base(msg) { }
        public CogTransformCantPopEmptyComposedException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogTransformCantPopEmptyComposedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// There were too few points to perform linear fitting.
    /// </summary>
    [Serializable]
    public class CogTransformTooFewPointsLinFitException : CogException
    {
        public CogTransformTooFewPointsLinFitException() : base() { }
        public CogTransformTooFewPointsLinFitException(string msg) : base(msg) { }
        public CogTransformTooFewPointsLinFitException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogTransformTooFewPointsLinFitException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// A method using a timeout would have taken longer than the timeout.
    /// </summary>
    [Serializable]
    public class CogTimeoutExpiredException : CogException
    {
        public CogTimeoutExpiredException() : base() { }
        public CogTimeoutExpiredException(string msg) : base(msg) { }
        public CogTimeoutExpiredException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogTimeoutExpiredException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

    }

    /// <summary>
    /// The method was canceled prior to completion.
    /// </summary>
    [Serializable]
    public class CogCanceledException : CogException
    {
        public CogCanceledException() : base() { }
        public CogCanceledException(string msg) : base(msg) { }
        public CogCanceledException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogCanceledException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

    }

    /// <summary>
    /// This is the only type here that can build its own message from a numeric status code,
    /// through the int constructor below. The other constructors take the message as given.
    /// </summary>
    [Serializable]
    public class CogInternalErrorException : CogException
    {
        /// <summary>
        /// This constructor leaves the message to the CogException default, and no status code is
        /// recorded.
        /// </summary>
        public CogInternalErrorException() : base() { }
        public CogInternalErrorException(string msg) : base(msg) { }
        public CogInternalErrorException(string msg, Exception inrEx) : base(msg, inrEx) { }
        /// <summary>
        /// After deserialization the message already contains the formatted status, because the
        /// status was folded into the text when the exception was built.
        /// </summary>
        protected CogInternalErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        /// <summary>
        /// Constructs the exception, passing in information about why
        /// the exception occurred.
        /// </summary>
        /// <param name="status"></param>
        /// This assumes CogLocalizer has already been inited (note: it normally is)
        public CogInternalErrorException(int status) : base(
                MsgFromStatus(status) )
        { }

        /// <summary>
        /// Generates an additional message based on the status argument.
        /// </summary>
        /// <param name="status">The status argument from the constructor.</param>
        /// This assumes CogLocalizer has already been inited (note: it normally is)
        private static string MsgFromStatus(int status)
        {
            // Formats the status as eight uppercase hex digits after a literal "0X" prefix, so
            // every code has the same width. For example, 255 gives "0X000000FF". Negative
            // statuses print their two's-complement bits, so -1 gives "0XFFFFFFFF" rather than a
            // minus sign.
            string szHexStat = String.Format("0X{0:X8}", status);
            // Looks up the localized template "RkInternalError_1" in the resources tied to
            // CogException, not this derived type, and fills its placeholder with the hex status.
            // Renaming the key or moving the resource away from CogException breaks this lookup
            // for every status-built message.
            string szMsg = CogLocalizer.FormatString(typeof(CogException), "RkInternalError_1",
                szHexStat);

            // Only the status is kept, inside the message text. No field stores the code, so
            // callers must parse the message to get it back.
            return szMsg;
        }
    }

    /// <summary>
    /// The hardware you are using cannot support the requested operation.
    /// </summary>
    [Serializable]
    public class CogUnsupportedHardwareException : CogException
    {
        public CogUnsupportedHardwareException() : base() { }
        public CogUnsupportedHardwareException(string msg) : base(msg) { }
        public CogUnsupportedHardwareException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogUnsupportedHardwareException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Opening the file failed.
    /// </summary>
    [Serializable]
    public class CogFileOpenException : CogException
    {
        public CogFileOpenException() : base() { }
        public CogFileOpenException(string msg) : base(msg) { }
        public CogFileOpenException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogFileOpenException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The exception was unable to read the file for some reason.
    /// </summary>
    [Serializable]
    public class CogFileReadException : CogException
    {
        public CogFileReadException() : base() { }
        public CogFileReadException(string msg) : base(msg) { }
        public CogFileReadException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogFileReadException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The exception was unable to write the file for some reason.
    /// </summary>
    [Serializable]
    public class CogFileWriteException : CogException
    {
        public CogFileWriteException() : base() { }
        public CogFileWriteException(string msg) : base(msg) { }
        public CogFileWriteException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogFileWriteException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// An operation was attempted on a file that is not open.
    /// </summary>
    [Serializable]
    public class CogNoFileOpenException : CogException
    {
        public CogNoFileOpenException() : base() { }
        public CogNoFileOpenException(string msg) : base(msg) { }
        public CogNoFileOpenException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogNoFileOpenException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The exception was unable to decipher a binary or .vpp file.
    /// </summary>
    [Serializable]
    public class CogBadFileFormatException : CogException
    {
        public CogBadFileFormatException() : base() { }
        public CogBadFileFormatException(string msg) : base(msg) { }
        public CogBadFileFormatException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogBadFileFormatException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The mode specified in this file open request is invalid.
    /// </summary>
    [Serializable]
    public class CogBadFileModeException : CogException
    {
        public CogBadFileModeException() : base() { }
        public CogBadFileModeException(string msg) : base(msg) { }
        public CogBadFileModeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogBadFileModeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Performing a method on a rectangle failed, because the rectangle was not
    /// represented by a CogRectangle object.
    /// </summary>
    [Serializable]
    public class CogShapeNotRectangleException : CogException
    {
        public CogShapeNotRectangleException() : base() { }
        public CogShapeNotRectangleException(string msg) : base(msg) { }
        public CogShapeNotRectangleException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeNotRectangleException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Performing a method on an affine rect failed, because the shape was an instance of
    /// CogRectangle, which has a non-affine analog CogRectangleAffine.
    /// </summary>
    [Serializable]
    public class CogShapeNotAffineRectException : CogException
    {
        public CogShapeNotAffineRectException() : base() { }
        public CogShapeNotAffineRectException(string msg) : base(msg) { }
        public CogShapeNotAffineRectException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeNotAffineRectException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// It's necessary to query the children of a composite shape, and there
    /// were no children to query.
    /// </summary>
    [Serializable]
    public class CogShapeNoCompositeChildrenException : CogException
    {
        public CogShapeNoCompositeChildrenException() : base() { }
        public CogShapeNoCompositeChildrenException(string msg) : base(msg) { }
        public CogShapeNoCompositeChildrenException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeNoCompositeChildrenException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// It's necessary to construct a valid shape with unique coordinates, and the given ones don't
    /// satisfy that requirement.
    /// </summary>
    [Serializable]
    public class CogShapeCoordinatesMustDifferException : CogException
    {
        public CogShapeCoordinatesMustDifferException() : base() { }
        public CogShapeCoordinatesMustDifferException(string msg) : base(msg) { }
        public CogShapeCoordinatesMustDifferException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeCoordinatesMustDifferException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The coordinates defining a polygon were insufficient to enclose a valid area.
    /// </summary>
    [Serializable]
    public class CogShapeDegeneratePolygonException : CogException
    {
        public CogShapeDegeneratePolygonException() : base() { }
        public CogShapeDegeneratePolygonException(string msg) : base(msg) { }
        public CogShapeDegeneratePolygonException(string msg, Exception inrEx) : base(msg, inrEx) { }
        /// <summary>
        /// The empty braces behave the same as the single-line "{ }" form on the other types. Both
        /// forward to the base only.
        /// </summary>
        protected CogShapeDegeneratePolygonException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// It's impossible to compute a shape that can enclose the arguments.
    /// </summary>
    [Serializable]
    public class CogShapeCannotEncloseException : CogException
    {
        public CogShapeCannotEncloseException() : base() { }
        public CogShapeCannotEncloseException(string msg) : base(msg) { }
        public CogShapeCannotEncloseException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeCannotEncloseException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// A method was attempted on a shape, and the shape was incapable of performing it.
    /// </summary>
    [Serializable]
    public class CogShapeDegenerateShapeException : CogException
    {
        public CogShapeDegenerateShapeException() : base() { }
        public CogShapeDegenerateShapeException(string msg) : base(msg) { }
        public CogShapeDegenerateShapeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeDegenerateShapeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// A polygon with n sides was constructed that had only m unique sides, where m &lt; n.
    /// </summary>
    [Serializable]
    public class CogShapeComplexPolygonException : CogException
    {
        public CogShapeComplexPolygonException() : base() { }
        public CogShapeComplexPolygonException(string msg) : base(msg) { }
        public CogShapeComplexPolygonException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeComplexPolygonException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// A shape was given a parent that was not a composite shape.
    /// </summary>
    [Serializable]
    public class CogShapeCantParentShapeException : CogException
    {
        public CogShapeCantParentShapeException() : base() { }
        public CogShapeCantParentShapeException(string msg) : base(msg) { }
        public CogShapeCantParentShapeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeCantParentShapeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// Cannot convert from the specified shape to its CogGraphicInteractiveCollection equivalent.
    /// </summary>
    [Serializable]
    public class CogShapeCannotConvertException : CogException
    {
        public CogShapeCannotConvertException() : base() { }
        public CogShapeCannotConvertException(string msg) : base(msg) { }
        public CogShapeCannotConvertException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeCannotConvertException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }


    /// <summary>
    /// Declares no fields and adds nothing to CogException beyond its type. Catch it by type to
    /// tell this failure apart from the other contour exceptions.
    /// </summary>
    [Serializable]
    public class CogShapeBadContourSegTypeException : CogException
    {
        public CogShapeBadContourSegTypeException() : base() { }
        public CogShapeBadContourSegTypeException(string msg) : base(msg) { }
        public CogShapeBadContourSegTypeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        /// <summary>
        /// Serialization support, as on the other types. The base restores the message and the
        /// inner exception.
        /// </summary>
        protected CogShapeBadContourSegTypeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }


    /// <summary>
    /// Like the type above, it is distinguished only by its type. It adds no state and no message
    /// of its own.
    /// </summary>
    [Serializable]
    public class CogShapeBadContourSegConnException : CogException
    {
        public CogShapeBadContourSegConnException() : base() { }
        public CogShapeBadContourSegConnException(string msg) : base(msg) { }
        public CogShapeBadContourSegConnException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeBadContourSegConnException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }


    /// <summary>
    /// Follows the same constructor set as the other contour exceptions. The message comes entirely
    /// from the caller or the base default.
    /// </summary>
    [Serializable]
    public class CogShapeAddWontBreakContourException : CogException
    {
        public CogShapeAddWontBreakContourException() : base() { }
        public CogShapeAddWontBreakContourException(string msg) : base(msg) { }
        public CogShapeAddWontBreakContourException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeAddWontBreakContourException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// A pen with a given key was already inserted into the shapes pen table.
    /// </summary>
    [Serializable]
    public class CogShapePenKeyInUseException : CogException
    {
        public CogShapePenKeyInUseException() : base() { }
        public CogShapePenKeyInUseException(string msg) : base(msg) { }
        public CogShapePenKeyInUseException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapePenKeyInUseException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// The number of segments specified in contour structure did not match the number
    /// of segments in the segment set.
    /// </summary>
    [Serializable]
    public class CogShapeBadContourSegmentSetException : CogException
    {
        public CogShapeBadContourSegmentSetException() : base() { }
        public CogShapeBadContourSegmentSetException(string msg) : base(msg) { }
        public CogShapeBadContourSegmentSetException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeBadContourSegmentSetException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }


    /// <summary>
    /// The contour chain is not closed.
    /// </summary>
    [Serializable]
    public class CogShapeBadContourChainClosureException : CogException
    {
        public CogShapeBadContourChainClosureException() : base() { }
        public CogShapeBadContourChainClosureException(string msg) : base(msg) { }
        public CogShapeBadContourChainClosureException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeBadContourChainClosureException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// Contour must have a degenerate segment to be closed but segment count is
    /// not one and segment is not a degenerate.
    /// </summary>
    [Serializable]
    public class CogShapeDegenerateContourException : CogException
    {
        public CogShapeDegenerateContourException() : base() { }
        public CogShapeDegenerateContourException(string msg) : base(msg) { }
        public CogShapeDegenerateContourException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeDegenerateContourException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// This exception is thrown if an instance of CogShapeEnumerator is already a shape model
    /// when the CogShapeModel() enumerator constructor is called.
    /// </summary>
    [Serializable]
    public class CogShapeAlreadyAShapeModelException : CogException
    {
        public CogShapeAlreadyAShapeModelException() : base() { }
        public CogShapeAlreadyAShapeModelException(string msg) : base(msg) { }
        public CogShapeAlreadyAShapeModelException(string msg, Exception inrEx) : base(msg, inrEx) { }
        /// <summary>
        /// The serialization constructor is kept protected so that only deserialization and derived
        /// types can call it.
        /// </summary>
        protected CogShapeAlreadyAShapeModelException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// A degenerate elliptical arc (EllipticalArc with A or B less than CogMathConstants.RoundOffError) was added to a Contour.
    /// </summary>
    [Serializable]
    public class CogShapeDegenerateEllipticalArcSegException : CogException
    {
        public CogShapeDegenerateEllipticalArcSegException() : base() { }
        public CogShapeDegenerateEllipticalArcSegException(string msg) : base(msg) { }
        public CogShapeDegenerateEllipticalArcSegException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogShapeDegenerateEllipticalArcSegException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
    #endregion

    #region Operator exceptions
    /// <summary>
    /// There was no input image to perform the operator (CogOutcalc).
    /// </summary>
    [Serializable]
    public class CogOperatorNoInputImageException : CogException
    {
        public CogOperatorNoInputImageException() : base() { }
        public CogOperatorNoInputImageException(string msg) : base(msg) { }
        public CogOperatorNoInputImageException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogOperatorNoInputImageException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The operator could not be run because it was not trained (CogOuttransfrm, CogOutsqdist,
    /// and CogOutgeom).
    /// </summary>
    [Serializable]
    public class CogOperatorNotTrainedException : CogException
    {
        public CogOperatorNotTrainedException() : base() { }
        public CogOperatorNotTrainedException(string msg) : base(msg) { }
        public CogOperatorNotTrainedException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogOperatorNotTrainedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The operator cannot perform on the specified region -- either because it is
    /// smaller than the largest object in the image or contains a clipping
    /// shape whose size is smaller than the specified size.
    /// </summary>
    [Serializable]
    public class CogOperatorInvalidRegionException : CogException
    {
        public CogOperatorInvalidRegionException() : base() { }
        public CogOperatorInvalidRegionException(string msg) : base(msg) { }
        public CogOperatorInvalidRegionException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogOperatorInvalidRegionException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The operator cannot perform trained state changes (train mask, reset train area,
    /// remain operations). That can occur for clipped trained images.
    /// </summary>
    [Serializable]
    public class CogOperatorNoTrainImageException : CogException
    {
        public CogOperatorNoTrainImageException() : base() { }
        public CogOperatorNoTrainImageException(string msg) : base(msg) { }
        public CogOperatorNoTrainImageException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogOperatorNoTrainImageException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The operator requires run time parameters, but none were found.
    /// </summary>
    [Serializable]
    public class CogOperatorNoRunParamsException : CogException
    {
        public CogOperatorNoRunParamsException() : base() { }
        public CogOperatorNoRunParamsException(string msg) : base(msg) { }
        public CogOperatorNoRunParamsException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogOperatorNoRunParamsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    /// <summary>
    /// The operator required a shape, the shape was missing or invalid.
    /// </summary>
    [Serializable]
    public class CogOperatorInvalidShapeException : CogException
    {
        public CogOperatorInvalidShapeException() : base() { }
        public CogOperatorInvalidShapeException(string msg) : base(msg) { }
        public CogOperatorInvalidShapeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogOperatorInvalidShapeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
    #endregion

    #region Tool exceptions
    /// <summary>
    /// The requested operation could not be run, because the tool has no operator,
    /// which is requred to produce a result.  This typically only occurs if you
    /// call the tool's Run method after you have removed the vppRun operator (for example,
    /// if you remove the operator from the vppRun, or you restore the vppRun from an
    /// ActiveX form that does not have a CogVpp operator).
    /// </summary>
    [Serializable]
    public class CogToolNoOperatorException : CogException
    {
        public CogToolNoOperatorException() : base() { }
        public CogToolNoOperatorException(string msg) : base(msg) { }
        public CogToolNoOperatorException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogToolNoOperatorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }


    /// <summary>
    /// The specified operation required a valid result to exist, but none is available.
    /// </summary>
    [Serializable]
    public class CogToolNoResultException : CogException
    {
        public CogToolNoResultException() : base() { }
        public CogToolNoResultException(string msg) : base(msg) { }
        public CogToolNoResultException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogToolNoResultException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }


    /// <summary>
    /// Declares no members beyond the standard constructors. Any detail about the mismatching names
    /// has to be placed in the message by the thrower.
    /// </summary>
    [Serializable]
    public class CogToolSpaceNameMismatchException : CogException
    {
        public CogToolSpaceNameMismatchException() : base() { }
        public CogToolSpaceNameMismatchException(string msg) : base(msg) { }
        public CogToolSpaceNameMismatchException(string msg, Exception inrEx) : base(msg, inrEx) { }
        /// <summary>
        /// Because the type is [Serializable], deserializing it needs this constructor.
        /// </summary>
        protected CogToolSpaceNameMismatchException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
    #endregion

    #region RLE
    ///<summary>
    ///An API call was made to a CogRLEBuffer that needed it's internal buffer.
    ///</summary>
    [Serializable]
    public class CogRLEBufferNotInitializedException : CogException
    {
        /// <summary>
        /// Every RLE buffer exception derives straight from CogException, not from a shared RLE
        /// base. A handler for the whole group must therefore catch each type or CogException
        /// itself.
        /// </summary>
        public CogRLEBufferNotInitializedException() : base() { }
        public CogRLEBufferNotInitializedException(string msg) : base(msg) { }
        public CogRLEBufferNotInitializedException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogRLEBufferNotInitializedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    ///<summary>
    ///Combining one CogRLEBuffer with another CogRLEBuffer failed.
    ///</summary>
    [Serializable]
    public class CogRLEBufferCombineFailedException : CogException
    {
        public CogRLEBufferCombineFailedException() : base() { }
        public CogRLEBufferCombineFailedException(string msg) : base(msg) { }
        public CogRLEBufferCombineFailedException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogRLEBufferCombineFailedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    ///<summary>
    ///Attempted to combine one CogRLEBuffer with another CogBlobBuffer that had a different image size.
    ///</summary>
    [Serializable]
    public class CogRLEBufferCombineSubImageSizeException : CogException
    {
        /// <summary>
        /// The size, offset and extent failures are separate types, so a caller can tell which
        /// mismatch happened without parsing the message.
        /// </summary>
        public CogRLEBufferCombineSubImageSizeException() : base() { }
        public CogRLEBufferCombineSubImageSizeException(string msg) : base(msg) { }
        public CogRLEBufferCombineSubImageSizeException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogRLEBufferCombineSubImageSizeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    ///<summary>
    ///Attempted to combine one CogRLEBuffer with another CogBlobBuffer that had a different image offset.
    ///</summary>
    [Serializable]
    public class CogRLEBufferCombineSubImageOffsetException : CogException
    {
        public CogRLEBufferCombineSubImageOffsetException() : base() { }
        public CogRLEBufferCombineSubImageOffsetException(string msg) : base(msg) { }
        public CogRLEBufferCombineSubImageOffsetException(string msg, Exception inrEx) : base(msg, inrEx) { }
        protected CogRLEBufferCombineSubImageOffsetException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }

    ///<summary>
    ///Attempted to combine one CogRLEBuffer with another CogBlobBuffer that had a different image extent.
    ///</summary>
    [Serializable]
    public class CogRLEBufferCombineSubImageExtentException : CogException
    {
        public CogRLEBufferCombineSubImageExtentException() : base() { }
        public CogRLEBufferCombineSubImageExtentException(string msg) : base(msg) { }
        public CogRLEBufferCombineSubImageExtentException(string msg, Exception inrEx) : base(msg, inrEx) { }
        /// <summary>
        /// Serialization support. This type adds no state to restore.
        /// </summary>
        protected CogRLEBufferCombineSubImageExtentException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
    #endregion

    #region Backport To VS2015 SP1
    /// <summary>
    /// Applications can implement 16 bit I/O lines by using a pair of 8 bit I/O lines.
    /// During initialization, a pair of I/O lines are enabled on the frame grabber so we could detect
    /// changes to the low and high 8 bit lines. If the application or user program specifies a low bit
    /// change we show an error. This error is designed to handle a bad setting for the <c>LowValueSelectorConstant</c>
    /// parameter. 
    /// </summary>
    [Serializable]
    public class CogIOLineNotEnabledException : CogException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CogIOLineNotEnabledException() : base() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="msg"> The message. </param>
        public CogIOLineNotEnabledException(string msg) : base(msg) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="msg"> The message. </param>
        /// <param name="inrEx"> The inner exception. </param>
        public CogIOLineNotEnabledException(string msg, Exception inrEx) : base(msg, inrEx) { }

        /// <summary>
        /// Serializer support.
        /// </summary>
        protected CogIOLineNotEnabledException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    }
    #endregion
}
