/*
 * Registers an equal vertical spacing command under the Edit.Spacing path. The composition
 * container builds it through the importing constructor, which sets its label, tooltip, icon and
 * position. Execution calls Actions.Spacing.EqualVerticalSpacing.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class EqualVerticalSpacingAction : HMIAction
    {
        [ImportingConstructor]
        public EqualVerticalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Properties.Resources.Equal_Vertical;
            Path = "Edit.Spacing";
            ToolTip = Cognex.Designer.WebHMI.IDE.Properties.Resources.EqualVertical;
            Image = AssemblyResourceLoader.GetImage(new System.Uri(@"Cognex.Designer.WebHMI.IDE;component/Resources/16EqualVer.png", System.UriKind.RelativeOrAbsolute));
            // 0.2 puts it after the horizontal variant at 0.1 within Edit.Spacing.
            Position = 0.2;
        }

        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.Actions.Spacing.EqualVerticalSpacing();
        }
    }
}
