/*
 * Declares four automatic configuration modes, numbered 0 to 3 in declaration order.
 */
namespace Cognex.FieldCalibrationApplication.Core
{
	public enum AutoConfigurationMode
	{
		Accuracy,
		Compatibility,
		Speed,
		SensorImageOverlap
	}
}
