/*
 * Adds Remove Vertical under the Edit|Spacing entry, and running it calls
 * Actions.Spacing.RemoveVerticalSpacing. It is exported for the composition container and built
 * with the mode provider and document manager. HMIAction ties its visibility to the current
 * document and its execution to Program mode.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class RemoveVerticalSpacingAction : HMIAction
    {
        [ImportingConstructor]
        public RemoveVerticalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.RemoveV_ertical;
            Path = "Edit|Spacing|Remove Vertical";
            // 0.4 is the last spacing position, after Remove Horizontal at 0.3.
            Position = 0.4;
            ToolTip = Prop.Resources.RemoveVertical;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/RemoveVerticalSpacing.png"));
        }

        protected override void OnExecute(object obj)
        {
            Actions.Spacing.RemoveVerticalSpacing();
        }
    }
}
