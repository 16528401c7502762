/*
 * Static helpers that pass the current Multiple selection to DevCommands to make heights, widths
 * or whole sizes equal. The private constructor prevents instances.
 */
namespace Cognex.Designer.HMI.IDE.Actions;

using Cognex.Designer.HMI.IDE.Commands;

internal sealed class Sizing
{
	private Sizing()
	{
	}

	public static void HeightsEqual()
	{
		DevCommands.EqualHeight(UIHelper.Selection.Multiple);
	}

	public static void SizesEqual()
	{
		DevCommands.EqualSize(UIHelper.Selection.Multiple);
	}

	public static void WidthsEqual()
	{
		DevCommands.EqualWidth(UIHelper.Selection.Multiple);
	}
}
