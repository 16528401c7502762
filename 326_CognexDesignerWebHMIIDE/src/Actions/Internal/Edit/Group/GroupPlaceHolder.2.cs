/*
 * Declares the Edit|Group menu entry itself, with a display name and tooltip but no image. Its
 * OnExecute is empty. It inherits HMIAction's visibility and enablement, and its Path is the
 * parent of any entry whose pipe-separated Path begins with Edit|Group.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Group
{
    [Export(typeof(IMenuAction))]
    internal class GroupPlaceHolder : HMIAction
    {
        [ImportingConstructor]
        public GroupPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources._Group;
            Path = "Edit|Group";
            // 3.5 follows Layering at 3.4 among the Edit entries shown here.
            Position = 3.5;
            ToolTip = Prop.Resources.GroupControls;
            ActionType = ActionType.MenuItem;
        }

        protected override void OnExecute(object obj)
        {
            // This is required purely for placement of the menu item
        }
    }
}
