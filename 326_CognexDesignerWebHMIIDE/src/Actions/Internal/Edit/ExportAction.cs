/*
 * Registers an export command on the Edit menu. The composition container creates it through the
 * importing constructor, which assigns its label, tooltip, download icon and position. Each
 * execution calls WebHMIActions.Export.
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
    internal class ExportAction : HMIAction
    {
        [ImportingConstructor]
        public ExportAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resource.E_xport;
            PutSeparatorAfterItem = true;
            Path = "Edit";
            // LockAction sets this same value, 2.4, so the two share a position after Paste at
            // 2.3. This item also asks for a separator after it.
            Position = 2.4;
            ToolTip = Resource.Export;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE;component/Resources/16Icons_Download.png", System.UriKind.RelativeOrAbsolute));
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.Export();
        }
    }
}
