using System;
using System.Linq;
using System.Windows.Media;
using Cognex.ServiceLocator;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.IDE.Internal;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Core.ObjectModel;

#if _3_3
#elif _4_2
#endif

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    /// <summary>
    /// Explorer node for WebHMI page.
    /// </summary>
    /// <remarks>
    /// This class adds the following properties to <see cref="ProjectComponentNode"/><list type="bullet">
    /// <item> <see cref="Description"/></item>
    /// <item> <see cref="Icon"/></item>
    /// </list>
    /// </remarks>
    public partial class WebPageNode : ProjectComponentNode
    {
        #region public fields
        public override string Description
        {
            get
            {
                return String.Format(Resources.Title01Mode213x4,
                    page.Title,
                    Environment.NewLine,
                    page.Mode.ToString(),
                    page.Width,
                    page.Height);
            }
        }
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("/IDE/Resources/WebpageNode.png", UriKind.Relative));
            }
        }

        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        public override void ExecuteDefaultAction()
        {
            Locator.Current.GetInstance<IDocumentManager>().OpenEditor(page, "");
        }

        public override bool RemoveRequiresConfirmation()
        {
            return ModeProvider.Mode == DevEnvMode.Design;
        }

        public override bool CanDelete()
        {
            return true;
        }

        public override void Delete()
        {
            if (page.IsDefault)
            {
                if (WebUIService.Pages.Count() > 1)
                {
                    if (ModeProvider.Mode == DevEnvMode.Design)
                    {
                        WebPage firstPage = WebUIService.Pages.First();

                        if (firstPage != page)
                        {
                            firstPage.IsDefault = true;
                        }
                        else
                        {
                            WebUIService.Pages.ElementAt(1).IsDefault = true;
                        }
                    }
                }
            }

            documentManager.CloseEditor(page, "");
            base.Delete();
        }

        public void EditProperties()
        {
            Actions.WebPages.EditPage(page);

            OnPropertyChanged("Description");
        }

        /// <summary>
        /// Called when the <see cref="BaseNode.Subject"/> property has changed.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (this.Subject == null || this.Subject is WebPage)
            {
                page = this.Subject as WebPage;
            }
            else
            {
                throw new NotSupportedException("A WebPageNode must have a valid WebPage subject.");
            }
        }
        #endregion
    }
}
