/*
 * Adds Toggle Grid to the View menu and forwards execution to WebHMIActions.ToggleGrid. As an
 * HMIAction it is exported for composition and is visible only while a WebUIDocumentEditor is
 * current. It can be executed only in Program mode.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.View
{
    [Export(typeof(IMenuAction))]
    internal class ToggleGridAction : HMIAction
    {
        [ImportingConstructor]
        public ToggleGridAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.ToggleGrid;
            Path = "View|Toggle Grid";
            // 2.1 places it after the WebPages entry at 1.3 among the View entries shown.
            Position = 2.1;
            ToolTip = Prop.Resources.ToggleGrid;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/AligntoGrid_7432.png"));
            ActionType = ActionType.MenuItem;
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.ToggleGrid();
        }
    }
}
