/*
 * Adds Send to Back under Edit|Layering. Running it calls WebHMIActions.SendToBottom, whose name
 * differs from the menu wording. The composition export, the document-driven visibility and the
 * Program-mode execution check all come from HMIAction.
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
    internal class SendToBackAction : HMIAction
    {
        [ImportingConstructor]
        public SendToBackAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.SendToBa_ck;
            Path = "Edit|Layering|Send to Back";
            // 0.1 is the lowest layering position, ahead of Send Backward at 0.2.
            Position = 0.1;
            ToolTip = Prop.Resources.SendToBack;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/74-SendtoBack_10681.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.SendToBottom();
        }
    }
}
