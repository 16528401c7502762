/*
 * Vertex contract: nearest point and distance to a 3D point.
 */
namespace Cognex.VisionPro3D
{
	public interface ICog3DVertex
	{
		Cog3DVect3 ComputeNearestPointVertex(Cog3DVect3 point3D);

		double ComputeDistanceVertex(Cog3DVect3 point3D);
	}
}
