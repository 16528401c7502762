/*
 * Registers one menu action that, when executed, calls Grouping.Group. MEF finds the class through
 * its IMenuAction export and builds it with the importing constructor, which sets the label, icon,
 * tooltip, path and position that the menu reads.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Group
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class GroupAction : HmiAction
    {
        /// <summary>
        /// MEF supplies both services when it composes the part. They go straight to HmiAction, and
        /// the constructor body only fills in display properties.
        /// </summary>
        [ImportingConstructor]
        public GroupAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.Group;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/Group.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.Group;
            this.Path = "Group";
            this.Position = 0.1;
        }

        protected override void OnExecute(object obj)
        {
            // The obj argument is ignored, and Grouping.Group is called with no arguments.
            Grouping.Group();
        }
    }
}
