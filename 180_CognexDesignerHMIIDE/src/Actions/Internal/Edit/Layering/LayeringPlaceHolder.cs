/*
 * Exports a Layering entry of ActionType.MenuItem at Layout/Layering, the same Path the
 * bring-to-front and send-to-back actions use; it has no icon or tooltip, and its OnExecute does
 * nothing.
 */
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Layering
{
    [Export(typeof(IMenuAction))]
    internal class LayeringPlaceHolder : HmiAction
    {
        [ImportingConstructor]
        public LayeringPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Layering;
            base.Path = "Layout/Layering";
            base.ActionType = ActionType.MenuItem;
            // 3.5 is above the 3.2 and 3.3 of the Size and Spacing placeholders.
            base.Position = 3.5;
        }
        protected override void OnExecute(object obj)
        {
        }
    }
}
