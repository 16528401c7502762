/*
 * Axis orientations: 0 to 7 are the eight ways to point the X and Y axes, and later names count on
 * from 8 up to Transpose (41).
 */
namespace Cognex.Telvaren.Imaging
{
	public enum TelvarenCoordinateOrientation
	{
		XRightYDown=0,
		XRightYUp=1,
		XLeftYDown=2,
		XLeftYUp=3,
		XDownYRight=4,
		XDownYLeft=5,
		XUpYRight=6,
		XUpYLeft=7,
		BottomLeft,
		Left,
		MaxXMaxY,
		MaxXMaxYTransposed,
		MaxXMinY,
		MaxXMinYTransposed,
		MinXMaxY,
		MinXMaxYTransposed,
		MinXMinY,
		MinXMinYTransposed,
		Normal,
		OriginAtTopLeft,
		Orthogonal_1,
		TopLeft,
		UpRight,
		YDown,
		// The camera core's names (each an orientation of its own).
		AcquireBottom,
		AntiTranspose,
		BottomRight,
		/// <summary>
		/// Default is 27, not 0; default(TelvarenCoordinateOrientation) and TopLeftOrigin are
		/// XRightYDown (0), while OriginAtTopLeft (19) and TopLeft (21) are separate values.
		/// </summary>
		Default,
		Left90,
		LeftBottom,
		LeftTop,
		MirrorX,
		MirrorY,
		Right90,
		RightBottom,
		RightTop,
		Rotate1,
		Rotate2,
		Rotate3,
		Rotated180,
		TopRight,
		Transpose,
		TopLeftOrigin = XRightYDown
	}
}
