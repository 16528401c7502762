/*
 * Adds Equal Heights under the Edit|Size entry and forwards execution to Sizing.HeightsEqual
 * instead of WebHMIActions. Composition builds it with the mode provider and document manager.
 * HMIAction shows it only while a WebUIDocumentEditor is current and allows execution only in
 * Program mode.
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
    internal class EqualHeightsAction : HMIAction
    {
        [ImportingConstructor]
        public EqualHeightsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Equal_Heights;
            Path = "Edit|Size|Equal Heights";
            // 0.2 sits between Equal Sizes at 0.1 and Equal Widths at 0.3.
            Position = 0.2;
            ToolTip = Prop.Resources.EqualHeights;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/MakeHeightEqual.png"));
        }

        protected override void OnExecute(object obj)
        {
            Sizing.HeightsEqual();
        }
    }
}
