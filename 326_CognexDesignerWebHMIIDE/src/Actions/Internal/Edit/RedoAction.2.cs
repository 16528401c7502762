/*
 * Adds a Redo entry to the Edit menu that forwards to WebHMIActions.Redo. The composition
 * container builds it with the mode provider and document manager. Through HMIAction it is visible
 * only while a WebUIDocumentEditor is current and runs only in Program mode.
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
    internal class RedoAction : HMIAction
    {
        [ImportingConstructor]
        public RedoAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources._Redo;
            Path = "Edit|Redo";
            // 0.2 follows Undo at 0.1, and the separator requested below comes after this entry.
            Position = 0.2;
            ToolTip = Prop.Resources.Redo;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/28-Arrow_RedoRetry_16xLG_color.png"));
            PutSeparatorAfterItem = true;
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.Redo();
        }
    }
}
