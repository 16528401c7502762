/*
 * Shape states use single-bit values 1, 2, 4, 8 and 16.
 */
namespace Cognex.VisionPro3D
{
	public enum Cog3DShapeStateConstants
	{
		Vertex = 1,
		Curve,
		Surface = 4,
		Volume = 8,
		Collection = 0x10
	}
}
