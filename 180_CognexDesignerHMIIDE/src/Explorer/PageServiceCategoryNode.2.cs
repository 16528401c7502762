/*
 * Explorer folder for HMI pages, placed at index 1 among categories. OnStart binds Subject to the
 * component registered under "PageServiceCategoryNode". Adding an item builds a page, attaches it
 * to that component when it is a project component container, and opens its editor. CreateNode
 * wraps each child page in a PageNode. OnStart must run before adding items, or the add does
 * nothing.
 */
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
    public class PageServiceCategoryNode : ServiceCategoryNode
    {
        public override String Description
        {
            get
            {
                return Resources.GeneralFolderDescription;
            }
        }

        public override String HelpTopic
        {
            get
            {
                return "PageServiceCategoryNode";
            }
        }

        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Shared/Resources/ExplorerCategoryIcons.xaml#HMIPageCategoryIcon"));
            }
        }

        public override Int32 Index
        {
            get
            {
                return 1;
            }
        }

        public override void AddNewItemToParent(String pathToFolder = null)
        {
            // New pages default to 1024 by 768 and go into the folder the command came from; a
            // null folder passes through unchanged.
            Page page = new Page();
            page.Width = 1024.0;
            page.Height = 768.0;
            page.DisplayFolder = pathToFolder;

            // When Subject is not a container, for example before OnStart has set it, the page is
            // dropped and no editor opens.
            IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
            if (projectComponentContainer == null)
            {
                return;
            }

            projectComponentContainer.AddChild(page);
            DocumentManager.OpenEditor(page, "");
        }

        protected override IBaseNode CreateNode(object subject)
        {
            Page page = subject as Page;
            if (page == null)
            {
                // Raised for null and for any subject that is not a Page.
                throw new ArgumentException(Resources.Page_SourceArgumentNull_ExceptionMessage, "subject");
            }
            return new PageNode(page);
        }

        protected override void OnStart()
        {
            // The lookup key matches the HelpTopic string, and the result becomes the container
            // that new pages are added to.
            base.Subject = Host.Register.GetComponent("PageServiceCategoryNode");
        }

        protected override void OnStop()
        {
        }
    }
}
