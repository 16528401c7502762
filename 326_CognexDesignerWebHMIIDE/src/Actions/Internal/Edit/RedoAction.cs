/*
 * Registers the Edit menu's redo command. The importing constructor, run by the composition
 * container, sets its label, icon, tooltip, position and trailing separator. Each execution
 * forwards to WebHMIActions.Redo.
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
    internal class RedoAction : HMIAction
    {
        [ImportingConstructor]
        public RedoAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resource._Redo;
            Path = "Edit";
            // 0.2 follows Undo at 0.1, and the separator requested below divides the undo and redo
            // pair from Delete at 1.
            Position = 0.2;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE;component/Resources/16Icons_Redo.png", System.UriKind.RelativeOrAbsolute));
            ToolTip = Resource.Redo;
            PutSeparatorAfterItem = true;
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.Redo();
        }
    }
}
