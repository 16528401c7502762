using System;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    /// <summary>
    /// PageServiceCategoryNode class has implement the function of shown per page node in  the tree control , and double click on the node to open the design screen.. 
    /// </summary>
    public class PageServiceCategoryNode : ServiceCategoryNode
    {
        #region Public properties

        /// <summary>
        /// Get page description  
        /// </summary>
        public override string Description
        {
            get
            {
                return Strings.PageNodeDescription;
            }
        }

        /// <summary>
        /// Get HMI page  help topic 
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                return Strings.HelpTopicPage;
            }
        }

        /// <summary>
        /// Get HMI page icon source  
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.HMI.IDE;component/Resources/icon_subpage.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Get the index order of designer 
        /// </summary>
        public override int Index
        {
            get
            {
                return 1;
            }
        }
        #endregion Public properties

        #region Public method
        /// <summary>
        /// Add a new item into project per page child node
        /// </summary>
        /// <param name="pathToFolder">find a folder path</param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // Nothing is created when the subject is not a component container, for example before
            // OnStart has resolved it or when the lookup returned null.
            IProjectComponentContainer parent = this.Subject as IProjectComponentContainer;
            if (parent != null)
            {
                Page newPage = new Page();
                // Every new page starts at a fixed 1024×768 size, whatever the folder or project.
                newPage.Width = 1024;
                newPage.Height = 768;

                // A null folder path is passed through unchanged, so the page is placed however
                // the container treats a missing display folder.
                newPage.DisplayFolder = pathToFolder;

                //add a new child node into project
                parent.AddChild(newPage);
                // The page is added to the project before its editor opens, so the editor always
                // receives a page that already has a parent.
                DocumentManager.OpenEditor(newPage, "");
            }
        }
        #endregion Public method

        #region Protected methods
        /// <summary>
        ///  Called when create the HMI page node
        /// </summary>
        /// <param name="subject"></param>
        /// <returns>HMI designer node</returns>
        protected override IBaseNode CreateNode(object subject)
        {
            Page page = subject as Page;
            if (page == null)
            {
                // Only Page subjects can become tree nodes; any other type fails fast instead of
                // producing a node with no page behind it.
                throw new ArgumentException(Strings.ExceptionSubjectShouldBePage, "subject");
            }

            return new PageNode(page);
        }

        /// <summary>
        /// Called after initializes
        /// </summary>
        protected override void OnStart()
        {
            // The subject is looked up by the help-topic string, so this key and HelpTopic must
            // keep the same value or the node loses its container.
            this.Subject = Host.Register.GetComponent(Strings.HelpTopicPage);
        }

        protected override void OnStop()
        {
        }
        #endregion Protected methods
    }
}
