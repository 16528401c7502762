/*
 * Adds Equal Vertical under the Edit|Spacing entry, and running it calls
 * Actions.Spacing.EqualVerticalSpacing. It is exported for composition. HMIAction hides it unless
 * a WebUIDocumentEditor is current and refuses execution outside Program mode.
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
    internal class EqualVerticalSpacingAction : HMIAction
    {
        [ImportingConstructor]
        public EqualVerticalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Equal_Vertical;
            Path = "Edit|Spacing|Equal Vertical";
            // 0.2 follows Equal Horizontal at 0.1 and precedes Remove Horizontal at 0.3.
            Position = 0.2;
            ToolTip = Prop.Resources.EqualVertical;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/93-SpaceDown_5584.png"));
        }
        protected override void OnExecute(object obj)
        {
            Actions.Spacing.EqualVerticalSpacing();
        }
    }
}
