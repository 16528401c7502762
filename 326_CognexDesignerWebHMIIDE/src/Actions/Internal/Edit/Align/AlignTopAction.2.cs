/*
 * Adds the Top entry beneath Edit|Align. The composition container constructs it with the two
 * injected services, and each execution calls the shared AlignTop routine and ignores the command
 * argument.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class AlignTopAction : HMIAction
    {
        [ImportingConstructor]
        public AlignTopAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Top;
            Path = "Edit|Align|Top";
            // 0.3 falls between Right's 0.2 and Bottom's 0.4.
            Position = 0.3;
            ToolTip = Resources.AlignTop;
            // The icon comes from the themes assembly through a WPF pack URI.
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/86-align_top_on_16x16.png"));
        }
        protected override void OnExecute(object obj)
        {
            Actions.Align.AlignTop();
        }
    }
}
