/*
 * Empty is 0, so a default range is Empty; Partial is 1 and Full is 2.
 */
namespace Cognex.VisionPro3D
{
	public enum Cog3DRangeTypeConstants
	{
		Empty = 0,
		Partial,
		Full
	}
}
