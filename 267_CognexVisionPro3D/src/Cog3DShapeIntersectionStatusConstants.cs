/*
 * Intersection results are coded 1 to 3, so zero matches no named status.
 */
namespace Cognex.VisionPro3D
{
	public enum Cog3DShapeIntersectionStatusConstants
	{
		Intersect = 1,
		Overlap,
		None
	}
}
