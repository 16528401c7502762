/*
 * Adds Send Backward under Edit|Layering and forwards execution to WebHMIActions.SendBackward. The
 * composition container builds it through the importing constructor. HMIAction hides it unless the
 * current document is a WebUIDocumentEditor and blocks execution outside Program mode.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Layering
{
    [Export(typeof(IMenuAction))]
    internal class SendBackwardAction : HMIAction
    {
        [ImportingConstructor]
        public SendBackwardAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Send_Backward;
            Path = "Edit|Layering|Send Backward";
            // 0.2 sits between Send to Back at 0.1 and Bring Forward at 0.3.
            Position = 0.2;
            ToolTip = Prop.Resources.SendBackward;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/SendBackward.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.SendBackward();
        }
    }
}
