/*
 * Shared MEF export of IDevService that also acts as the explorer category for HMI pages. It
 * supplies a fixed description, help topic, icon and index of 4. Adding an item creates a 1024 by
 * 768 page from the service locator. If Subject is a component container, the page is given the
 * requested display folder, added to it, and opened in the editor. CreateNode turns each Page
 * child into a PageNode that shares this node's document manager, mode provider and Register.
 * OnStop does nothing.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    [Shared, Export(typeof (IDevService))]
    public partial class PageServiceCategoryNode : ServiceCategoryNode, IDevService
    {
        public override string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resources.ApplicationHMIPages; }
        }

        public override string HelpTopic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Constants.HmiPagesHelpTopic; }
        }

        public override ImageSource Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/HMI.IDE;component/Resources/Pages.png")); }
        }

        public override int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 4;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var page = Locator.Current.GetInstance<Page>();
            page.Width = 1024;
            page.Height = 768;
            var category = Subject as IProjectComponentContainer;
            // The loop always breaks after one pass, so it acts as an if. When Subject is not a
            // container, the new page is never added or opened.
            while (category != null)
            {
                // With the default argument, DisplayFolder is set to null.
                page.DisplayFolder = pathToFolder;
                category.AddChild(page);
                documentManager.OpenEditor(page, string.Empty);
                break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IBaseNode CreateNode(object subject)
        {
            var page = subject as Page;
            // A null subject also fails this test and throws.
            if (subject is Page == false)
            {
                throw new ArgumentException($"{nameof(subject)} is not a Page", nameof(subject));
            }
            return new PageNode(page, documentManager, ModeProvider, Register);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStop()
        {
        }
    }
}
