/*
 * Adds Bring to Front under Edit|Layering. When run it calls WebHMIActions.BringToTop, so the menu
 * wording and the method name differ. HMIAction supplies the composition-built dependencies, the
 * visibility tied to the current document, and the Program-mode check.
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
    internal class BringToFrontAction : HMIAction
    {
        [ImportingConstructor]
        public BringToFrontAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.BringToFro_nt;
            Path = "Edit|Layering|Bring to Front";
            // 0.4 is the highest layering position shown, after Bring Forward at 0.3.
            Position = 0.4;
            ToolTip = Prop.Resources.BringToFront;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/6-BringtoFront_10687.png"));
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.BringToTop();
        }
    }
}
