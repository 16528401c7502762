using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// The shape group values are separate bits from 2 to 32; OR-ing them combines groups.
	/// </summary>
	public enum CogFAs_Shape
	{
		cogFA_Shape_Geometry = 2,
		cogFA_Shape_DegreesOfFreedom = 4,
		cogFA_Shape_SelectedSpaceName = 8,
		cogFA_Shape_Graphic = 16,
		cogFA_Shape_ModelProperties = 32
	}
}
