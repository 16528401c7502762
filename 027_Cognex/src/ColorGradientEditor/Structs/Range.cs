/*
 * Mutable value type of two doubles; nothing enforces their order.
 */
namespace ColorGradientEditor.Structs
{
	public struct Range
	{
		public double Top;

		public double Bottom;
	}
}
