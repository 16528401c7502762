/*
 * Byte-sized border shapes that count up from 0 to Indent (22). Three aliases reuse earlier
 * values, and the explicit values 23 to 37 continue without gaps.
 */
namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenBorderShape : byte
	{
		SquareCorners = 0,
		RoundCorners,
		Oval,
		Strip,
		Circle,
		HorizontalStrip,
		NoBorder,
		/// <summary>
		/// None (7) is its own value, distinct from NoBorder (6) and its alias Invisible.
		/// </summary>
		None,
		Rectangle,
		Rectangular,
		Retained,
		RoundRectangle,
		RoundTab,
		Rounded,
		RoundedRectangle,
		RoundedTop,
		Square,
		Stroke,
		Tab,
		Tight,
		Classic,
		Label,
		Indent,
		TelvarenSquare = Square,
		Invisible = NoBorder,
		Round = Rounded,
		Bottom = 23,
		BottomEdge = 24,
		FLAT = 25,
		FlatLeftTopRightBottom = 26,
		Flush = 27,
		HorizontalLine = 28,
		LeftAndRightOnly = 29,
		LeftTopBias = 30,
		RoundedCornerBottomLeft = 31,
		Sidewave = 32,
		SoftRounded = 33,
		TelvarenBevel4 = 34,
		UP = 35,
		Vertical = 36,
		Wedge_EW = 37
	}
}
