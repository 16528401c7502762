/*
 * Names the two axes along which spacing can apply: horizontal or vertical.
 */
namespace Cognex.Designer.HMI.IDE
{
	public enum SpacingMode
	{
		Horizontal = 0,
		Vertical = 1
	}
}
