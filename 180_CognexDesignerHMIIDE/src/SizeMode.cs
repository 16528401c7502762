/*
 * Names the dimensions a size setting can target: width, height or both.
 */
namespace Cognex.Designer.HMI.IDE
{
	public enum SizeMode
	{
		Width = 0,
		Height = 1,
		WidthAndHeight = 2
	}
}
