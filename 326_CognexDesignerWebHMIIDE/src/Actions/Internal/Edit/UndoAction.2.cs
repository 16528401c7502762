/*
 * Adds an Undo entry to the Edit menu that forwards to WebHMIActions.Undo. It is exported so the
 * composition container builds it with the mode provider and document manager. HMIAction shows it
 * only with a WebUIDocumentEditor current and allows it only in Program mode.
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
    internal class UndoAction : HMIAction
    {
        [ImportingConstructor]
        public UndoAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources._Undo;
            Path = "Edit|Undo";
            ToolTip = Prop.Resources.Undo;
            // 0.1 is the lowest Edit position shown, ahead of Redo at 0.2.
            Position = 0.1;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/29-Arrow_UndoRevertRestore_16xLG_color.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.Undo();
        }
    }
}
