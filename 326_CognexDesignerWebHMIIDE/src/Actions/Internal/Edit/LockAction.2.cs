/*
 * Adds a Lock entry to the Edit menu that calls WebHMIActions.ToggleLock when run. The label is
 * set once in the constructor and this class never changes it. HMIAction provides the
 * composition-built dependencies, the visibility and the Program-mode check.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    internal class LockAction : HMIAction
    {
        [ImportingConstructor]
        public LockAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Loc_k;
            Path = "Edit|Lock";
            // 2.4 follows Paste at 2.3.
            Position = 2.4;
            ToolTip = Prop.Resources.Lock;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/91-lock_16xLG.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.ToggleLock();
        }
    }
}
