/*
 * Registers the Edit menu's delete command. The constructor, run by the composition container with
 * the mode provider and document manager, sets its text, icon and placement. Executing it calls
 * WebHMIActions.Delete.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using Resource = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    internal class DeleteAction : HMIAction
    {
        [ImportingConstructor]
        public DeleteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resource._Delete;
            // Asks for a separator after Delete, which sits at position 1: below Cut at 2.1 and
            // above Undo and Redo at 0.1 and 0.2.
            PutSeparatorAfterItem = true;
            Path = "Edit";
            Position = 1;
            ToolTip = Resource.Delete;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE;component/Resources/16Icons_Delete.png", System.UriKind.RelativeOrAbsolute));
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.Delete();
        }
    }
}
