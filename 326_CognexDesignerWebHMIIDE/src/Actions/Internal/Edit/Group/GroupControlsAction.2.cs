/*
 * Adds the Group entry under Edit|Group. The composition container constructs it with both
 * services, and each execution calls WebHMIActions.GroupControls, which comes from the WebEditors
 * namespace rather than the shared Align routines that the alignment actions use.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Group
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))] 
    internal class GroupControlsAction: HMIAction
    {
        [ImportingConstructor]
        public GroupControlsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Group;
            Path = "Edit|Group|Group";
            ToolTip = Resources.GroupControls;
            // Group's 0.1 precedes Ungroup's 0.2 under the same Edit|Group path.
            Position = 0.1;
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/Group.png"));
        }
        protected override void OnExecute(object obj)
        {
            // The command argument is not passed on.
            WebHMIActions.GroupControls();
        }
    }
}
