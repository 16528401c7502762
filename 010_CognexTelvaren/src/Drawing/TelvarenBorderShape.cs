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
		Strip
	}
}
