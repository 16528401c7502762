/*
 * Adds Equal Horizontal under the Edit|Spacing entry and forwards execution to the static Spacing
 * type in the Actions namespace. The composition container builds it with the mode provider and
 * document manager, and HMIAction limits it to Program mode with a WebUIDocumentEditor current.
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
    internal class EqualHorizontalSpacingAction : HMIAction
    {
        [ImportingConstructor]
        public EqualHorizontalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Equal_Horizontal;
            Path = "Edit|Spacing|Equal Horizontal";
            Position = 0.1;
            ToolTip = Prop.Resources.EqualHorizontal;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/39-SpaceAcross_5583.png"));
        }

        protected override void OnExecute(object obj)
        {
            // The Actions prefix is needed because inside this namespace the bare name Spacing
            // resolves to the enclosing Edit.Spacing namespace.
            Actions.Spacing.EqualHorizontalSpacing();
        }
    }
}
