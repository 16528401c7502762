/*
 * Registers the Edit menu's paste command. The composition container supplies the mode provider
 * and document manager to the importing constructor, which sets label, icon, tooltip and position.
 * Executing it calls WebHMIActions.Paste.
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
    internal class PasteAction : HMIAction
    {
        [ImportingConstructor]
        public PasteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resource._Paste;
            Path = "Edit";
            // 2.3 places Paste after Cut at 2.1 and before Export and Lock at 2.4.
            Position = 2.3;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE;component/Resources/16Icons_Paste.png", System.UriKind.RelativeOrAbsolute));
            ToolTip = Resource.Paste;
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.Paste();
        }
    }
}
