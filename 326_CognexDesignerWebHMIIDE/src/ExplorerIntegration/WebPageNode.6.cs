using System;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    /// <summary>
    /// Node maps in the explorer an engineered web page.
    /// </summary>
    public partial class WebPageNode : ProjectComponentNode
    {
        /// <summary>
        /// The web page wrapped by this node.
        /// </summary>
        private WebPage webPage;

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description => string.Format(Resources.Title01Mode213x4, this.webPage.Title, Environment.NewLine, this.webPage.Mode.ToString(), this.webPage.Width, this.webPage.Height);

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.WebHMI.IDE.Internal;component/Resources/Webpage16x2.ico"));

        /// <summary>
        /// Gets the default action.
        /// </summary>
        /// <value>The default action.</value>
        public override string DefaultActionName => Resources.Edit;

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            // The page opens with string.Empty as the second argument.
            ServiceLocator.Locator.Current
                .GetInstance<IDocumentManager>()
                .OpenEditor(this.webPage, string.Empty);
        }

        /// <summary>
        /// Returns true if a confirmation should be asked first
        /// </summary>
        public override bool RemoveRequiresConfirmation()
        {
            // Confirmation is asked only in runtime mode, the same mode in which Delete hands the
            // default flag to another page.
            return this.ModeProvider.Mode == DevEnvMode.Runtime;
        }

        /// <summary>
        /// Determines whether this instance can be deleted.
        /// </summary>
        /// <returns><c>true</c> if this instance can be deleted; otherwise, <c>false</c>.</returns>
        public override bool CanDelete()
        {
            return true;
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public override void Delete()
        {
            // The handover only happens when another page exists to receive the flag and the
            // environment is in runtime mode; in any other case the page is deleted without moving
            // the default.
            if (this.webPage.IsDefault && WebUIService.Pages.Count() > 1 && this.ModeProvider.Mode == DevEnvMode.Runtime)
            {
                // Hand the default flag over to another page
                var firstPage = WebUIService.Pages.First();
                // Pages.First() can be the page being deleted, so the second page takes the flag
                // in that case. Because Count() is above 1, ElementAt(1) always exists here.
                if (firstPage == this.webPage)
                {
                    WebUIService.Pages.ElementAt(1).IsDefault = true;
                }
                else
                {
                    firstPage.IsDefault = true;
                }
            }
            // The flag is handed over before base.Delete() so the new default is set while this
            // page is still in the list.
            base.Delete();
        }

        /// <summary>
        /// Override to react to changed subjects.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A null subject is accepted and leaves webPage null, while a subject of any other
            // type throws NotSupportedException.
            if (this.Subject != null && !(this.Subject is WebPage))
            {
                throw new NotSupportedException(@"The subject of this node must be an object of the type 'WebPage'.");
            }

            this.webPage = this.Subject as WebPage;
        }

        /// <summary>
        /// Edits the properties.
        /// </summary>
        public void EditProperties()
        {
            Actions.WebPages.EditPage(this.webPage);
            // EditPage can change the page's properties, so DisplayName is raised again to refresh
            // the explorer label.
            this.OnPropertyChanged(@"DisplayName");
            this.OnPropertyChanged(@"Description");
        }
    }
}
