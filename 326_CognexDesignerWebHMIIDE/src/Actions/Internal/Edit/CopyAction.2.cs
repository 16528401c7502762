/*
 * Adds a Copy entry to the Edit menu. It is exported so the composition container builds it with
 * the mode provider and document manager, and HMIAction decides when it shows and when it may run.
 * Running it calls WebHMIActions.Copy.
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
    internal class CopyAction : HMIAction
    {
        [ImportingConstructor]
        public CopyAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources._Copy;
            Path = "Edit|Copy";
            // 2.2 lies between Cut at 2.1 and Paste at 2.3.
            Position = 2.2;
            ToolTip = Prop.Resources.Copy;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.Copy();
        }
    }
}
