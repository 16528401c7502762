/*
 * Presents a WebPage as an explorer tree node. Its description and icon are built from the page's
 * title, mode, size and default status. Property changes on the page are re-raised as Description
 * and Icon notifications. Changing the subject unhooks the handler from the old page and hooks the
 * new one, so only the current page is observed. The default action opens the page editor, and
 * Delete picks a new default page and closes the editor before the base removal runs.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public partial class WebPageNode : ProjectComponentNode
    {
        /// <summary>
        /// Typed copy of Subject, assigned in OnSubjectChanged; null while there is no subject.
        /// </summary>
        private WebPage webPage;

        public override string Description
        {
            get
            {
                // Format arguments in order: title, a line break, the mode name, width and height.
                return string.Format(Resources.Title01Mode213x4,
                        webPage.Title, Environment.NewLine, webPage.Mode.ToString(), webPage.Width, webPage.Height);
            }
        }

        public override ImageSource Icon
        {
            get
            {
                string resourceFileName;

                // Mode is checked before IsDefault, so a startup or dialog page shows its mode
                // icon even when it is also the default page.
                if (webPage.Mode == PageMode.Startup)
                {
                    resourceFileName = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/StartPage16x16.png";
                }
                else if (webPage.Mode == PageMode.Dialog)
                {
                    resourceFileName = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/Dialog16x16.png";
                }
                else if (webPage.IsDefault)
                {
                    resourceFileName = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/WebServerPage16x16.png";
                }
                else
                {
                    resourceFileName = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/OtherPage16x16.png";
                }

                // The image is resolved on each read, so raising the Icon notification after a
                // page change yields the matching picture.
                return AssemblyResourceLoader.GetImage(new Uri(resourceFileName));
            }
        }

        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        public override void ExecuteDefaultAction()
        {
            Locator.Current.GetInstance<IDocumentManager>().OpenEditor(webPage, string.Empty);
        }

        public override bool RemoveRequiresConfirmation()
        {
            // Removal asks for confirmation only in Program mode; other modes delete without
            // prompting.
            return ModeProvider.Mode == Editor.Modes.DevEnvMode.Program;
        }

        public override bool CanDelete()
        {
            return true;
        }

        public override void Delete()
        {
            // Runs before base.Delete, so a replacement default page is chosen while this page
            // still exists.
            WebUIService.FindAndSetNewDefaultPage(webPage);

            AppBuilder.CloseEditor(webPage, string.Empty);

            base.Delete();
        }

        public void EditProperties()
        {
            Actions.WebPages.EditPage(webPage);
        }

        public bool CanSetAsStartupPage()
        {
            return WebUIService.CanSetAsDefaultPage(webPage);
        }

        public void SetAsStartupPage()
        {
            WebUIService.SetNewDefaultPage(webPage);
        }

        protected override void OnSubjectChanging()
        {
            base.OnSubjectChanging();

            // Detaches from the outgoing page so a replaced page no longer raises notifications
            // through this node.
            if (webPage != null)
            {
                webPage.PropertyChanged -= WebPage_PropertyChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A null subject is accepted and clears the cached page; any subject that is not a
            // WebPage throws.
            if (Subject == null || Subject is WebPage)
            {
                webPage = Subject as WebPage;

                if (webPage != null)
                {
                    webPage.PropertyChanged += WebPage_PropertyChanged;
                }
            }
            else
            {
                throw new NotSupportedException("The WebPageNode can only work with WebPages");
            }
        }

        protected override void ExecuteOpenProperties()
        {
            EditProperties();
        }

        private void WebPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every page property change raises both notifications, because the description and
            // icon each depend on several page properties.
            OnPropertyChanged("Description");
            OnPropertyChanged("Icon");
        }
    }
}
