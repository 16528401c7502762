using System;
namespace Cognex.VisionPro.CalibFix
{
	// Enumeration of modes for computing calibration and fixturing transformations.  Notice that N-Point calibration and fixturing support only linear computations in this release.
	public enum CogCalibFixComputationModeConstants
	{
		// <summary>
		// The calibration or fixturing computation will generate a linear transformation between coordinate spaces.
		// </summary>
		Linear = 1,
		// <summary>
		// The calibration or fixturing computation will generate a nonlinear transformation between coordinate spaces.  The transformation will be used to warp away perspective and radial distortions.
		// </summary>
		PerspectiveAndRadialWarp = 2,
		// <summary>
		// The calibration or fixturing computation will generate a nonlinear transformation between coordinate spaces suitable for use with a linescan camera.  The transformation will be used to warp away perspective and radial distortions.
		// </summary>
		LinescanWarp = 3,
		// <summary>
		// The calibration or fixturing computation will generate a nonlinar transformation between coordinate spaces suitable for use with a linescan camera and a motion stage that is tilted with respect to the direction of motion. The transformation will be used to warp away perspective and radial distortions.
		// </summary>
		Linescan2DWarp = 4,
		// <summary>
		// The calibration or fixturing computation will generate a nonlinear transformation between coordinate spaces. This transformation will incorporate the SineTanLawProjection distortion model.
		// </summary>
		SineTanLawProjectionWarp = 5,
		// <summary>
		// The calibration or fixturing computation will generate a nonlinear transformation between coordinate spaces. This transformation will incorporate the ThreeParamRadial distortion model.
		// </summary>
		ThreeParamRadialWarp = 6,
		// <summary>
		// The calibration or fixturing computation will generate a nonlinear transformation between coordinate spaces. This transformation will incorporate the NoDistortion distortion model.
		// </summary>
		NoDistortionWarp = 7
	}
}
namespace Cognex.VisionPro.CalibFix
{
	// Enumeration that specifies whether the parameters for adjusting the calibrated space are expressed in uncalibrated space, or in raw calibrated space.
	public enum CogCalibNPointAdjustmentSpaceConstants
	{
		// <summary>
		// The adjustment parameters are expressed in the raw calibrated coordinate space.  Note: the raw calibrated space is the one in which the (unadjusted) calibration points are given.
		// </summary>
		RawCalibrated = 0,
		// <summary>
		// The adjustment parameters are expressed in the uncalibrated coordinate space.  Note: the uncalibrated space is the selected space of the input image.
		// </summary>
		Uncalibrated = 1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// Each member is a single bit, so a record mask is built with bitwise OR. For example,
	/// InputImage | CalibratedAxes | CalibrationImage = 1 + 4 + 16 = 21. Bit 8 is unused, and a new
	/// member must take a bit no other member uses or the two could not be told apart. All is -1,
	/// which sets every bit of the 32-bit value, so a mask of All also tests true for bits that
	/// have no member. None is 0, and Enum.HasFlag(None) returns true for any value, so test for
	/// None by equality.
	/// </summary>
	[System.Flags()]
	// Enumeration of data that can be provided in the Tool's CurrentRecord.
	public enum CogCalibNPointToNPointCurrentRecordConstants
	{
		// <summary>
		// Do not include any data in the CurrentRecord.
		// </summary>
		None = 0,
		// <summary>
		// Include the input image in the CurrentRecord.
		// </summary>
		InputImage = 1,
		// <summary>
		// Include the (non-interactive) coordinate axes that represent uncalibrated space in the CurrentRecord.
		// </summary>
		UncalibratedAxes = 2,
		// <summary>
		// If calibrated, include the (non-interactive) coordinate axes that represent calibrated space in the CurrentRecord.
		// </summary>
		CalibratedAxes = 4,
		// <summary>
		// Include the calibration image in the CurrentRecord.
		// </summary>
		CalibrationImage = 16,
		// <summary>
		// Include the (non-interactive) coordinate axes that represent uncalibrated space of the calibration image in the CurrentRecord.
		// </summary>
		CalUncalibratedAxes = 32,
		// <summary>
		// Include the uncalibrated points in the CurrentRecord.
		// </summary>
		CalUncalibratedPoints = 64,
		// <summary>
		// Include the interactive graphic that that represents, and allows adjustment of, the axes of calibrated space in the CurrentRecord.
		// </summary>
		CalCalibratedAxes = 128,
		// <summary>
		// Include the (non-interactive) coordinate axes that represent raw calibrated space in the CurrentRecord.
		// </summary>
		CalRawCalibratedAxes = 256,
		// <summary>
		// Include the raw calibrated points in the CurrentRecord.
		// </summary>
		CalRawCalibratedPoints = 512,
		// <summary>
		// Include all data in the CurrentRecord.
		// </summary>
		All = -1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// OutputImage is the only defined bit. All is -1, so a stored mask of All selects OutputImage
	/// and also any member added later, without the mask being changed.
	/// </summary>
	[System.Flags()]
	// Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.
	public enum CogCalibNPointToNPointLastRunRecordConstants
	{
		// <summary>
		// Do not include any of the non-diagnostic data in the LastRunRecord.
		// </summary>
		None = 0,
		// <summary>
		// Include the output image in the LastRunRecord.
		// </summary>
		OutputImage = 1,
		// <summary>
		// Include all non-diagnostic data in the LastRunRecord.
		// </summary>
		All = -1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// Only bits 1, 16 and 32 are defined, leaving 2, 4 and 8 free.
	/// CogFixtureLastRunRecordDiagConstants uses the same three bit values, but the two are
	/// distinct types and a value needs an explicit cast to pass from one to the other.
	/// </summary>
	[System.Flags()]
	// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
	public enum CogCalibNPointToNPointLastRunRecordDiagConstants
	{
		// <summary>
		// Do not include any diagnostic data in the LastRunRecord.
		// </summary>
		None = 0,
		// <summary>
		// Include a reference to the input image in the LastRunRecord.
		// </summary>
		InputImageByReference = 1,
		// <summary>
		// Include the coordinate axes that represent uncalibrated space in the LastRunRecord.
		// </summary>
		UncalibratedAxes = 16,
		// <summary>
		// Include the coordinate axes that represent calibrated space in the LastRunRecord.
		// </summary>
		CalibratedAxes = 32,
		// <summary>
		// Include all diagnostic data in the LastRunRecord.
		// </summary>
		All = -1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	// Enumeration that specifies which coordinate space will be selected in the output image of a calibration operation.
	public enum CogCalibSpaceToOutputConstants
	{
		// <summary>
		// The selected space of the output image will be a fully-qualified copy of the calibrated space name.
		// </summary>
		CalibratedSpace = 0,
		// <summary>
		// The selected space of the output image will be a fully-qualified copy of the uncalibrated space name.  Note: The uncalibrated space is the selected space of the input image.
		// </summary>
		UncalibratedSpace = 1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	// Enumeration that specifies what action a fixture operator is to perform.
	public enum CogFixtureActionConstants
	{
		// <summary>
		// Set the output image selected space name.
		// </summary>
		UseExistingFixture = 1,
		// <summary>
		// Add the fixtured space and set the output image selected space name.
		// </summary>
		EstablishNewFixture = 2
	}
}
namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// Bits 1, 2 and 4 are used. FixturedAxes is the interactive graphic, and the unfixtured axes
	/// are not interactive. All is -1, so it also covers any bit added later.
	/// </summary>
	[System.Flags()]
	// Enumeration of data that can be provided in the Tool's CurrentRecord.
	public enum CogFixtureCurrentRecordConstants
	{
		// <summary>
		// Do not include any data in the CurrentRecord.
		// </summary>
		None = 0,
		// <summary>
		// Include the input image in the CurrentRecord.
		// </summary>
		InputImage = 1,
		// <summary>
		// Include the (non-interactive) coordinate axes that represent unfixtured space in the CurrentRecord.
		// </summary>
		UnfixturedAxes = 2,
		// <summary>
		// Include the (interactive) coordinate axes that represent fixtured space in the CurrentRecord.
		// </summary>
		FixturedAxes = 4,
		// <summary>
		// Include all data in the CurrentRecord.
		// </summary>
		All = -1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// This mask matches the calibration diagnostic mask bit for bit: the input image reference is
	/// at 1, unfixtured axes at 16 and fixtured axes at 32.
	/// </summary>
	[System.Flags()]
	// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
	public enum CogFixtureLastRunRecordDiagConstants
	{
		// <summary>
		// Do not include any diagnostic data in the LastRunRecord.
		// </summary>
		None = 0,
		// <summary>
		// Include a reference to the input image in the LastRunRecord.
		// </summary>
		InputImageByReference = 1,
		// <summary>
		// Include the coordinate axes that represent unfixtured space in the LastRunRecord.
		// </summary>
		UnfixturedAxes = 16,
		// <summary>
		// Include the coordinate axes that represent fixtured space in the LastRunRecord.
		// </summary>
		FixturedAxes = 32,
		// <summary>
		// Include all diagnostic data in the LastRunRecord.
		// </summary>
		All = -1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// As in the calibration last-run mask, OutputImage is bit 1, and All (-1) covers it along with
	/// any bit added later.
	/// </summary>
	[System.Flags()]
	// Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.
	public enum CogFixtureLastRunRecordConstants
	{
		// <summary>
		// Do not include any of the non-diagnostic data in the LastRunRecord.
		// </summary>
		None = 0,
		// <summary>
		// Include the output image in the LastRunRecord.
		// </summary>
		OutputImage = 1,
		// <summary>
		// Include all non-diagnostic data in the LastRunRecord.
		// </summary>
		All = -1
	}
}
namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// Input-image items use bits 1 to 4 and reference-image items start at 16, leaving 8 free.
	/// FixturedAxes (128) is the interactive graphic, while the other axes members are
	/// non-interactive. For example, RefImage | RawFixturedPoints = 16 + 64 = 80.
	/// </summary>
	[System.Flags()]
	// Enumeration of data that can be provided in the Tool's CurrentRecord.
	public enum CogFixtureNPointToNPointCurrentRecordConstants
	{
		// <summary>
		// Do not include any data in the CurrentRecord.
		// </summary>
		None = 0,
		// <summary>
		// Include the input image in the CurrentRecord.
		// </summary>
		InputImage = 1,
		// <summary>
		// Include the (non-interactive) coordinate axes that represent unfixtured space in the CurrentRecord.
		// </summary>
		UnfixturedAxes = 2,
		// <summary>
		// Include the unfixtured points in the CurrentRecord.
		// </summary>
		UnfixturedPoints = 4,
		// <summary>
		// Include the reference image in the CurrentRecord.
		// </summary>
		RefImage = 16,
		// <summary>
		// Include the (non-interactive) coordinate axes that represent raw fixtured space in the CurrentRecord.
		// </summary>
		RawFixturedAxes = 32,
		// <summary>
		// Include the raw fixtured points in the CurrentRecord.
		// </summary>
		RawFixturedPoints = 64,
		// <summary>
		// Include the (interactive) coordinate axes that represent, and allow adjustment of, the fixtured space in the CurrentRecord.
		// </summary>
		FixturedAxes = 128,
		// <summary>
		// Include all data in the CurrentRecord.
		// </summary>
		All = -1
	}
}
