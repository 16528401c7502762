/*
 * Exports a menu action whose only behaviour of its own is to call
 * Actions.Spacing.RemoveVerticalSpacing each time it is executed.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using Resource = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class RemoveVerticalSpacingAction : HMIAction
    {
        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.Actions.Spacing.RemoveVerticalSpacing();
        }
    }
}
