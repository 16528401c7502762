/*
 * Registers the Edit menu's undo command. The composition container calls the importing
 * constructor, which sets the label, icon, path, tooltip and position. Each execution forwards to
 * WebHMIActions.Undo.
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
    internal class UndoAction : HMIAction
    {
        [ImportingConstructor]
        public UndoAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resource._Undo;
            // 0.1 is the lowest position among the actions on the Edit path, ahead of Redo at 0.2.
            Position = 0.1;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE;component/Resources/16Icons_Undo.png", System.UriKind.RelativeOrAbsolute));
            Path = "Edit";
            ToolTip = Resource.Undo;
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.Undo();
        }
    }
}
