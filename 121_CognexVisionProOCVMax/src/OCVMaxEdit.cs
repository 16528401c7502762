/*
 * Declares a delegate type that takes a row and a column index and returns a bool.
 */
namespace Cognex.VisionPro.OCVMax
{
	public delegate bool delegateGetColorRowCol(int row, int col);
}
