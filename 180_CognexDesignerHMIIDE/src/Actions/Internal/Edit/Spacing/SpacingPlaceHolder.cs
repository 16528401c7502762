/*
 * Exports a Spacing entry of ActionType.MenuItem at Layout/Spacing, the Path all four spacing
 * actions share. It has no icon or tooltip, and its OnExecute does nothing.
 */
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class SpacingPlaceHolder : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public SpacingPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Spacing;
            base.Path = "Layout/Spacing";
            base.ActionType = ActionType.MenuItem;
            // 3.3 lies between the Size placeholder's 3.2 and the Layering placeholder's 3.5.
            base.Position = 3.3;
        }
        protected override void OnExecute(object obj)
        {
        }
    }
}
