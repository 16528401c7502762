/*
 * Adds an Export entry to the Edit menu, and running it calls WebHMIActions.Export. Like the other
 * HMIAction subclasses, it is exported for the composition container. It can be executed only in
 * Program mode while a WebUIDocumentEditor is the current document.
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
    internal class ExportAction : HMIAction
    {
        [ImportingConstructor]
        public ExportAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.E_xport;
            Path = "Edit|Export";
            Position = 2.4;
            ToolTip = Prop.Resources.Export;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png"));
            // Requests a separator after this entry, which sits at Position 2.4.
            PutSeparatorAfterItem = true;
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.Export();
        }
    }
}
