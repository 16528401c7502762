/*
 * Registers the Edit menu's cut command with the composition container. The container builds it
 * through the importing constructor, which sets its label, icon, tooltip and menu place. Running
 * it delegates to WebHMIActions.Cut.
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
    internal class CutAction : HMIAction
    {
        [ImportingConstructor]
        public CutAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resource.Cu_t;
            Path = "Edit";
            // 2.1 falls between Delete at 1 and Paste at 2.3 among the positions set by the
            // actions on the Edit path.
            Position = 2.1;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE;component/Resources/16Icons_Cut.png", System.UriKind.RelativeOrAbsolute));
            ToolTip = Resource.Cut;
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.Cut();
        }
    }
}
