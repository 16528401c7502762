/*
 * Byte-sized border effects; Null aliases None (0), and Bevelled (13) and Embossed (14) follow on
 * from Shaded (12).
 */
namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenBorderEffect : byte
	{
		None = 0,
		Flat,
		Curved,
		HairLine,
		Indent,
		NorthWest,
		Raised,
		Recessed,
		Round3DOut,
		Shadow,
		Sunken,
		Outset,
		Shaded,
		Null = None,
		Bevelled = 13,
		Embossed = 14
	}
}
