/*
 * Static helpers that pass the current Multiple selection to DevCommands to equalize or remove
 * horizontal and vertical spacing. Nothing checks the selection here, so a null or empty selection
 * goes straight to DevCommands.
 */
using Cognex.Designer.HMI.IDE.Commands;

namespace Cognex.Designer.HMI.IDE.Actions;

internal sealed class Spacing
{
	private Spacing()
	{
	}

	public static void HorizontalSpacingEqual()
	{
		DevCommands.EqualHorizontalSpacing(UIHelper.Selection.Multiple);
	}

	public static void RemoveHorizontalSpacing()
	{
		DevCommands.RemoveHorizontalSpacing(UIHelper.Selection.Multiple);
	}

	public static void RemoveVerticalSpacing()
	{
		DevCommands.RemoveVerticalSpacing(UIHelper.Selection.Multiple);
	}

	public static void VerticalSpacingEqual()
	{
		DevCommands.EqualVerticalSpacing(UIHelper.Selection.Multiple);
	}
}
