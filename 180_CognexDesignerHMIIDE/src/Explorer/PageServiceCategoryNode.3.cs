using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Shared]
    [Export(typeof(IDevService))]
    public partial class PageServiceCategoryNode : ServiceCategoryNode, IDevService
    {
        static PageServiceCategoryNode()
        {
            PageServiceCategoryNode.pagesName = Resources.Pages;
        }

        // The construction and the members read below, which no piece held: the category is named,
        // and looks up its subject and help topic, by "Pages" (as the other versions do).
        private static readonly string pagesName;

        private static string TopicPath => pagesName;

        private IDocumentManager DocumentManager { get; }

        [ImportingConstructor]
        public PageServiceCategoryNode(IDevEnvModeProvider modeProvider, IRegister register, IDocumentManager documentManager)
            : base(Resources.Pages, modeProvider, register)
        {
            DocumentManager = documentManager;
            AddCompatibleType(typeof(PageNode));
        }

        /// <summary>
        /// Gets the tool tip, which is the name of the page service.
        /// </summary>
        /// <value>
        /// The tool tip.
        /// </value>
        public override string Description
        {
            get
            {
                return Resources.ApplicationHMIPages;
            }
        }

        /// <summary>
        /// Gets the HTML help page containing information about the service category in the explorer.
        /// </summary>
        /// <value>
        /// The help topic path.
        /// </value>
        public override string HelpTopic
        {
            get
            {
                return PageServiceCategoryNode.TopicPath;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/ApplicationHMIPages.ico"));
            }
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public override int Index
        {
            get
            {
                // This fixed value sets the category's place among the other service categories.
                return 4;
            }
        }

        /// <summary>
        /// New pages always start at 1024 by 768 and go into the folder the user picked, which may
        /// be null.
        /// </summary>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            Page page = Locator.Current.GetInstance<Page>();
            page.Width = 1024.0;
            page.Height = 768.0;
            page.DisplayFolder = pathToFolder;
            IProjectComponentContainer projectComponentContainer = base.Subject as IProjectComponentContainer;
            // When the subject is not a component container, the page is never added or opened and
            // is simply discarded.
            if (projectComponentContainer != null)
            {
                projectComponentContainer.AddChild(page);
                // The editor is opened only after the page is added, so it edits a page that
                // already belongs to the project.
                this.DocumentManager.OpenEditor(page, "");
            }
        }

        protected override IBaseNode CreateNode(object subject)
        {
            Page page = subject as Page;

            // Null and non-page subjects both throw, so every child node is backed by a real page.
            if (!(subject is Page))
            {
                throw new ArgumentException("Input parameter must be a Page object.", "Subject");
            }
            return new PageNode(page, this.DocumentManager, this.ModeProvider, base.Register);
        }

        /// <summary>Called when the node is started.</summary>
        protected override void OnStart()
        {
            // The category's subject is looked up from the register under the help topic path, so
            // both use the same key.
            Subject = base.Register.GetComponent(TopicPath);
        }

        protected override void OnStop()
        {
        }
    }
}
