using System;
using System.Composition;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.Utils;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    /// <summary>
    /// It is shared, so a single instance serves every import of IDevService.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    public class WebPagesCategoryNode : ServiceCategoryNode
    {
        /// <summary>
        /// Description of the Node
        /// </summary>
        public override string Description => Resources.ApplicationWebHMIPages;
        /// <summary>
        /// Help topic
        /// </summary>
        public override string HelpTopic => "817481BC-971E-4DD2-A5C1-6FA573EC3412";
        /// <summary>
        /// Returns index
        /// </summary>
        public override int Index => 3;
        /// <summary>
        /// Category Icon
        /// </summary>
        public override ImageSource Icon => (ImageSource)Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/media/WebHMI_category_16x16.png", UriKind.Relative));

        /// <summary>
        /// Handle explorer's start event
        /// </summary>
        protected override void OnStart()
        {
            
        }
        
        /// <summary>
        /// Handle explorer's stop event
        /// </summary>
        protected override void OnStop()
        {
        }

        /// <summary>
        /// Add a new WebPage to the specified folder
        /// </summary>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // A null path is passed through as given.
            WebHMIActions.NewWebPage(pathToFolder);
        }

        /// <summary>
        /// Return a new node for the given type of model subject
        /// </summary>
        protected override IBaseNode CreateNode(object subject)
        {
            var webPage = subject as WebPage;
            
            // Only WebPage subjects are accepted. Any other type, or null, fails fast instead of
            // producing a node with no page behind it.
            if (webPage == null)
            {
                throw new ArgumentException("Invalid Subject Type: Should be of type Cognex.Designer.WebHMI.Controls.WebPage", "subject");
            }

            if (webPage.IsDefault)
            {
                // The page list comes from the registered web UI service and not from this
                // category's own children. Nodes that are not built yet still count when choosing
                // the default.
                var webUIService = (WebUIService)Host.Register.GetComponent(Strings.WebUIServiceQualifiedName);
                var otherDefaultPage = webUIService.ChildComponents.OfType<WebPage>().FirstOrDefault(a => a.IsDefault);
                // Only the first default page found among the service's children keeps the flag.
                // Any later page that also claims default loses it here, so at most one stays
                // default.
                if (otherDefaultPage != webPage)
                {
                    webPage.IsDefault = false;
                }
            }
            return new WebPageNode(webPage, ModeProvider, Register, OnPropertyValueChanged);
        }
        /// <summary>
        /// Delete the Webpages folders
        /// </summary>
        void OnCollectionChanged(object sender, EventArgs e)
        {
            // The loop runs over a copy because Remove changes Children while it is being walked.
            // Only folder nodes are removed, and page nodes stay.
            foreach (var child in Children.ToArray())
            {
                if (child is ExplorerFolderNode)
                {
                    child.Remove();
                }
            }
        }
    }
}
