/*
 * Adds a Remove Horizontal spacing entry under Layout/Spacing. MEF constructs it through the
 * importing constructor, which sets its text, icon, tooltip, position and path. Executing it calls
 * Actions.Spacing.RemoveHorizontalSpacing with no argument.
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
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class RemoveHorizontalSpacingAction : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public RemoveHorizontalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.RemoveH_orizontal;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Actions/Internal/Edit/Spacing/RemoveHorizontalSpacing.ico"));
            base.ToolTip = Properties.Resources.RemoveHorizontalSpacing;
            // 0.3 sits between the two equal-spacing actions (0.1 and 0.2) and
            // RemoveVerticalSpacingAction (0.4) on the same Path.
            base.Position = 0.3;
            base.Path = "Layout/Spacing";
        }
        protected override void OnExecute(object obj)
        {
            Actions.Spacing.RemoveHorizontalSpacing();
        }
    }
}
