/*
 * Declares two enums, one with width/height members, one with horizontal/vertical members.
 */
namespace Cognex.Designer.HMI.IDE
{
	public enum SizeMode
	{
		Width,
		Height,
		WidthAndHeight
	}

	public enum SpacingMode
	{
		Horizontal,
		Vertical
	}
}
