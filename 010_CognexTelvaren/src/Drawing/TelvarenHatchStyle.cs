/*
 * Hatch patterns numbered from 3, so the default value 0 matches no member.
 */
namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenHatchStyle
	{
		BackwardDiagonal = 0x00000003,
		Backward,
		DiagonalCross,
		ForwardDiagonal
	}
}
