using System;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Each value is one bit so a graphic can allow several kinds of change at once.
	/// </summary>
	[Flags]
	public enum TelvarenGraphicChangeMode
	{
		None = 0,
		Location = 0x0001,
		Size = 0x0002,
		Point0 = 0x0004,
		Point1 = 0x0008,
		Angle = 0x0010,
		Curve = 0x0020,
		EdgeN = 0x0040,
		EdgeE = 0x0080,
		EdgeS = 0x0100,
		EdgeW = 0x0200,
		AddItem = 0x0400,
		DeleteItem = 0x0800,
		EditItem = 0x1000,
		EditCollection = 0x2000,
		FeatureLocation = 0x4000,
		FeatureSize = 0x8000,
		/// <summary>
		/// Resize is a composite: Size plus both points, all four edges and EditItem, which is
		/// 0x13CE.
		/// </summary>
		Resize = Size | Point0 | Point1 | EdgeN | EdgeE | EdgeS | EdgeW | EditItem,
		/// <summary>
		/// All covers the low 16 bits, exactly the sixteen single-bit members from Location to
		/// FeatureSize.
		/// </summary>
		All = (int) 0x0000FFFF
	}
}
