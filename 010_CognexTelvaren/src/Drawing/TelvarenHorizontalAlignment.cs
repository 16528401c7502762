/*
 * Horizontal alignment choices numbered 0 to 8, with Left as the default value.
 */
namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenHorizontalAlignment
	{
		Left = 0,
		Center,
		Right,
		Stretch,
		Auto,
		Automatic,
		Fill,
		Middle,
		UseDefault
	}
}
