/*
 * Exports a menu action whose overridden CanExecute always returns true, replacing the base check,
 * and whose execution passes each call to WebHMIActions.ReplaceTags.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    internal class ReplaceTagsAction : HMIAction
    {
        protected override void ExecuteAction()
        {
             Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.ReplaceTags();
        }
        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
