namespace Cognex.Designer.HMI.IDE.Explorer
{
    using System;
    using System.Composition;
    using System.Windows.Media;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.ServiceLocator;

    /// <summary>
    /// This class inherits from the <see cref="ServiceCategoryNode" /> class and defines the
    /// behavior of a node that appears in the tree view control of the explorer that is
    /// associated with IDev.  It represents a page container.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    public partial class PageServiceCategoryNode : ServiceCategoryNode, IDevService
    {
        /// <summary>
        /// Gets the description of this node.
        /// </summary>
        /// <value>The description of this node.</value>
        public override string Description
        {
            get
            {
                return Resources.ApplicationHMIPages;
            }
        }

        /// <summary>
        /// Gets the topic in the help system to update when this node has the focus.
        /// </summary>
        /// <value>The topic in the help system to update when this node has the focus.</value>
        public override string HelpTopic
        {
            get
            {
                return Resources.Pages;
            }
        }

        /// <summary>
        /// Gets the <see cref="ImageSource" /> that is associated with this instance.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI.IDE;component/Resources/ImageResources/HMIModel_16x16.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Gets the sort index for this explorer node.
        /// </summary>
        /// <returns>The sort index for this item.</returns>
        public override int Index
        {
            get
            {
                // The explorer orders category nodes by this value, so changing it moves the pages
                // category among its siblings.
                return 4;
            }
        }

        /// <summary>
        /// Creates a new page inside the selected container and opens it in the editor.
        /// </summary>
        /// <param name="pathToFolder">Path to the optional folder in the project explorer that the new item should be added to.</param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            Page page = null;
            Core.IProjectComponentContainer selectedContainer = null;

            // Each page comes from the service locator and then gets the 1024 by 768 default size
            // before anything else sees it.
            page = Locator.Current.GetInstance<Page>();
            page.Width = 1024;
            page.Height = 768;
            // A null folder path is stored as is, so the page is not placed in any display folder.
            page.DisplayFolder = pathToFolder;

            // Subject is set in OnStart; before that, or if the registered component is not a
            // container, no page is added and no editor opens.
            selectedContainer = Subject as Core.IProjectComponentContainer;
            if (selectedContainer != null)
            {
                selectedContainer.AddChild(page);
                // The editor opens only after the page has joined the container, so it always
                // shows a page that belongs to the project.
                DocumentManager.OpenEditor(page, string.Empty);
            }
        }

        /// <summary>
        /// Creates a new page designer node that represents the subject.
        /// </summary>
        /// <param name="subject">The name of the subject that this instance will represent in the explorer.</param>
        /// <returns>A new <see cref="PageNode"/> instance.</returns>
        protected override IBaseNode CreateNode(object subject)
        {
            Page page = subject as Page;

            // Both null and non-page subjects end here, because the type test fails for null.
            if (!(subject is Page))
            {
                throw new ArgumentException(Resources.ErrorCannotCreateNodeWithNullSubject, "subject");
            }

            return new PageNode(page, this.DocumentManager, this.ModeProvider, this.Register);
        }

        /// <summary>
        /// Called when the IDev service has started.
        /// </summary>
        protected override void OnStart()
        {
            // The pages container is looked up by the same resource string that is used as the
            // help topic.
            base.Subject = this.Register.GetComponent(Resources.Pages);
        }

        /// <summary>
        /// Called when the IDev service is stopping.
        /// </summary>
        protected override void OnStop()
        {
        }
    }
}
