/*
 * Two pan anchor methods, absolute (0) and relative (1), taken and returned by the ICogDisplay pan
 * anchor accessors.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogDisplayPanAnchorConstants
	{
		cogDisplayPanAnchorAbsolute = 0,
		cogDisplayPanAnchorRelative = 1
	}
}
