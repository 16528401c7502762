using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Media;
using System.Composition;
using System.ComponentModel.Design;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE;
using Cognex.Designer.WebHMI.IDE.ExplorerIntegration;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    /// <summary>
    /// category node that displays a list of all engineered web pages.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    public class WebPagesCategoryNode : ServiceCategoryNode, IDevService
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description => Resources.ApplicationWebHMIPages;

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>The help topic.</value>
        public override string HelpTopic => @"applicationWebPages";

        /// <summary>
        /// Gets the visual ordering index.
        /// </summary>
        /// <value>The visual ordering index.</value>
        public override int Index => 3;

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.WebHMI.IDE.Internal;component/Resources/WebPagesCategory16x2.ico"));

        /// <summary>
        /// Called when the service is started
        /// </summary>
        protected override void OnStart()
        {
        }

        /// <summary>
        /// Called when the service is stopped
        /// </summary>
        protected override void OnStop()
        {
        }

        /// <summary>
        /// Adds the new item to parent.
        /// </summary>
        /// <param name="pathToFolder">The path to folder.</param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // A null pathToFolder is passed on unchanged to NewWebPage.
            WebHMIActions.NewWebPage(pathToFolder);
        }

        /// <summary>
        /// Creates a node.
        /// </summary>
        /// <param name="subject">The subject to wrap with the node.</param>
        /// <returns>
        /// The node.
        /// </returns>
        protected override IBaseNode CreateNode(object subject)
        {
            var webPage = subject as WebPage;
            // Only WebPage subjects are accepted, and any other type or a null subject throws
            // ArgumentException before a node is built.
            if (webPage == null)
            {
                throw new ArgumentException(@"The subject must be a web page.", nameof(subject));
            }

            // The current default is taken from the WebUIService component's children, which is
            // the first WebPage there with IsDefault set. The result is null when no page has the
            // flag.
            var otherDefault = ((ProjectComponentContainer)(WebUIService)Host.Register.GetComponent(@"WebUIService")).ChildComponents.OfType<WebPage>().FirstOrDefault(a => a.IsDefault);

            // Only one page may be flagged as default
            if (webPage.IsDefault && webPage != otherDefault)
            {
                webPage.IsDefault = false;
            }

            // The node shares this category's mode provider and register, so its
            // RemoveRequiresConfirmation and Delete checks read the same mode as the category.
            return new WebPageNode(webPage, this.ModeProvider, this.Register);
        }

        /// <summary>
        /// Updates the dependency nodes according to event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void UpdateDependencyNodes(object sender, EventArgs e)
        {
            // The children are copied to an array first, because Remove() changes the Children
            // collection while the loop is running over it.
            var childrenToUpdate = this.Children.ToArray();
            for (int i = 0; i < childrenToUpdate.Length; i++)
            {
                IBaseNode unresolvedNode = childrenToUpdate[i];
                // Folder nodes are kept, and only page nodes are removed so they can be rebuilt.
                if (!(unresolvedNode is ExplorerFolderNode))
                {
                    unresolvedNode.Remove();
                }
            }
        }
    }
}
