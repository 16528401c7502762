/*
 * Static wrappers that pass the multiple selection to DevCommands to equalize or remove horizontal
 * and vertical spacing. The sealed class has only a private constructor, so it is never
 * instantiated.
 */
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions
{
  internal sealed class Spacing
  {
    private Spacing()
    {
    }

    public static void HorizontalSpacingEqual() => DevCommands.EqualHorizontalSpacing(UIHelper.Selection.Multiple);

    public static void RemoveHorizontalSpacing() => DevCommands.RemoveHorizontalSpacing(UIHelper.Selection.Multiple);

    public static void RemoveVerticalSpacing() => DevCommands.RemoveVerticalSpacing(UIHelper.Selection.Multiple);

    public static void VerticalSpacingEqual() => DevCommands.EqualVerticalSpacing(UIHelper.Selection.Multiple);
  }
}
