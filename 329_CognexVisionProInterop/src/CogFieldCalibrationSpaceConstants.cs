using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Lists field-calibration coordinate spaces, with implicit values 0, 1 and 2 in declaration
	/// order.
	/// </summary>
	public enum CogFieldCalibrationSpaceConstants
	{
		cogFieldCalibrationSpacePhys3D,
		cogFieldCalibrationSpaceSensor3D,
		cogFieldCalibrationSpaceYLockedToMotion
	}
}
