/*
 * Exports a menu action that, when executed, calls Actions.Spacing.RemoveHorizontalSpacing and
 * does nothing else itself.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class RemoveHorizontalSpacingAction : HMIAction
    {
        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.Actions.Spacing.RemoveHorizontalSpacing();
        }
    }
}
