/*
 * Builds the explorer category node for HMI pages: it supplies the category's description, help
 * topic, icon and fixed index, creates new pages and wraps page subjects in nodes. OnStart sets
 * Subject from the host's component register, and AddNewItemToParent relies on that Subject being
 * a component container. If Subject is not a container, adding a page quietly does nothing.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.HMI.Controls;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    public class PageServiceCategoryNode : ServiceCategoryNode
    {
        public override string Description
        {
            get
            {
                return Cognex.Designer.HMI.IDE.Properties.Resources.PageServiceCategoryDescription;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return "HMIPage";
            }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/PageFolderBig.png"));
            }
        }

        public override int Index
        {
            get { return 1; }
        }

        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // A new page starts at 1024 by 768, and a null pathToFolder leaves DisplayFolder null.
            var page = new Page();
            page.Width = 1024;
            page.Height = 768;
            page.DisplayFolder = pathToFolder;
            var folder = this.Subject as IProjectComponentContainer;
            if (folder != null)
            {
                folder.AddChild(page);

                // The editor opens only after the page has been added, so no editor is opened for
                // a page that has no container.
                DocumentManager.OpenEditor(page, "");
            }
        }

        protected override IBaseNode CreateNode(object subject)
        {
            var page = subject as Page;
            if (page == null)
            {
                // Any subject that is not a Page, null included, is rejected here and the error
                // names the subject parameter.
                throw new ArgumentException(Cognex.Designer.HMI.IDE.Properties.Resources.NotCorrespondingService, "subject");
            }

            var controllerNode = new PageNode(page);
            return controllerNode;
        }

        protected override void OnStart()
        {
            Subject = Host.Register.GetComponent("http://schemas.cognex.com/template/component/page");
            AddCompatibleType(typeof(PageNode));
        }

        protected override void OnStop()
        {
        }
    }
}
