/*
 * Registers the Edit|Align parent item, whose path the Left, Right, Top, Bottom, Center and Middle
 * actions extend. It has no image, and executing it does nothing.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class AlignPlaceHolder : HMIAction
    {
        [ImportingConstructor]
        public AlignPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Align;
            Path = "Edit|Align";
            // Its Position is on a different scale (3.1) from its children's 0.1 to 0.6, because
            // it sits among the Edit entries rather than inside Align.
            Position = 3.1;
            ToolTip = Resources.Align;
            // Only this action sets ActionType, marking it as a MenuItem.
            ActionType = ActionType.MenuItem;
        }
        protected override void OnExecute(object obj)
        {
        }
    }
}
