/*
 * Declares the Edit|Spacing entry, which the spacing actions nest under through their
 * pipe-separated Paths. It has no tooltip or image, and its OnExecute does nothing. Its visibility
 * follows HMIAction.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class SpacingPlaceHolder : HMIAction
    {
        [ImportingConstructor]
        public SpacingPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Spacing;
            Path = "Edit|Spacing";
            // 3.3 sits between Size at 3.2 and Layering at 3.4.
            Position = 3.3;
            ActionType = ActionType.MenuItem;
        }

        protected override void OnExecute(object obj)
        {
            // This is required purely for placement of the menu item
        }
    }
}
