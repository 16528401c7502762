/*
 * Adds a menu action, exported to the composition container as an IMenuAction, whose execution
 * hands the copy operation straight to WebHMIActions.Copy.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    internal class CopyAction : HMIAction
    {
        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.Copy();
        }
    }
}
