/*
 * Adds a Remove Vertical spacing entry under Layout/Spacing. MEF builds it through the importing
 * constructor, which sets its text, icon, tooltip, position and path. Executing it calls
 * Actions.Spacing.RemoveVerticalSpacing.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class RemoveVerticalSpacingAction : HmiAction
    {
        [ImportingConstructor]
        public RemoveVerticalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.RemoveV_ertical;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Actions/Internal/Edit/Spacing/RemoveVerticalSpacing.ico"));
            base.ToolTip = Properties.Resources.RemoveVerticalSpacing;
            // 0.4 is the highest position among the four Layout/Spacing actions.
            base.Position = 0.4;
            base.Path = "Layout/Spacing";
        }
        protected override void OnExecute(object obj)
        {

            // The argument passed to OnExecute is not used.
            Actions.Spacing.RemoveVerticalSpacing();
        }
    }
}
