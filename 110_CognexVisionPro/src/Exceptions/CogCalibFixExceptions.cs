/*
 * Defines the exceptions raised when a calibration or fixture cannot be computed or applied,
 * covering too few or badly placed points, a missing calibration image or fiducial, dot-grid,
 * linescan and warp failures, and DataMatrix steps. Every type derives from CogException, is
 * Serializable and offers the same four constructors: empty, message, message with inner
 * exception, and a protected serialization constructor. None adds fields or behavior, so a caller
 * tells failures apart only by catching the specific type, and catching CogException catches them
 * all.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Exceptions
{
  /// <summary>
  /// Reports a problem with how many points were supplied, while CogCalibFixNPointUnstableException
  /// reports a problem with where they lie, so the two cases can be handled separately.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when you attempt to compute an N-Point calibration or N-Point fixture using too few points.  The number of points required depends upon the value of <see cref=\"P:Cognex.VisionPro.CalibFix.CogCalibNPointToNPoint.DOFsToCompute\"/>.")]
  public class CogCalibFixNPointTooFewPointsException : CogException
  {
    /// <summary>
    /// Deserialization passes the SerializationInfo on to CogException so that the message and
    /// inner exception come back. This type has no fields of its own to restore. The constructor is
    /// protected so only deserialization and subclasses can use it.
    /// </summary>
    protected CogCalibFixNPointTooFewPointsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    /// <summary>
    /// Use this overload when wrapping a lower-level failure, so the original cause stays reachable
    /// through InnerException.
    /// </summary>
    public CogCalibFixNPointTooFewPointsException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixNPointTooFewPointsException(String message) : base(message) { }
    /// <summary>
    /// With no message given, the text is whatever CogException supplies by default.
    /// </summary>
    public CogCalibFixNPointTooFewPointsException() { }
  }

  /// <summary>
  /// The trigger is the arrangement of the points, not their count. In the summary's example,
  /// adding more points along the same x-axis still leaves them all on that axis, so this exception
  /// is still thrown.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when you attempt to compute an N-Point calibration or N-Point fixture using points whose configuration is numerically unstable or ambiguous.  For example, this exception will occur if all points lie along the x-axis and the requested value of <see cref=\"P:Cognex.VisionPro.CalibFix.CogCalibNPointToNPoint.DOFsToCompute\"/> asks to measure the amount of scaling along the y-axis.")]
  public class CogCalibFixNPointUnstableException : CogException
  {
    protected CogCalibFixNPointUnstableException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixNPointUnstableException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixNPointUnstableException(String message) : base(message) { }
    public CogCalibFixNPointUnstableException() { }
  }

  /// <summary>
  /// Marks a precondition on object state: the object must be calibrated before use. This differs
  /// from CogCalibFixNoCalibrationImageException, which concerns a missing input image.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when you attempt to perform a calibration using an object whose Calibrated property is False.")]
  public class CogCalibFixNotCalibratedException : CogException
  {
    protected CogCalibFixNotCalibratedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixNotCalibratedException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixNotCalibratedException(String message) : base(message) { }
    public CogCalibFixNotCalibratedException() { }
  }

  /// <summary>
  /// Two distinct causes share this one type, so a catch block cannot tell them apart by type
  /// alone; only the message or context can.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown during a nonlinear checkerboard calibration when either: (1) the input image does not contain all the pixels required by the nonlinear warper, or (2) the transform between the selected space of the input image and its pixels differs by more than a whole-pixel shift from the similar transformation object contained in the CalibrationImage.")]
  public class CogCalibFixCannotWarpException : CogException
  {
    protected CogCalibFixCannotWarpException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixCannotWarpException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixCannotWarpException(String message) : base(message) { }
    public CogCalibFixCannotWarpException() { }
  }

  /// <summary>
  /// The rectangle in question is the one whose changes CogCalibCheckerboardWarpParams signals with
  /// SfWarpDestinationRectangle. A rectangle lying wholly over empty parts of the undistorted image
  /// leads here.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when the <see cref=\"P:Cognex.VisionPro.CalibFix.ICogCalibCheckerboardWarpParams.WarpDestinationRectangle\"/> does not intersect any filled pixels of the undistorted image.")]
  public class CogCalibFixBadDestRectException : CogException
  {
    protected CogCalibFixBadDestRectException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixBadDestRectException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixBadDestRectException(String message) : base(message) { }
    public CogCalibFixBadDestRectException() { }
  }


  /// <summary>
  /// Concerns a null input rather than the object's state, so it is separate from the
  /// not-calibrated case even though both stop a calibration.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when you attempt to calibrate using a null CalibrationImage.")]
  public class CogCalibFixNoCalibrationImageException : CogException
  {
    protected CogCalibFixNoCalibrationImageException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixNoCalibrationImageException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixNoCalibrationImageException(String message) : base(message) { }
    public CogCalibFixNoCalibrationImageException() { }
  }

  /// <summary>
  /// Applies only where a fiducial mark was expected. The type records that the mark was absent,
  /// not why.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a fiducial mark was expected, but not found, during a call to <see cref=\"M:Cognex.VisionPro.CalibFix.CogCalibCheckerboard.Calibrate\"/>.")]
  public class CogCalibFixNoFiducialException : CogException
  {
    protected CogCalibFixNoFiducialException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixNoFiducialException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixNoFiducialException(String message) : base(message) { }
    public CogCalibFixNoFiducialException() { }
  }

  /// <summary>
  /// The threshold is nine vertices. Eight found vertices throw this exception; nine pass this
  /// particular check, which is enough for a 3 by 3 grid.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when you call <see cref=\"M:Cognex.VisionPro.CalibFix.CogCalibCheckerboard.Calibrate\"/> and fewer than nine tile vertices are found.")]
  public class CogCalibFixTooFewVerticesException : CogException
  {
    protected CogCalibFixTooFewVerticesException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixTooFewVerticesException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixTooFewVerticesException(String message) : base(message) { }
    public CogCalibFixTooFewVerticesException() { }
  }

  /// <summary>
  /// Raised after enough vertices were found, so it signals a numeric problem with their positions
  /// rather than a shortage like CogCalibFixTooFewVerticesException.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because the located tile vertices yield a numerically unstable result.  If this occurs please verify that you have supplied a well-focused high-contrast image of the calibration plate. Use the diagnostic graphics to make sure that the tile vertices have been locate correctly, and make sure that you have specified correct values for the tile size.")]
  public class CogCalibFixCheckerboardMathUnstableException : CogException
  {
    protected CogCalibFixCheckerboardMathUnstableException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixCheckerboardMathUnstableException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixCheckerboardMathUnstableException(String message) : base(message) { }
    public CogCalibFixCheckerboardMathUnstableException() { }
  }

  /// <summary>
  /// The dot-grid threshold of 16 is separate from the nine-vertex checkerboard threshold. Fifteen
  /// valid dots throw this exception; sixteen satisfy it.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because the CalibrationImage contains too few valid dots. At least 16 valid dots must be found. Please provide a well-focused, high-contrast CalibrationImage that contains a sufficient number of valid dots.")]
  public class CogCalibFixTooFewDotsException : CogException
  {
    protected CogCalibFixTooFewDotsException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixTooFewDotsException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixTooFewDotsException(String message) : base(message) { }
    public CogCalibFixTooFewDotsException() { }
  }

  /// <summary>
  /// This is the dot-grid counterpart of CogCalibFixCheckerboardMathUnstableException: enough dots
  /// were found, but the solution from their centers is numerically unstable.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because the dots yield a numerically unstable result. Please verify that you are providing a well-focused, high-contrast image of a valid grid of dots calibration plate. Also verify that the dot centers were found correctly and that the physical tile size is accurate.")]
  public class CogCalibFixDotGridMathUnstableException : CogException
  {
    protected CogCalibFixDotGridMathUnstableException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixDotGridMathUnstableException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixDotGridMathUnstableException(String message) : base(message) { }
    public CogCalibFixDotGridMathUnstableException() { }
  }


  /// <summary>
  /// Concerns the axis-identifying spacing marks of the fiducial rather than the grid of dots
  /// itself, so a full dot grid can still fail with this type.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because the axis-identifying spacing mark(s) appear to be missing from the fiducial.")]
  public class CogCalibFixNoDotSpacingMarkException : CogException
  {
    protected CogCalibFixNoDotSpacingMarkException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixNoDotSpacingMarkException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixNoDotSpacingMarkException(String message) : base(message) { }
    public CogCalibFixNoDotSpacingMarkException() { }
  }

  /// <summary>
  /// Separates a failure to match found dots to the grid from a failure to find enough of them,
  /// which CogCalibFixTooFewDotsException covers.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because the dot correspondence has failed.")]
  public class CogCalibFixDotCorrespondenceFailedException : CogException
  {
    protected CogCalibFixDotCorrespondenceFailedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixDotCorrespondenceFailedException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixDotCorrespondenceFailedException(String message) : base(message) { }
    public CogCalibFixDotCorrespondenceFailedException() { }

  }

  /// <summary>
  /// Covers failure of the dot feature analysis step, as distinct from the later correspondence and
  /// math stages that have their own types.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because dot feature analysis has failed.")]
  public class CogCalibFixDotFeatureAnalysisFailedException : CogException
  {
    protected CogCalibFixDotFeatureAnalysisFailedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixDotFeatureAnalysisFailedException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixDotFeatureAnalysisFailedException(String message) : base(message) { }
    public CogCalibFixDotFeatureAnalysisFailedException() { }
  }

  /// <summary>
  /// This is one of two linescan-specific failures; it concerns the shape of the computed transform
  /// in Y, not the orientation of the image.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because the computed transform is not linear in Y.")]
  public class CogCalibFixLinescanNotLinearInYException : CogException
  {
    protected CogCalibFixLinescanNotLinearInYException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixLinescanNotLinearInYException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixLinescanNotLinearInYException(String message) : base(message) { }
    public CogCalibFixLinescanNotLinearInYException() { }
  }

  /// <summary>
  /// Concerns the orientation of the linescan calibration image, as opposed to
  /// CogCalibFixLinescanNotLinearInYException, which concerns the computed transform.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> cannot be calibrated because the linescan calibration image is rotated.")]
  public class CogCalibFixLinescanCalibrationImageRotatedException : CogException
  {
    protected CogCalibFixLinescanCalibrationImageRotatedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixLinescanCalibrationImageRotatedException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixLinescanCalibrationImageRotatedException(String message) : base(message) { }
    public CogCalibFixLinescanCalibrationImageRotatedException() { }
  }

  /// <summary>
  /// Derives from CogException, not System.OutOfMemoryException, so a catch block for
  /// OutOfMemoryException does not catch it.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a <see cref=\"T:Cognex.VisionPro.CalibFix.CogCalibCheckerboard\"/> nonlinear calibration fails because the warper could not allocate a sufficiently large destination image. This may be because the computed distortion is very large.")]
  public class CogCalibFixWarperOutOfMemoryException : CogException
  {
    protected CogCalibFixWarperOutOfMemoryException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixWarperOutOfMemoryException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixWarperOutOfMemoryException(String message) : base(message) { }
    public CogCalibFixWarperOutOfMemoryException() { }
  }

  /// <summary>
  /// This is the first of three DataMatrix stages, find, decode and parse. This type means no code
  /// was found at all.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a DataMatrix fiducial was expected but not found.")]
  public class CogCalibFixDataMatrixNotFoundException : CogException
  {
    protected CogCalibFixDataMatrixNotFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixDataMatrixNotFoundException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixDataMatrixNotFoundException(String message) : base(message) { }
    public CogCalibFixDataMatrixNotFoundException() { }
  }

  /// <summary>
  /// This is the second stage: at least one code was found, but none of the found codes could be
  /// decoded.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a DataMatrix fiducial was expected, but no DataMatrix code that was successfully found could be successfully decoded.")]
  public class CogCalibFixDataMatrixDecodeErrorException : CogException
  {
    protected CogCalibFixDataMatrixDecodeErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixDataMatrixDecodeErrorException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixDataMatrixDecodeErrorException(String message) : base(message) { }
    public CogCalibFixDataMatrixDecodeErrorException() { }
  }

  /// <summary>
  /// This is the last stage: at least one code decoded, but none of the decoded codes could be
  /// parsed, so earlier stages succeeded.
  /// </summary>
  [Serializable]
  [CogDocSummaryAttribute("The exception that is thrown when a DataMatrix fiducial was expected, but no DataMatrix code that was successfully decoded could be successfully parsed.")]
  public class CogCalibFixDataMatrixParseErrorException : CogException
  {
    protected CogCalibFixDataMatrixParseErrorException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
    public CogCalibFixDataMatrixParseErrorException(String message, Exception innerException) : base(message, innerException) { }
    public CogCalibFixDataMatrixParseErrorException(String message) : base(message) { }
    public CogCalibFixDataMatrixParseErrorException() { }
  }
}
