/*
 * Registers a lock command on the Edit menu. The constructor, called by the composition container,
 * sets its text, icon and placement. Each execution calls WebHMIActions.ToggleLock rather than a
 * one-way lock method.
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
    internal class LockAction : HMIAction
    {
        [ImportingConstructor]
        public LockAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resource.Loc_k;
            Path = "Edit";
            // Same position value as ExportAction, 2.4.
            Position = 2.4;
            ToolTip = Resource.Lock;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.IDE;component/Resources/16Icons_Lock.png", System.UriKind.RelativeOrAbsolute));
        }

        protected override void ExecuteAction()
        {
            // The same call serves every press, and the resulting state is decided inside
            // ToggleLock.
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.ToggleLock();
        }
    }
}
