/*
 * Registers an equal horizontal spacing command under the Edit.Spacing path. Its importing
 * constructor, invoked by the composition container, sets the label, tooltip, icon and position
 * 0.1. Execution calls Actions.Spacing.EqualHorizontalSpacing.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class EqualHorizontalSpacingAction : HMIAction
    {
        [ImportingConstructor]
        public EqualHorizontalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Properties.Resources.Equal_Horizontal;
            // Unlike the Edit actions, whose icons come from the shared IDE assembly, this icon is
            // loaded from the web HMI IDE assembly's own resources.
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.WebHMI.IDE;component/Resources/16EqualHor.png", System.UriKind.RelativeOrAbsolute));
            ToolTip = Cognex.Designer.WebHMI.IDE.Properties.Resources.EqualHorizontal;
            Path = "Edit.Spacing";
            Position = 0.1;
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.Actions.Spacing.EqualHorizontalSpacing();
        }
    }
}
