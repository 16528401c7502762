/*
 * Volume contract: enclosed volume, a degeneracy flag, and nearest point and distance from a
 * point.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro3D
{
	public interface ICog3DVolume
	{
		double ComputeVolume();

		bool IsDegenerateVolume
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		Cog3DVect3 ComputeNearestPointVolume(Cog3DVect3 point3D);

		double ComputeDistanceVolume(Cog3DVect3 point3D);
	}
}
