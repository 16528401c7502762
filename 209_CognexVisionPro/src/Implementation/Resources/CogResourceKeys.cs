namespace Cognex.VisionPro.Implementation.Resources
{
/// <summary>
/// resource keys - kept separate from the CogResourceManager class for clarity
/// </summary>
public class CogResourceKeys
{
  /// <summary>
  /// Each key's string value is identical to its constant name, and that string is what gets looked
  /// up among the localized resources, so a value must not change unless the matching resource
  /// entry is renamed too. Because these are const fields, their values are compiled into every
  /// assembly that uses them; changing a value only takes effect in callers after they are rebuilt.
  /// The quoted text on each key is the format string the resource is expected to hold. Its
  /// placeholders fix how many arguments a caller must pass to string.Format. For example,
  /// RkCogImageAllocateSizeException needs three arguments, and "{0,2}" means argument 0 padded to
  /// a width of 2, not two indices.
  /// </summary>
  public const string RkHelpFile = "RkHelpFile";



  // ----- generic format strings -----

  /// <summary>
  /// string.Format format: "The string representation of {0} is not valid"
  /// </summary>
  public const string RkBadFormat = "RkBadFormat";

  /// <summary>
  /// string.Format format: "Cannot convert the object of type {0} to the root object type, because it is not derived from DaltaVanObjectWrapper."
  /// </summary>
  public const string RkBadRootNetObject = "RkBadRootNetObject";

  /// <summary>
  /// string.Format format: "Cannot convert the object of COM type {0} to the root object type, because the COM type is not derived from CogComObjectWrapper."
  /// </summary>
  public const string RkBadRootComObject = "RkBadRootComObject";

  /// <summary>
  /// string.Format format: "The stream representation of {0} can only be used to initialize an object through deserialization. The local setting should not use this feature."
  /// </summary>
  public const string RkNotForString = "RkNotForString";

  /// <summary>
  /// string.Format format: "Object {0} is not derived from VisionPro.NET"
  /// </summary>
  public const string RkNotVProDotNet = "RkNotVProDotNet";

  /// <summary>
  /// string.Format format: "Could not find the assembly {0} in which to create an instance of type {1}."
  /// </summary>
  public const string RkMissingTypeAssem = "RkMissingTypeAssem";

  /// <summary>
  /// string.Format format: "Type {0} must be createable by CogCreate."
  /// </summary>
  public const string RkNoCreator = "RkNoCreator";

  /// <summary>
  /// string.Format format: "An attempt to bind a control's property (path {0}) to a data member (path {1}) failed. Check that the binding manager is still available if you are using a collection.  Property name: {2} Data member: {3}"
  /// </summary>
  public const string RkDataBindingFailed = "RkDataBindingFailed";

  /// <summary>
  /// string.Format format: "CogInternalError (CV{0}.cs)"
  /// </summary>
  public const string RkInternalError_1 = "RkInternalError_1";

  /// <summary>
  /// string.Format format: "{0} had no effect because the Protect method has been called."
  /// </summary>
  public const string RkSecurityViolation_1 = "RkSecurityViolation_1";


  // ----- per exception class -----

  // VisionPro.cs
  // CogSpaceTree.cs

  /// <summary>
  /// string.Format format: "A child named {0} already exists."
  /// </summary>
  public const string RkCogSpaceTreeDuplicateChildNameException = "RkCogSpaceTreeDuplicateChildNameException";

  /// <summary>
  /// string.Format format: "Two fixtured spaces cannot have the same name."
  /// </summary>
  public const string RkCogSpaceTreeFixturedSpaceNameCollision = "RkCogSpaceTreeFixturedSpaceNameCollision";

  /// <summary>
  /// string.Format format: "Name is invalid: {0}"
  /// </summary>
  public const string RkCogSpaceTreeInvalidNameSyntaxException = "RkCogSpaceTreeInvalidNameSyntaxException";

  /// <summary>
  /// string.Format format: "Unable to locate space by name {0}."
  /// </summary>
  public const string RkCogSpaceTreeNameNotInTreeException = "RkCogSpaceTreeNameNotInTreeException";

  /// <summary>
  /// string.Format format: "Parent name is not unique: {0}."
  /// </summary>
  public const string RkCogSpaceTreeNameNotUniqueException = "RkCogSpaceTreeNameNotUniqueException";

  // CogGuiProtect.cs

  /// <summary>
  /// string.Format format: "{0} had no effect because the Protect method has been called. Failing ownership test for GUI access to {1}"
  /// </summary>
  public const string RkCogSecurityViolationException = "RkCogSecurityViolationException";

  // CogImage.cs

  /// <summary>
  /// string.Format format: "Image has no pixels."
  /// </summary>
  public const string RkCogImageNoPixelsException = "RkCogImageNoPixelsException";

  /// <summary>
  /// string.Format format: "Image already allocated with different settings."
  /// </summary>
  public const string RkCogImageAllocatedException = "RkCogImageAllocatedException";

  /// <summary>
  /// string.Format format: "Image size too big {0} x {1} = {2}."
  /// </summary>
  public const string RkCogImageAllocateSizeException = "RkCogImageAllocateSizeException";

  /// <summary>
  /// string.Format format: "The image coordinates are clipped to the image region {0}."
  /// </summary>
  public const string RkCogImageClippedException = "RkCogImageClippedException";

  /// <summary>
  /// string.Format format: "The image coordinates ({0,2}) are either negative or greater than the image's extents ({1,2}), or the image interpolation type is trilinear (which allows only integer coordinates)."
  /// </summary>
  public const string RkCogImageBadCoordException = "RkCogImageBadCoordException";

  /// <summary>
  /// string.Format format: "Invalid pixel format."
  /// </summary>
  public const string RkCogImageBadTypeException = "RkCogImageBadTypeException";

  /// <summary>
  /// string.Format format: "Image space name {0} is not in the hierarchy."
  /// </summary>
  public const string RkCogImageNoTreeException = "RkCogImageNoTreeException";

  /// <summary>
  /// string.Format format: ""{0}" is not a configured space name for this image."
  /// </summary>
  public const string RkCogImageBadSelectedSpaceNameException = "RkCogImageBadSelectedSpaceNameException";

  // CogTransform.cs

  /// <summary>
  /// string.Format format: "{0} is not a linear transform."
  /// </summary>
  public const string RkCogTransformNotLinearException = "RkCogTransformNotLinearException";

  /// <summary>
  /// string.Format format: "Singular transform: {0} is not invertible from this input point."
  /// </summary>
  public const string RkCogTransformSingularPointException = "RkCogTransformSingularPointException";

  /// <summary>
  /// string.Format format: "Singular transform; the transform is not invertible."
  /// </summary>
  public const string RkCogTransformSingularException = "RkCogTransformSingularException";

  /// <summary>
  /// string.Format format: "PopComposed: Not composed, transform is of type {0}."
  /// </summary>
  public const string RkCogTransformCantPopEmptyComposedException = "RkCogTransformCantPopEmptyComposedException";

  /// <summary>
  /// string.Format format: "The minimum number of input points required is {0}, but only {1} are available."
  /// </summary>
  public const string RkCogTransformTooFewPointsLinFitException = "RkCogTransformTooFewPointsLinFitException";

  // VisionPro.Acquire/CogTimer.cs

  /// <summary>
  /// string.Format format: "The timer has expired without responding."
  /// </summary>
  public const string RkCogTimeoutExpiredException = "RkCogTimeoutExpiredException";

  // Cognex.VisionPro.IO/CogIOLine.cs

  /// <summary>
  /// string.Format format: "Internal Error (IO{0}.cs)"
  /// </summary>
  public const string RkCogInternalErrorException = "RkCogInternalErrorException";

  /// <summary>
  /// string.Format format: "This method's operation is not supported on this hardware."
  /// </summary>
  public const string RkCogUnsupportedHardwareException = "RkCogUnsupportedHardwareException";

  /// <summary>
  /// string.Format format: "Could not open file: {0}"
  /// </summary>
  public const string RkCogFileOpenException = "RkCogFileOpenException";

  /// <summary>
  /// string.Format format: "Could not read file"
  /// </summary>
  public const string RkCogFileReadException = "RkCogFileReadException";

  /// <summary>
  /// string.Format format: "Could not write file"
  /// </summary>
  public const string RkCogFileWriteException = "RkCogFileWriteException";

  /// <summary>
  /// string.Format format: "A file has not been opened."
  /// </summary>
  public const string RkCogNoFileOpenException = "RkCogNoFileOpenException";

  /// <summary>
  /// string.Format format: "Bad file format: {0} first scanned at line {1}"
  /// </summary>
  public const string RkCogBadFileFormatException = "RkCogBadFileFormatException";

  /// <summary>
  /// string.Format format: "Mode was not supported. Mode must be Read or Write."
  /// </summary>
  public const string RkCogBadFileModeException = "RkCogBadFileModeException";

  // CogShape.cs

  /// <summary>
  /// string.Format format: "Shape is not a rectangle, an affinerectangle, or a rectangle affine."
  /// </summary>
  public const string RkCogShapeNotRectangleException = "RkCogShapeNotRectangleException";

  /// <summary>
  /// string.Format format: "Shape is not an affine rectangle, or rectangle affine."
  /// </summary>
  public const string RkCogShapeNotAffineRectException = "RkCogShapeNotAffineRectException";

  /// <summary>
  /// string.Format format: "Empty composite shape."
  /// </summary>
  public const string RkCogShapeNoCompositeChildrenException = "RkCogShapeNoCompositeChildrenException";

  /// <summary>
  /// string.Format format: "The coordinates of the two points must differ."
  /// </summary>
  public const string RkCogShapeCoordinatesMustDifferException = "RkCogShapeCoordinatesMustDifferException";

  /// <summary>
  /// string.Format format: "Degenerate polygon: a valid polygon must contain at least four points."
  /// </summary>
  public const string RkCogShapeDegeneratePolygonException = "RkCogShapeDegeneratePolygonException";

  /// <summary>
  /// string.Format format: "CogShape.FromSmallestEnclosingShapes cannot enclose the requested shape."
  /// </summary>
  public const string RkCogShapeCannotEncloseException = "RkCogShapeCannotEncloseException";

  /// <summary>
  /// string.Format format: "Degenerate shape - the two points are the same."
  /// </summary>
  public const string RkCogShapeDegenerateShapeException = "RkCogShapeDegenerateShapeException";

  /// <summary>
  /// string.Format format: "Complex polygon - the edges are not strictly monotonic."
  /// </summary>
  public const string RkCogShapeComplexPolygonException = "RkCogShapeComplexPolygonException";

  /// <summary>
  /// string.Format format: "Can't parent a shape that's not a rectangle"
  /// </summary>
  public const string RkCogShapeCantParentShapeException = "RkCogShapeCantParentShapeException";

  /// <summary>
  /// string.Format format: "Source shape {0} cannot yet be converted to {1}."
  /// </summary>
  public const string RkCogShapeCannotConvertException = "RkCogShapeCannotConvertException";

  /// <summary>
  /// string.Format format: "Bad contour segment type: Type {0}, start={1}, stop={2}."
  /// </summary>
  public const string RkCogShapeBadContourSegTypeException = "RkCogShapeBadContourSegTypeException";

  /// <summary>
  /// string.Format format: "Bad contour segment connection: Type {0}, prev end {1}, next start {2}."
  /// </summary>
  public const string RkCogShapeBadContourSegConnException = "RkCogShapeBadContourSegConnException";

  /// <summary>
  /// string.Format format: "This change to the contour would break the shape."
  /// </summary>
  public const string RkCogShapeAddWontBreakContourException = "RkCogShapeAddWontBreakContourException";

  /// <summary>
  /// string.Format format: "A contour maximum override with key {0} is already present."
  /// </summary>
  public const string RkCogShapePenKeyInUseException = "RkCogShapePenKeyInUseException";

  /// <summary>
  /// string.Format format: "The set of contour segments would not form a shape."
  /// </summary>
  public const string RkCogShapeBadContourSegmentSetException = "RkCogShapeBadContourSegmentSetException";

  /// <summary>
  /// string.Format format: "Bad contour chain closure. Segment {0} has an end point of {1} and a start point of {2}."
  /// </summary>
  public const string RkCogShapeBadContourChainClosureException = "RkCogShapeBadContourChainClosureException";

  /// <summary>
  /// string.Format format: "The resulting shape is nondegenerate and nonvalid."
  /// </summary>
  public const string RkCogShapeDegenerateContourException = "RkCogShapeDegenerateContourException";

  /// <summary>
  /// string.Format format: "A shape model is already installed."
  /// </summary>
  public const string RkCogShapeAlreadyAShapeModelException = "RkCogShapeAlreadyAShapeModelException";

  /// <summary>
  /// string.Format format: "Elliptical Arc is fully degenerate."
  /// </summary>
  public const string RkCogShapeDegenerateEllipticalArcSegException = "RkCogShapeDegenerateEllipticalArcSegException";

  // VisionPro.Matching/CogOperator.cs

  /// <summary>
  /// string.Format format: "No input image."
  /// </summary>
  public const string RkCogOperatorNoInputImageException = "RkCogOperatorNoInputImageException";

  /// <summary>
  /// string.Format format: "The operator has not been trained."
  /// </summary>
  public const string RkCogOperatorNotTrainedException = "RkCogOperatorNotTrainedException";

  /// <summary>
  /// string.Format format: "The parameters contain an invalid (too small) training region."
  /// </summary>
  public const string RkCogOperatorInvalidRegionException = "RkCogOperatorInvalidRegionException";

  /// <summary>
  /// string.Format format: "No training image has been set."
  /// </summary>
  public const string RkCogOperatorNoTrainImageException = "RkCogOperatorNoTrainImageException";

  /// <summary>
  /// string.Format format: "No run parameters have been supplied."
  /// </summary>
  public const string RkCogOperatorNoRunParamsException = "RkCogOperatorNoRunParamsException";

  /// <summary>
  /// string.Format format: "The shape supplied to the operator is invalid for the given job settings: {0}."
  /// </summary>
  public const string RkCogOperatorInvalidShapeException = "RkCogOperatorInvalidShapeException";

  // VisionPro.Tool/CogTool.cs

  /// <summary>
  /// string.Format format: "No operator available."
  /// </summary>
  public const string RkCogToolNoOperatorException = "RkCogToolNoOperatorException";

  /// <summary>
  /// string.Format format: "No result available."
  /// </summary>
  public const string RkCogToolNoResultException = "RkCogToolNoResultException";

  /// <summary>
  /// string.Format format: "Operator input space name {0} does not match the image's selected space name."
  /// </summary>
  public const string RkCogToolSpaceNameMismatchException = "RkCogToolSpaceNameMismatchException";

  // Cognex.VisionPro.Analysis/CogRLEBuffer.cs

  /// <summary>
  /// string.Format format: "Buffer is not initialized."
  /// </summary>
  public const string RkCogRLEBufferNotInitializedException = "RkCogRLEBufferNotInitializedException";

  /// <summary>
  /// string.Format format: "Failed to combine buffers"
  /// </summary>
  public const string RkCogRLEBufferCombineFailedException = "RkCogRLEBufferCombineFailedException";

  /// <summary>
  /// string.Format format: "The sub image size is bigger than the target size."
  /// </summary>
  public const string RkCogRLEBufferCombineSubImageSizeException = "RkCogRLEBufferCombineSubImageSizeException";

  /// <summary>
  /// string.Format format: "The sub image is outside the bounds of the target image."
  /// </summary>
  public const string RkCogRLEBufferCombineSubImageOffsetException = "RkCogRLEBufferCombineSubImageOffsetException";

  /// <summary>
  /// string.Format format: "The sub image is outside the bounds of the target in Y."
  /// </summary>
  public const string RkCogRLEBufferCombineSubImageExtentException = "RkCogRLEBufferCombineSubImageExtentException";

  // CogIOLine.cs

  /// <summary>
  /// string.Format format: "IO line '{0}' is not enabled."
  /// </summary>
  public const string RkCogIOLineNotEnabledException = "RkCogIOLineNotEnabledException";

  /// <summary>
  /// string.Format format: "IO line '{0}' cannot be enabled."
  /// </summary>
  public const string RkCogIOLineCannotEnableException = "RkCogIOLineCannotEnableException";

  // CogMath.cs

  /// <summary>
  /// string.Format format: "Unsupported Fit Geometry."
  /// </summary>
  public const string RkCogMathUnsupportedGeometryException = "RkCogMathUnsupportedGeometryException";

  // CogIterator.cs

  /// <summary>
  /// string.Format format: "Invalid iterator."
  /// </summary>
  public const string RkCogIteratorInvalidIteratorException = "RkCogIteratorInvalidIteratorException";

  /// <summary>
  /// string.Format format: "The iterator is not currently at a valid position."
  /// </summary>
  public const string RkCogIteratorInvalidPositionException = "RkCogIteratorInvalidPositionException";

  /// <summary>
  /// string.Format format: "End of the container reached."
  /// </summary>
  public const string RkCogIteratorEndOfContainerException = "RkCogIteratorEndOfContainerException";

  // CogCollectionBase.cs

  /// <summary>
  /// string.Format format: "The specified integer 'index' is not valid. (index = {0})"
  /// </summary>
  public const string RkCogCollectionInvalidIndexException = "RkCogCollectionInvalidIndexException";

  /// <summary>
  /// string.Format format: "The specified String 'key' is not valid: {0}"
  /// </summary>
  public const string RkCogCollectionInvalidKeyException = "RkCogCollectionInvalidKeyException";

  /// <summary>
  /// string.Format format: "'key' was not present in the collection: {0}"
  /// </summary>
  public const string RkCogCollectionKeyNotFoundException = "RkCogCollectionKeyNotFoundException";

  /// <summary>
  /// string.Format format: "The item is already in the collection."
  /// </summary>
  public const string RkCogCollectionDuplicateItemException = "RkCogCollectionDuplicateItemException";

  /// <summary>
  /// string.Format format: "The given key is already in use by another item: {0}"
  /// </summary>
  public const string RkCogCollectionDuplicateKeyException = "RkCogCollectionDuplicateKeyException";

  /// <summary>
  /// string.Format format: "Null object references cannot be added to the collection."
  /// </summary>
  public const string RkCogCollectionNullItemException = "RkCogCollectionNullItemException";

  // VisionPro.Acquire/CogAcqFifoBase.cs

  /// <summary>
  /// string.Format format: "Frame does not conform to video format."
  /// </summary>
  public const string RkCogAcqBadVideoFormatException = "RkCogAcqBadVideoFormatException";

  /// <summary>
  /// string.Format format: "Timeout or no trigger received."
  /// </summary>
  public const string RkCogAcqTimeoutException = "RkCogAcqTimeoutException";

  /// <summary>
  /// string.Format format: "ROI violates alignment constraint: {0}."
  /// </summary>
  public const string RkCogAcqInvalidROIException = "RkCogAcqInvalidROIException";

  /// <summary>
  /// string.Format format: "Acquisition overrun."
  /// </summary>
  public const string RkCogAcqOverrunException = "RkCogAcqOverrunException";

  /// <summary>
  /// string.Format format: "The fifo could not find a match for the given ticket."
  /// </summary>
  public const string RkCogAcqBadTicketException = "RkCogAcqBadTicketException";

  /// <summary>
  /// string.Format format: "The frame corresponding to the ticket has been overwritten due to buffer overrun."
  /// </summary>
  public const string RkCogAcqOldTicketException = "RkCogAcqOldTicketException";

  /// <summary>
  /// string.Format format: "This operation is not supported without a frame grabber."
  /// </summary>
  public const string RkCogAcqNoFrameGrabberException = "RkCogAcqNoFrameGrabberException";

  /// <summary>
  /// string.Format format: "The frame grabber or acquisition device does not support triggering as expected."
  /// </summary>
  public const string RkCogAcqWrongTriggerModelException = "RkCogAcqWrongTriggerModelException";

  /// <summary>
  /// string.Format format: "Trigger(s) missed due to overlap."
  /// </summary>
  public const string RkCogAcqMissedException = "RkCogAcqMissedException";

  /// <summary>
  /// string.Format format: "Acquisition was abnormal."
  /// </summary>
  public const string RkCogAcqAbnormalException = "RkCogAcqAbnormalException";

  /// <summary>
  /// string.Format format: "Function is not supported for the slave acquisition fifo."
  /// </summary>
  public const string RkCogAcqNotAllowedForSlaveException = "RkCogAcqNotAllowedForSlaveException";

  /// <summary>
  /// string.Format format: "Cannot create slave acquisition fifo."
  /// </summary>
  public const string RkCogAcqCannotSlaveException = "RkCogAcqCannotSlaveException";

  /// <summary>
  /// string.Format format: "An internal timing error has occurred: GetTime()"
  /// </summary>
  public const string RkCogAcqTimingException = "RkCogAcqTimingException";

  /// <summary>
  /// string.Format format: "Specified hardware is already connected to by another object."
  /// </summary>
  public const string RkCogAcqHardwareInUseException = "RkCogAcqHardwareInUseException";

  /// <summary>
  /// string.Format format: "No compatible cameras are attached to this acquisition device."
  /// </summary>
  public const string RkCogAcqNoCamerasException = "RkCogAcqNoCamerasException";

  /// <summary>
  /// string.Format format: "Unexpected fifo error occurred"
  /// </summary>
  public const string RkCogAcqOtherFifoErrorException = "RkCogAcqOtherFifoErrorException";

  /// <summary>
  /// string.Format format: "No asynchronous acquisitions are outstanding."
  /// </summary>
  public const string RkCogAcqNoOutstandingStartsException = "RkCogAcqNoOutstandingStartsException";

  /// <summary>
  /// string.Format format: "The encoder fifo overran. Some encoder positions are no longer available."
  /// </summary>
  public const string RkCogAcqEnelbeVexrunException = "RkCogAcqEnelbeVexrunException";

  /// <summary>
  /// string.Format format: "Too many Start messages sent to the fifo. No more than MaxOutstandingFrames."
  /// </summary>
  public const string RkCogAcqTooManyStartsException = "RkCogAcqTooManyStartsException";

  /// <summary>
  /// string.Format format: "Cannot create an acquisition fifo that uses the kind of buffering specified"
  /// </summary>
  public const string RkCogAcqCannotCreateFifoException = "RkCogAcqCannotCreateFifoException";

  // VisionPro.Applications.Internal\CogParamCollection.cs
  // CogSpaceTree.cs(part of ValidateNameFormat)

  /// <summary>
  /// string.Format format: "Name is empty, null, or the zero string."
  /// </summary>
  public const string RkCogSpaceTreeNameMissing = "RkCogSpaceTreeNameMissing";

  /// <summary>
  /// string.Format format: "Name is empty, null, or the zero string."
  /// </summary>
  public const string RkCogSpaceTreeNameMissingInPath = "RkCogSpaceTreeNameMissingInPath";

  /// <summary>
  /// string.Format format: "Name cannot begin with a '.'."
  /// </summary>
  public const string RkCogSpaceTreeNameMissingAtStart = "RkCogSpaceTreeNameMissingAtStart";

  /// <summary>
  /// string.Format format: "Name cannot consist only of '..' or '...'."
  /// </summary>
  public const string RkCogSpaceTreeNameIsPartial = "RkCogSpaceTreeNameIsPartial";

  /// <summary>
  /// string.Format format: "Name begins or ends with a space."
  /// </summary>
  public const string RkCogSpaceTreeNameHasSpaceAtEdge = "RkCogSpaceTreeNameHasSpaceAtEdge";

  /// <summary>
  /// string.Format format: "Name contains a control character."
  /// </summary>
  public const string RkCogSpaceTreeNameHasCntrlChar = "RkCogSpaceTreeNameHasCntrlChar";

  /// <summary>
  /// string.Format format: "Name contains a separator character."
  /// </summary>
  public const string RkCogSpaceTreeNameHasSeparator = "RkCogSpaceTreeNameHasSeparator";

  /// <summary>
  /// string.Format format: "Name is reserved."
  /// </summary>
  public const string RkCogSpaceTreeNameIsReserved = "RkCogSpaceTreeNameIsReserved";

  /// <summary>
  /// string.Format format: "Name cannot start with the character '{0}'."
  /// </summary>
  public const string RkCogSpaceTreeNameStartsWithPunct = "RkCogSpaceTreeNameStartsWithPunct";

  /// <summary>
  /// string.Format format: "Only one name can follow a '...', a '...' must always be followed by a single name."
  /// </summary>
  public const string RkCogSpaceTreeOneNameAfterTripleDot = "RkCogSpaceTreeOneNameAfterTripleDot";

  /// <summary>
  /// string.Format format: "Path names start with '..', '.', or the root name, they do not start with '...'."
  /// </summary>
  public const string RkCogSpaceTreePathnamesStartAtRoot = "RkCogSpaceTreePathnamesStartAtRoot";

  /// <summary>
  /// string.Format format: "Argument 'root' does not represent the root space."
  /// </summary>
  public const string RkCogSpaceTreeInvalidArgRoot = "RkCogSpaceTreeInvalidArgRoot";

  /// <summary>
  /// string.Format format: "The space 'parent' is not bound to this CogSpaceTree 'root'."
  /// </summary>
  public const string RkCogSpaceTreeInvalidArgParentInTree = "RkCogSpaceTreeInvalidArgParentInTree";

  // CogVolume.cs

  /// <summary>
  /// string.Format format: "Xform is not rigid, it is {0}."
  /// </summary>
  public const string RkCog3DTransformNotRigid = "RkCog3DTransformNotRigid";

  /// <summary>
  /// string.Format format: "Not class CogVolumeDomainRangeGreyPair."
  /// </summary>
  public const string RkCogVDCIsNotRangeGreyPair = "RkCogVDCIsNotRangeGreyPair";
  
  /// <summary>
  /// string.Format format: "Not class CogImageConversionVolumeDomainRange or Class CogImageConversionVolumeDomainRangeGreyPair."
  /// </summary>
  public const string RkCogICVDIsNotRangeOrRangeGreyPair = "RkCogICVDIsNotRangeOrRangeGreyPair";

  /// <summary>
  /// string.Format format: "Not class CogImageConversionVolumeDomainRange or class CogImageConversionVolumeDomainGrey."
  /// </summary>
  public const string RkCogICVDIsNotRangeAndOrGreyOnly = "RkCogICVDIsNotRangeAndOrGreyOnly";
  
  /// <summary>
  /// string.Format format: "Shape is not a CogBox"
  /// </summary>
  public const string RkCog3DShapeNotBox = "RkCog3DShapeNotBox";
  
}
}
