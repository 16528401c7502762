/*
 * Flag values selecting axes; Both sets the X and Y bits together.
 */
namespace Cognex.Telvaren.Drawing.Implementation
{
	public enum DrawAxis
	{
		None = 0,

		X = 1,

		Y = 2,

		Both = X | Y
	}
}
