/*
 * Declares the Edit|Layering entry, which the layering actions nest under through their
 * pipe-separated Paths. It has no image, and its OnExecute does nothing. Because its visibility
 * comes from HMIAction, the entry appears only while a WebUIDocumentEditor is current.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Layering
{
    [Export(typeof(IMenuAction))]
    internal class LayeringPlaceHolder : HMIAction
    {
        [ImportingConstructor]
        public LayeringPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.La_yering;
            Path = "Edit|Layering";
            Position = 3.4;
            ToolTip = Prop.Resources.Layering;
            ActionType = ActionType.MenuItem;
            // Requests a separator after Layering at 3.4, just before Group at 3.5.
            PutSeparatorAfterItem = true;
        }

        protected override void OnExecute(object obj)
        {
            // This is required purely for placement of the menu item
        }
    }
}
