using System;
using System.Composition;
using System.Windows;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    /// <summary>
    /// Defines the type <see cref="PageServiceCategoryNode"/> that represents a page service category node in the explorer view.
    /// </summary>
    [Shared]
    [Export(typeof(IDevService))]
    public partial class PageServiceCategoryNode : ServiceCategoryNode, IDevService
    {
        /// <summary>
        /// Gets the description of the page category node.
        /// </summary>
        /// <value>
        /// The description of the page category node.
        /// </value>
        public override string Description { get { return Resources.ApplicationHMIPages; } }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <value>
        /// The help topic.
        /// </value>
        public override string HelpTopic
        {
            get { return "Designer_UMG_Page_Service_Pages"; }
        }

        /// <summary>
        /// Gets the image source for the category node icon.
        /// </summary>
        /// <value>
        /// The image source for the category node icon.
        /// </value>
        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI.IDE;component/Resources/PageServiceCategoryNode.32.png", UriKind.Relative)); }
        }

        /// <summary>
        /// Gets the index of the node for sorting within its parent's branch.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public override int Index { get { return 4; } }

        /// <summary>
        /// Adds a new item to this parent node.
        /// </summary>
        /// <param name="pathToFolder">
        /// The path to the folder that this node is located. Relevant only if this parent node is a directory.
        /// </param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // Every new page starts at 1024 by 768 and is filed under the folder it was added
            // from; a null path leaves DisplayFolder null.
            var page = Locator.Current.GetInstance<Page>();
            page.Width = 1024;
            page.Height = 768;
            page.DisplayFolder = pathToFolder;

            // If the subject is not a project component container, the page is created but neither
            // added nor opened.
            var projectComponentContainer = this.Subject as IProjectComponentContainer;

            if (projectComponentContainer != null)
            {
                projectComponentContainer.AddChild(page);

                // The editor is opened only after the page has been added to the container.
                m_editorManager.OpenEditor(page, "");
            }
        }

        /// <summary>
        /// Creates the node for the specified <paramref name="subject" />.
        /// </summary>
        /// <param name="subject">The subject.</param>
        protected override IBaseNode CreateNode(object subject)
        {
            var pageComponent = subject as Page;
            // Only Page subjects get a node; any other type or null throws, so PageNode never
            // receives a null page.
            if (subject as Page == null)
            {
                throw new ArgumentException("Page Category node only accept Page object", "subject");
            }

            return new PageNode(pageComponent, m_editorManager, this.ModeProvider, this.Register);
        }

        /// <summary>
        /// Called when the service is stopped.
        /// </summary>
        protected override void OnStop()
        {
        }
    }
}
