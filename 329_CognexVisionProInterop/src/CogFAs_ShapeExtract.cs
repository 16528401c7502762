using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Defines the perimeter-limits group for shape extraction, value 2, its only member.
	/// </summary>
	public enum CogFAs_ShapeExtract
	{
		cogFA_ShapeExtract_PerimeterLimits = 2
	}
}
