/*
 * Adds Equal Widths under the Edit|Size entry, and running it calls Sizing.WidthsEqual. The
 * composition container builds it through the importing constructor. HMIAction limits its
 * visibility and its execution to Program mode with a WebUIDocumentEditor current.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size
{
    [Export(typeof(IMenuAction))]
    internal class EqualWidthsAction : HMIAction
    {
        [ImportingConstructor]
        public EqualWidthsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Equal_Widths;
            Path = "Edit|Size|Equal Widths";
            // 0.3 follows Equal Heights at 0.2.
            Position = 0.3;
            ToolTip = Prop.Resources.EqualWidths;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/MakeWidthEqual.png"));
        }

        protected override void OnExecute(object obj)
        {
            Sizing.WidthsEqual();
        }
    }
}
