/*
 * Defines the bit-flag record selectors and the numeric state IDs for the N-point calibration
 * objects. The record enums are combined with bitwise OR, with None as zero and All as every bit
 * set. The state-ID values are the same numbers the parameter class uses as DispIds, so one value
 * identifies the same property in both places.
 */
namespace Cognex.VisionPro.Interop {
/// <summary>
/// Flags combine by OR. For example, InputImage | CalibratedAxes gives 0x0001 | 0x0004 = 0x0005.
/// With no FlagsAttribute, ToString prints such a combination as a number.
/// </summary>
public enum CogCalibNPointToNPointCurrentRecordConstants
	{
	cogCalibNPointToNPointCurrentRecordNone = 0,
	cogCalibNPointToNPointCurrentRecordInputImage = 0x0001,
	cogCalibNPointToNPointCurrentRecordUncalibratedAxes = 0x0002,
	cogCalibNPointToNPointCurrentRecordCalibratedAxes = 0x0004,
	/// <summary>
	/// 0x0008 is not assigned, so the named flags jump from 0x0004 to 0x0010.
	/// </summary>
	cogCalibNPointToNPointCurrentRecordCalibrationImage = 0x0010,
	cogCalibNPointToNPointCurrentRecordCalUncalibratedAxes = 0x0020,
	cogCalibNPointToNPointCurrentRecordCalUncalibratedPoints = 0x0040,
	cogCalibNPointToNPointCurrentRecordCalCalibratedAxes = 0x0080,
	cogCalibNPointToNPointCurrentRecordCalRawCalibratedAxes = 0x0100,
	cogCalibNPointToNPointCurrentRecordCalRawCalibratedPoints = 0x0200,
	/// <summary>
	/// The unchecked cast turns 0xFFFFFFFF into -1, which has every bit set, so All also covers
	/// bits that have no named member.
	/// </summary>
	cogCalibNPointToNPointCurrentRecordAll = unchecked((int)0xFFFFFFFF)
	}
public enum CogCalibNPointToNPointLastRunRecordConstants
	{
	cogCalibNPointToNPointLastRunRecordNone = 0,
	cogCalibNPointToNPointLastRunRecordOutputImage = 0x00000001,
	/// <summary>
	/// As above, -1 sets every bit, so All is a superset of OutputImage and of any later bit.
	/// </summary>
	cogCalibNPointToNPointLastRunRecordAll = unchecked((int)0xFFFFFFFF)
	}
public enum CogCalibNPointToNPointLastRunRecordDiagConstants
	{
	cogCalibNPointToNPointLastRunRecordDiagNone = 0,
	/// <summary>
	/// The diagnostic flags skip from 0x0001 to 0x0010, which leaves bits 0x0002 to 0x0008 unnamed.
	/// </summary>
	cogCalibNPointToNPointLastRunRecordDiagInputImageByReference = 0x00000001,
	cogCalibNPointToNPointLastRunRecordDiagUncalibratedAxes = 0x00000010,
	cogCalibNPointToNPointLastRunRecordDiagCalibratedAxes = 0x00000020,
	cogCalibNPointToNPointLastRunRecordDiagAll = unchecked((int)0xFFFFFFFF)
	}
/// <summary>
/// 16937024 to 16937039 run consecutively, while ComputationMode (16937100) and InfoStrings
/// (16937097) stand outside that run.
/// </summary>
public enum CogCalibNPointToNPointStateIDs
	{
	cogCalibNPointToNPoint_NumPoints = 16937024,
	cogCalibNPointToNPoint_RawCalibratedPointX = 16937025,
	cogCalibNPointToNPoint_RawCalibratedPointY = 16937026,
	cogCalibNPointToNPoint_UncalibratedPointX = 16937027,
	/// <summary>
	/// 16937028 is the DispId on get_UncalibratedPointY and set_UncalibratedPointY.
	/// </summary>
	cogCalibNPointToNPoint_UncalibratedPointY = 16937028,
	cogCalibNPointToNPoint_DOFsToCompute = 16937029,
	cogCalibNPointToNPoint_CalibratedOriginX = 16937030,
	cogCalibNPointToNPoint_CalibratedOriginY = 16937031,
	cogCalibNPointToNPoint_CalibratedOriginSpace = 16937032,
	cogCalibNPointToNPoint_CalibratedXAxisRotation = 16937033,
	cogCalibNPointToNPoint_CalibratedXAxisRotationSpace = 16937034,
	cogCalibNPointToNPoint_SwapCalibratedHandedness = 16937035,
	cogCalibNPointToNPoint_Calibrated = 16937036,
	cogCalibNPointToNPoint_ComputedUncalibratedFromCalibratedTransform = 16937037,
	cogCalibNPointToNPoint_ComputedUncalibratedFromRawCalibratedTransform = 16937038,
	cogCalibNPointToNPoint_ComputedRMSError = 16937039,
	cogCalibNPointToNPoint_ComputationMode = 16937100,
	cogCalibNPointToNPoint_InfoStrings = 16937097
	}
/// <summary>
/// 16937018 and 16937019 sit just below the parameter IDs, so the two enums do not overlap.
/// </summary>
public enum CogCalibNPointToNPointRunParamsStateIDs
	{
	cogCalibNPointToNPointRunParams_CalibratedSpaceName = 16937018,
	cogCalibNPointToNPointRunParams_SpaceToOutput = 16937019
	}
}
