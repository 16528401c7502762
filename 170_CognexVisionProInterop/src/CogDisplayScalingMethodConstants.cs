/*
 * Display scaling choices, numbered 0 to 2 implicitly in declaration order.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogDisplayScalingMethodConstants
	{
		cogDisplayScalingMethodInteger,
		cogDisplayScalingMethodContinuous,
		cogDisplayScalingMethodContinuousBilinear
	}
}
