/*
 * Projection status codes start at 1: standard is 1 and degenerate is 2.
 */
namespace Cognex.VisionPro3D
{
	public enum Cog3DShapeProjectionStatusConstants
	{
		StandardProjection = 1,
		DegenerateProjection
	}
}
