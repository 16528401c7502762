/*
 * Distortion model codes are explicit and gapped, and e3ParamRadial implicitly equals 5.
 */
namespace Cognex.VisionPro3D
{
	public enum Cog3DCameraCalibrationDistortionModelConstants
	{
		eSineTanLawProjection = 1,
		eNoDistortion = 4,
		e3ParamRadial,
		eTelecentric = 7
	}
}
