/*
 * Adds a Spacing entry at position 3.3 under Edit, the parent of the Edit.Spacing path used by the
 * spacing actions. Its ExecuteAction is empty, so choosing it runs nothing itself.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using Resource = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class SpacingPlaceHolder : HMIAction
    {
        [ImportingConstructor]
        public SpacingPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            // This is the only action here that assigns ActionType, setting it to MenuItem
            // explicitly.
            ActionType = ActionType.MenuItem;
            Position = 3.3;
            DisplayName = Resource.Spacing;
            Path = "Edit";
        }

        protected override void ExecuteAction()
        { }
    }
}
