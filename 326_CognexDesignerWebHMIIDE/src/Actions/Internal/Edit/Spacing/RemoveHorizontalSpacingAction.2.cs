/*
 * Adds Remove Horizontal under the Edit|Spacing entry and forwards execution to
 * Actions.Spacing.RemoveHorizontalSpacing. The composition container builds it through the
 * importing constructor. Visibility and the Program-mode execution check come from HMIAction.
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
    internal class RemoveHorizontalSpacingAction : HMIAction
    {
        [ImportingConstructor]
        public RemoveHorizontalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.RemoveH_orizontal;
            Path = "Edit|Spacing|Remove Horizontal";
            Position = 0.3;
            ToolTip = Prop.Resources.RemoveHorizontal;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/RemoveHorizntalSpacing.png"));
        }
        protected override void OnExecute(object obj)
        {
            // Qualified with Actions because a bare Spacing here would name the Edit.Spacing
            // namespace that holds this class.
            Actions.Spacing.RemoveHorizontalSpacing();
        }
    }
}
