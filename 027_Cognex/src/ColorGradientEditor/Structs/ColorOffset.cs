/*
 * Mutable value type pairing a WPF color with a double offset.
 */
using System.Windows.Media;

namespace ColorGradientEditor.Structs
{
	public struct ColorOffset
	{
		public Color Color;

		public double Offset;
	}
}
