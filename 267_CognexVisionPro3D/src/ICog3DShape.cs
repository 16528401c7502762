/*
 * Common shape contract: cloning, finiteness and emptiness checks, a settable shape state, nearest
 * point, distance, a bounding box and mapping through a transform.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro3D
{
	public interface ICog3DShape
	{
		ICog3DShape Clone();

		bool IsFinite
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		bool IsEmpty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		Cog3DShapeStateConstants ShapeState
		{
			get;
			set;
		}

		Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D);

		double ComputeDistance(Cog3DVect3 point3D);

		Cog3DAlignedBox ComputeBoundingBox();

		ICog3DShape MapShape(ICog3DTransform transform);
	}
}
