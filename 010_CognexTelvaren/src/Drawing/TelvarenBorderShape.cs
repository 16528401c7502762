namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Byte-backed like the border effect enum; values must fit in 0 to 255.
	/// </summary>
	public enum TelvarenBorderShape : byte
	{
		SquareCorners = 0,
		RoundCorners,
		Oval,
		Strip,
		Circle,
		HorizontalStrip,
		NoBorder,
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
		Indent
	}
}
