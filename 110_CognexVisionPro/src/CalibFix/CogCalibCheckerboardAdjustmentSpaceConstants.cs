using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix
{
  /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardAdjustmentSpaceConstants"]/*' />
  [CogDocSummary("Enumeration that specifies whether the parameters for adjusting the calibrated space are expressed in uncalibrated space, or in raw calibrated space.")]
  [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardAdjustmentSpaceConstants\"]/CONTENT' />")]
  public enum CogCalibCheckerboardAdjustmentSpaceConstants
  {
    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardAdjustmentSpaceConstants"]/constant[@name="cogCalibCheckerboardAdjustmentSpaceRawCalibrated"]/*' />
    [CogDocSummary("The adjustment parameters are expressed in the raw calibrated coordinate space.  Note: the raw calibrated space is attached to the checkerboard calibration plate.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardAdjustmentSpaceConstants\"]/constant[@name=\"cogCalibCheckerboardAdjustmentSpaceRawCalibrated\"]/CONTENT' />")]
    RawCalibrated,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardAdjustmentSpaceConstants"]/constant[@name="cogCalibCheckerboardAdjustmentSpaceUncalibrated"]/*' />
    [CogDocSummary("The adjustment parameters are expressed in the uncalibrated coordinate space.  Note: the uncalibrated space is the selected space of the input image.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardAdjustmentSpaceConstants\"]/constant[@name=\"cogCalibCheckerboardAdjustmentSpaceUncalibrated\"]/CONTENT' />")]
    Uncalibrated
  }
  /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/*' />
  [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/CONTENT' />")]
  [System.Flags]
  public enum CogCalibCheckerboardCurrentRecordConstants
  {
    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordNone"]/*' />
    [CogDocSummary("Do not include any data in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordNone\"]/CONTENT' />")]
    None = 0,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordInputImage"]/*' />
    [CogDocSummary("Include the input image in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 0x1,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordUncalibratedAxes"]/*' />
    [CogDocSummary("Include the (non-interactive) coordinate axes that represent uncalibrated space in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordUncalibratedAxes\"]/CONTENT' />")]
    UncalibratedAxes = 0x2,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalibratedAxes"]/*' />
    [CogDocSummary("If calibrated, include the (non-interactive) coordinate axes that represent calibrated space in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalibratedAxes\"]/CONTENT' />")]
    CalibratedAxes = 0x4,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalibrationImage"]/*' />
    [CogDocSummary("Include the calibration image in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalibrationImage\"]/CONTENT' />")]
    CalibrationImage = 0x10,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalUncalibratedAxes"]/*' />
    [CogDocSummary("Include the (non-interactive) coordinate axes that represent uncalibrated space of the calibration image in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalUncalibratedAxes\"]/CONTENT' />")]
    CalUncalibratedAxes = 0x20,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalUncalibratedPoints"]/*' />
    [CogDocSummary("Include the uncalibrated points in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalUncalibratedPoints\"]/CONTENT' />")]
    CalUncalibratedPoints = 0x40,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalCalibratedAxes"]/*' />
    [CogDocSummary("Include the interactive graphic that that represents, and allows adjustment of, the axes of calibrated space in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalCalibratedAxes\"]/CONTENT' />")]
    CalCalibratedAxes = 0x80,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalRawCalibratedAxes"]/*' />
    [CogDocSummary("Include the (non-interactive) coordinate axes that represent raw calibrated space in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalRawCalibratedAxes\"]/CONTENT' />")]
    CalRawCalibratedAxes = 0x100,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalRawCalibratedPoints"]/*' />
    [CogDocSummary("Include the raw calibrated points in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalRawCalibratedPoints\"]/CONTENT' />")]
    CalRawCalibratedPoints = 0x200,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordUndistortedCalibrationImage"]/*' />
    [CogDocSummary("Include the undistorted calibration image in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordUndistortedCalibrationImage\"]/CONTENT' />")]
    UndistortedCalibrationImage = 0x1000,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalDestinationRectangle"]/*' />
    [CogDocSummary("Include the interactive destination rectangle (for nonlinear warping) in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalDestinationRectangle\"]/CONTENT' />")]
    CalDestinationRectangle = 0x2000,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordCalUndistortedImageMask"]/*' />
    [CogDocSummary("Include the undistorted calibration image mask in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordCalUndistortedImageMask\"]/CONTENT' />")]
    CalUndistortedImageMask = 0x4000,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardCurrentRecordConstants"]/constant[@name="cogCalibCheckerboardCurrentRecordAll"]/*' />
    [CogDocSummary("Include all data in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardCurrentRecordConstants\"]/constant[@name=\"cogCalibCheckerboardCurrentRecordAll\"]/CONTENT' />")]
    All = -1,
  }
  /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/*' />
  [CogDocSummary("Enumeration that specifies which degrees of freedom will be computed during checkerboard calibration.  These enumeration values are applicable only if the computation mode is linear.")]
  [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/CONTENT' />")]
  [System.Flags]
  public enum CogCalibCheckerboardDOFConstants
  {
    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFNone"]/*' />
    [CogDocSummary("The transformation returned by the calibration will be the identity transform.  It will have unity scale and aspect.  It will contain no rotation, skew, or translation.  No image of the calibration plate is required for this DOF computation.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFNone\"]/CONTENT' />")]
    None = 0x0,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFTranslationX"]/*' />
    [CogDocSummary("The transformation computed by the calibration will contain only translation in the X direction.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFTranslationX\"]/CONTENT' />")]
    TranslationX = 0x1,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFTranslationY"]/*' />
    [CogDocSummary("The transformation computed by the calibration will contain only translation in the Y direction.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFTranslationY\"]/CONTENT' />")]
    TranslationY = 0x2,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFTranslation"]/*' />
    [CogDocSummary("The transformation computed by the calibration will contain only translation.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFTranslation\"]/CONTENT' />")]
    Translation = 0x3,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFRotationAndTranslation"]/*' />
    [CogDocSummary("The transformation computed by the calibration will contain only rigid rotation and translation.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFRotationAndTranslation\"]/CONTENT' />")]
    RotationAndTranslation = 0x4,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFScalingRotationAndTranslation"]/*' />
    [CogDocSummary("The transformation computed by the calibration will contain uniform scaling, rigid rotation, and translation.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFScalingRotationAndTranslation\"]/CONTENT' />")]
    ScalingRotationAndTranslation = 0x5,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFScalingAspectRotationAndTranslation"]/*' />
    [CogDocSummary("The transformation computed by the calibration will contain nonuniform scaling, rigid rotation, and translation.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFScalingAspectRotationAndTranslation\"]/CONTENT' />")]
    ScalingAspectRotationAndTranslation = 0x6,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardDOFConstants"]/constant[@name="cogCalibCheckerboardDOFScalingAspectRotationSkewAndTranslation"]/*' />
    [CogDocSummary("The transformation computed by the calibration will contain nonuniform scaling, skewed rotation, and translation.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardDOFConstants\"]/constant[@name=\"cogCalibCheckerboardDOFScalingAspectRotationSkewAndTranslation\"]/CONTENT' />")]
    ScalingAspectRotationSkewAndTranslation = 0x7,
  }
  /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardFiducialConstants"]/*' />
  [CogDocSummary("Enumeration that specifies what style of fiducial mark is present on the calibration plate.")]
  [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardFiducialConstants\"]/CONTENT' />")]
  public enum CogCalibCheckerboardFiducialConstants
  {
    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardFiducialConstants"]/constant[@name="cogCalibCheckerboardFiducialNone"]/*' />
    [CogDocSummary("The calibration plate has no fiducial mark.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardFiducialConstants\"]/constant[@name=\"cogCalibCheckerboardFiducialNone\"]/CONTENT' />")]
    None = 0,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardFiducialConstants"]/constant[@name="cogCalibCheckerboardFiducialStandardRectangles"]/*' />
    [CogDocSummary("The calibration plate has the Cognex standard fiducial mark: two rectangles of different lengths arranged in an 'L' shape.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardFiducialConstants\"]/constant[@name=\"cogCalibCheckerboardFiducialStandardRectangles\"]/CONTENT' />")]
    StandardRectangles,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardFiducialConstants"]/constant[@name="cogCalibCheckerboardFiducialDotGridAxes"]/*' />
    [CogDocSummary("The calibration plate has a grid of dots with the axes indicated by dots placed more closely together and identified with a spacing mark.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardFiducialConstants\"]/constant[@name=\"cogCalibCheckerboardFiducialDotGridAxes\"]/CONTENT' />")]
    DotGridAxes,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardFiducialConstants"]/constant[@name="cogCalibCheckerboardFiducialDataMatrix"]/*' />
    [CogDocSummary("The calibration plate has DataMatrix fiducial marks.")]
    DataMatrix,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardFiducialConstants"]/constant[@name="cogCalibCheckerboardFiducialDataMatrixWithGridPitch"]/*' />
    [CogDocSummary("The calibration plate has DataMatrix fiducial marks that incorporate specification of the grid pitch.")]
    DataMatrixWithGridPitch
  }
  /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordConstants"]/*' />
  [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordConstants\"]/CONTENT' />")]
  [System.Flags]
  public enum CogCalibCheckerboardLastRunRecordConstants
  {
    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordNone"]/*' />
    [CogDocSummary("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordNone\"]/CONTENT' />")]
    None = 0,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordOutputImage"]/*' />
    [CogDocSummary("Include the output image in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordOutputImage\"]/CONTENT' />")]
    OutputImage = 0x1,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordAll"]/*' />
    [CogDocSummary("Include all non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordAll\"]/CONTENT' />")]
    All = -1,
  }
  /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordDiagConstants"]/*' />
  [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordDiagConstants\"]/CONTENT' />")]
  [System.Flags]
  public enum CogCalibCheckerboardLastRunRecordDiagConstants
  {
    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordDiagConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordDiagNone"]/*' />
    [CogDocSummary("Do not include any diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordDiagConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordDiagConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordDiagInputImageByReference"]/*' />
    [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordDiagConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    InputImageByReference = 0x1,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordDiagConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordDiagUncalibratedAxes"]/*' />
    [CogDocSummary("Include the coordinate axes that represent uncalibrated space in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordDiagConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordDiagUncalibratedAxes\"]/CONTENT' />")]
    UncalibratedAxes = 0x10,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordDiagConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordDiagCalibratedAxes"]/*' />
    [CogDocSummary("Include the coordinate axes that represent calibrated space in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordDiagConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordDiagCalibratedAxes\"]/CONTENT' />")]
    CalibratedAxes = 0x20,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordDiagConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordDiagOutputImageMask"]/*' />
    [CogDocSummary("Include the output image mask (for nonlinear warping) in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordDiagConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordDiagOutputImageMask\"]/CONTENT' />")]
    OutputImageMask = 0x40,

    /// <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogCalibCheckerboardLastRunRecordDiagConstants"]/constant[@name="cogCalibCheckerboardLastRunRecordDiagAll"]/*' />
    [CogDocSummary("Include all diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogCalibCheckerboardLastRunRecordDiagConstants\"]/constant[@name=\"cogCalibCheckerboardLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1,
  }
}
