/*
 * Adds a Paste entry to the Edit menu, and running it calls WebHMIActions.Paste. It is exported
 * for the composition container and built with the mode provider and document manager. HMIAction
 * decides when it is visible and when it may execute.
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
    internal class PasteAction : HMIAction
    {
        [ImportingConstructor]
        public PasteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources._Paste;
            Path = "Edit|Paste";
            // 2.3 follows Cut at 2.1 and Copy at 2.2.
            Position = 2.3;
            ToolTip = Prop.Resources.Paste;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.Paste();
        }
    }
}
