/*
 * Adds a Cut entry to the Edit menu. The composition container builds it through the importing
 * constructor, and HMIAction controls its visibility and enablement. Running it calls
 * WebHMIActions.Cut.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    internal class CutAction : HMIAction
    {
        [ImportingConstructor]
        public CutAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Cu_t;
            Path = "Edit|Cut";
            // At 2.1 it comes before Copy at 2.2 and Paste at 2.3.
            Position = 2.1;
            ToolTip = Prop.Resources.Cut;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.Cut();
        }
    }
}
