/*
 * Supplies an explorer leaf node whose text, description and action name come from localized
 * resources and whose help topic and icon path come from string lookups. Its default action opens
 * a centered dialog for adding and removing resources, but only while the inherited
 * CanExecuteDefaultAction flag is true.
 */
namespace SystemNodes
{
    using System;
    using System.Composition;
    using System.Windows.Media;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Resources.IDE.Properties;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;
    
    /// <summary>
    /// Exporting under the base type lets MEF composition discover this node together with other
    /// SystemBaseNode exports.
    /// </summary>
    [Export(typeof(SystemBaseNode))]
    internal class ResourcesExplorerNode : SystemBaseNode
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(ResourcesExplorerNode));

        public override string Text
        {
            get
            {
                return Resources.Resources_;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return StringLookup.A0C8AXSdH(714);
            }
        }

        public override string Description
        {
            get
            {
                return Resources.AddRemoveSystemResourcesImagesVideo;
            }
        }

        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                // The image is reloaded on every read, because nothing here caches the
                // ImageSource.
                return AssemblyResourceLoader.GetImage(new System.Uri(StringLookup.A0C8AXSdH(736)));
            }
        }

        public override bool CanHaveChildren()
        {
            return false;
        }

        public override void ExecuteDefaultAction()
        {
            if (this.CanExecuteDefaultAction)
            {
                this.OpenMediaWindow();
            }
        }

        private void OpenMediaWindow()
        {
            // Each call builds a fresh dialog instance.
            WindowManager.ShowCenteredDialog(new AddRemoveResourcesDialog());
        }
    }
}
