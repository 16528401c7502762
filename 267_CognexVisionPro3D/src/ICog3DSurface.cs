/*
 * Surface contract: area, a degeneracy flag, and nearest point and distance from a 3D point.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro3D
{
	public interface ICog3DSurface
	{
		double ComputeArea();

		bool IsDegenerateSurface
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		Cog3DVect3 ComputeNearestPointSurface(Cog3DVect3 point3D);

		double ComputeDistanceSurface(Cog3DVect3 point3D);
	}
}
