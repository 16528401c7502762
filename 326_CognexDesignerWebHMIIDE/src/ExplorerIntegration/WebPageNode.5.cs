/*
 * Shows a web page in the Explorer tree and handles its edit, delete and property actions. The
 * page comes from the node's subject, which must be a WebPage or null, and the other members read
 * the page through the WebPage property. Opening the node sends the page to the document manager's
 * editor. Deleting in Design mode passes default-page status to another page first, and editing
 * properties raises a change for Description so the tooltip text is rebuilt.
 */
namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using System;
    using System.Linq;
    using System.Windows.Media;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.Properties;
    using Cognex.ServiceLocator;

    /// <summary>
    /// The node that represents a web page in the application's hierarchy.
    /// </summary>
    public partial class WebPageNode : ProjectComponentNode
    {
        /// <summary>
        /// Title, a newline, mode, width and height fill the resource format's placeholders in that
        /// order.
        /// </summary>
        public override string Description =>
            string.Format(Resources.Title01Mode213x4, this.WebPage.Title, Environment.NewLine, this.WebPage.Mode.ToString(), this.WebPage.Width, this.WebPage.Height);

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.WebHMI.Controls;component/Graphics/Internal/WebPage_24Gray.png"));

        public override string DefaultActionName => Resources.Edit;

        public override void ExecuteDefaultAction()
        {
            Locator.Current.GetInstance<IDocumentManager>().OpenEditor(this.WebPage);
        }

        /// <summary>
        /// Confirmation is asked only in Design mode; in any other mode removal goes ahead without
        /// a prompt.
        /// </summary>
        public override bool RemoveRequiresConfirmation()
        {
            return this.ModeProvider.Mode == DevEnvMode.Design;
        }

        public override bool CanDelete()
        {
            return true;
        }

        public override void Delete()
        {
            WebPage pageToMakeDefault = null;

            // Default status is reassigned only in Design mode and only when another page exists;
            // a lone page, or any other mode, goes straight to the base delete.
            if ((this.ModeProvider.Mode == DevEnvMode.Design) && (WebUIService.Pages.Count() > 1))
            {
                if (WebPage.IsDefault)
                {
                    // We are deleting the default page:  we need to make another page the default
                    pageToMakeDefault = WebUIService.Pages.First();
                    // With pages A, B, C and default A being deleted, First() returns A itself, so
                    // B is taken; deleting a default B makes A the default.
                    if (pageToMakeDefault == this.WebPage)
                    {
                        pageToMakeDefault = WebUIService.Pages.ElementAt(1);
                    }
                }

                if (pageToMakeDefault != null)
                {
                    // Only override the default page status if an alternate page was found
                    pageToMakeDefault.IsDefault = true;
                }
            }

            // The replacement default is set before the base removal runs.
            base.Delete();
        }

        public void EditProperties()
        {
            WebPages.EditPage(this.WebPage);
            // Description is derived from page fields, so it has to be raised by hand after the
            // edit dialog changes them.
            this.OnPropertyChanged("Description");
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A null subject passes the check and clears WebPage; any other type throws after the
            // base handler has already run.
            if ((this.Subject != null) && !(this.Subject is WebPage))
            {
                throw new NotSupportedException("WebPageNode must have only WebPage.");
            }

            this.WebPage = this.Subject as WebPage;
        }
    }
}
