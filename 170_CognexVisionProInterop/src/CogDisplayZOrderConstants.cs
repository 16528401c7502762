/*
 * Z-order search origin for FindItem: front (0, the default) or back (1).
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogDisplayZOrderConstants
	{
		cogDisplayZOrderFront,
		cogDisplayZOrderBack
	}
}
