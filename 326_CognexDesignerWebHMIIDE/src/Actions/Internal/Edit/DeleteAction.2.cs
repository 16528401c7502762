/*
 * Adds a Delete entry to the Edit menu that forwards to WebHMIActions.Delete. From HMIAction it
 * inherits two rules: IsVisible is true only while the current document is a WebUIDocumentEditor,
 * and execution also needs Program mode.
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
    internal class DeleteAction : HMIAction
    {
        [ImportingConstructor]
        public DeleteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources._Delete;
            Path = "Edit|Delete";
            ToolTip = Prop.Resources.Delete;
            // Position 1 falls between Redo at 0.2 and Cut at 2.1, with a separator requested
            // after it.
            Position = 1;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png"));
            PutSeparatorAfterItem = true;
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.Delete();
        }
    }
}
