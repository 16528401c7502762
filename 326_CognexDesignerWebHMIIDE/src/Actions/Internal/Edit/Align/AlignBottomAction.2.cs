/*
 * Adds the Bottom entry beneath the Edit|Align parent item. The composition container finds the
 * class through its export and passes both services to the base class, and each execution forwards
 * to the shared AlignBottom routine.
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
    internal class AlignBottomAction : HMIAction
    {
        [ImportingConstructor]
        public AlignBottomAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Bottom;
            Path = "Edit|Align|Bottom";
            // Among the Align actions here, 0.4 falls after Top's 0.3 and before Center's 0.5.
            Position = 0.4;
            ToolTip = Resources.AlignBottom;
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/5-align_bottom_on_16x16.png"));
        }
        protected override void OnExecute(object obj)
        {
            // The command argument is ignored, and all the work happens in the shared routine.
            Actions.Align.AlignBottom();
        }
    }
}
