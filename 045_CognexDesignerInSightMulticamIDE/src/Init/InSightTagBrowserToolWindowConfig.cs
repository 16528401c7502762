using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.WebHMI.IDE.Internal;
using System.Composition;

namespace Cognex.Designer.InSight.Multicam.IDE.Init
{
    /// <summary>
    /// Shared makes one instance serve every importer of the tag browser configuration.
    /// </summary>
    [Export(typeof (ITagBrowserToolWindowConfig))]
    [Shared]
    public class InSightTagBrowserToolWindowConfig : ITagBrowserToolWindowConfig
    {
        private readonly IDevEnvViewManager viewManager;

        [ImportingConstructor]
        public InSightTagBrowserToolWindowConfig(IDevEnvViewManager viewManager)
        {
            this.viewManager = viewManager;
        }

        /// <summary>
        /// Determines whether to include the Tags node.
        /// </summary>
        public bool EnableTags
        {
            get { return true; }
        }

        /// <summary>
        /// Determines whether to include the Functions node.
        /// </summary>
        public bool EnableFunctions
        {
            get { return true; }
        }

        /// <summary>
        /// Determines whether to include the Scripts node.
        /// </summary>
        public bool EnableScripts
        {
            // Scripts are hidden in the tag browser, while tags, functions and web pages are
            // shown.
            get { return false; }
        }

        /// <summary>
        /// Determines whether to include the Web Pages node.
        /// </summary>
        public bool IncludeWebPages
        {
            get { return true; }
        }
        
        /// <summary>
        /// Only web page nodes pass this filter; every other provider type is left out.
        /// </summary>
        public bool IncludeNode(ITreeNodeInfoProvider infoProvider)
        {
            return infoProvider is WebPageNodeInfoProvider;
        }
    }
}
