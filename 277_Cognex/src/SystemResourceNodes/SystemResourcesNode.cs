/*
 * An explorer node for system resources, exported through composition as a SystemBaseNode. It
 * supplies localized text, description, default action name, help topic and icon, and reports that
 * it has no children. Its default action opens the resource manager window as a centered dialog.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Resources.IDE;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Resources.IDE.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Internal;
using ResourceEditor;

namespace SystemResourceNodes
{
    [Export(typeof(SystemBaseNode))]
    class SystemResourcesNode : SystemBaseNode
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(SystemResourcesNode));

        /// <summary>
        /// Composition supplies the mode provider and register; both pass straight to the base
        /// node.
        /// </summary>
        [ImportingConstructor]
        public SystemResourcesNode(IDevEnvModeProvider modeProvider, IRegister a_register) : base(modeProvider, a_register)
        {
        }

        public override string Text => Cognex.Designer.Resources.IDE.Properties.Resources.Resources_;
        public override string HelpTopic => HelpTopicNames.AddRemoveImagesVideo;
        public override string Description => Cognex.Designer.Resources.IDE.Properties.Resources.AddRemoveSystemResourcesImagesVideo;
        public override string DefaultActionName => Cognex.Designer.Resources.IDE.Properties.Resources.Edit;

        /// <summary>
        /// The icon is loaded from the relative resource URI each time the property is read.
        /// </summary>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Resources.IDE;component/Resources/ExplorerImages/Images.ico", UriKind.Relative));

        public override bool CanHaveChildren()
        {
            return false;
        }

        public override void ExecuteDefaultAction()
        {
            // When the base reports the default action is unavailable, the call does nothing.
            if (CanExecuteDefaultAction)
            {
                this.EditResources();
            }
        }

        private void EditResources()
        {
            // A new resource manager window is created for each call.
            WindowManager.ShowCenteredDialog(new ResourceManagerWindow());
        }
    }
}
