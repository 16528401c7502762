/*
 * Adds Bring Forward under Edit|Layering, the entry that LayeringPlaceHolder declares, and
 * forwards execution to WebHMIActions.BringForward. As an HMIAction it is built by composition and
 * is visible only while a WebUIDocumentEditor is current. It can also be executed only in Program
 * mode.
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
    internal class BringForwardAction : HMIAction
    {
        [ImportingConstructor]
        public BringForwardAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Bring_Forward;
            Path = "Edit|Layering|Bring Forward";
            // 0.3 places it between Send Backward at 0.2 and Bring to Front at 0.4 within the
            // layering entries.
            Position = 0.3;
            ToolTip = Prop.Resources.BringForward;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/BringForward.png"));
        }
        protected override void OnExecute(object obj)
        {
            WebHMIActions.BringForward();
        }
    }
}
