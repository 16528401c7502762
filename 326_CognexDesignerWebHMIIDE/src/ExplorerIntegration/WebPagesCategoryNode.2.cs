/*
 * Adds the web pages category to the explorer tree and is shared and exported as a dev service. It
 * builds a node for each web page and passes new-page requests on to the web HMI actions. As each
 * page node is created, it makes sure that only the first page marked default among the web UI
 * service's pages keeps that flag. Its unload handler removes the folder nodes directly under the
 * category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [Shared]
    [Export(typeof(IDevService))]
    public partial class WebPagesCategoryNode : ServiceCategoryNode
    {
        public override string Description
        {
            get { return Properties.Resources.ApplicationWebHMIPages; }
        }

        public override string HelpTopic
        {
            get { return "IDH_WebServerSettings"; }
        }

        public override int Index
        {
            get { return 3; }
        }

        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/Content/EditorTypes/WebPages.png", UriKind.Relative)); }
        }

        protected override void OnStart()
        {
            
        }

        protected override void OnStop()
        {
            
        }

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // A null pathToFolder is passed on unchanged.
            WebEditors.WebHMIActions.NewWebPage(pathToFolder);
        }

        protected override IBaseNode CreateNode(object subject)
        {
            WebPage webpage = subject as WebPage;

            if (webpage == null)
            {
                throw new ArgumentException("The subject is not a web page.", "subject");
            }

            // Looks up the web UI service by name in the host register and takes the first of its
            // web pages that is marked default.
            var webUIService = (WebUIService)Host.Register.GetComponent(Properties.Constants.WebUITypeName);
            var webpages = webUIService.ChildComponents.OfType<WebPage>();
            var webpageF = webpages.FirstOrDefault(a => a.IsDefault);

            // Only one page may stay default. If pages A and B are both flagged and A comes first,
            // then creating the node for B clears B.IsDefault, and A remains the default.
            if (webpage.IsDefault && !ReferenceEquals(webpage, webpageF))
            {
                webpage.IsDefault = false;
            }

            return new WebPageNode(webpage, ModeProvider, Register, pageImage);
        }

        private void OnUnloaded(object sender, System.EventArgs args)
        {
            // ToArray takes a snapshot first, because removing nodes while enumerating Children
            // directly would change the collection during the loop.
            foreach (var node in Children.ToArray())
            {
                var subFolder = node as ExplorerFolderNode;
                if (subFolder != null)
                {
                    node.Remove();
                }
            }
        }
    }
    
}
