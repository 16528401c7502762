/*
 * Curve contract: perimeter, a degeneracy flag marshalled as one byte, and nearest point and
 * distance from a point.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro3D
{
	public interface ICog3DCurve
	{
		double ComputePerimeter();

		bool IsDegenerateCurve
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		Cog3DVect3 ComputeNearestPointCurve(Cog3DVect3 point3D);

		double ComputeDistanceCurve(Cog3DVect3 point3D);
	}
}
