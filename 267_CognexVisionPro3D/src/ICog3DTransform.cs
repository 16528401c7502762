/*
 * Transform contract that maps single points or collections, with inverse, copy, composition and a
 * linearity flag.
 */
namespace Cognex.VisionPro3D
{
	public interface ICog3DTransform
	{
		Cog3DVect3 MapPoint(Cog3DVect3 point3D);

		Cog3DVect3Collection MapPoints(Cog3DVect3Collection points3D);

		ICog3DTransform InverseBase();

		ICog3DTransform CopyBase();

		ICog3DTransform ComposeBase(ICog3DTransform rhs);

		bool Linear { get; }
	}
}
