/*
 * Explorer tree node that stands for one WebPage. Its description and icon are derived from the
 * page's title, mode, size and default status. They stay current through a PropertyChanged handler
 * that is attached and detached as the node's subject changes. The default action opens the page
 * in an editor. Deleting first hands the default role to another page and closes the page's
 * editor. Menu commands route property editing and startup-page selection to shared actions and to
 * WebUIService.
 */
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using System;
using System.Windows.Media;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    public class WebPageNode : ProjectComponentNode
    {
        private readonly IDocumentManager _docManager;
        /// <summary>
        /// Typed copy of Subject; it is reassigned in OnSubjectChanged, so it follows whichever
        /// page the node currently stands for.
        /// </summary>
        private WebPage _page;

        public WebPageNode(
            WebPage page,
            IDevEnvModeProvider modeProvider,
            IRegister register,
            IDocumentManager documentManager) : base(modeProvider, register)
        {
            Subject = page;
            _page = page;
            _docManager = documentManager;
        }

        #region Node

        public override string Description
        {
            get
            {
                // Arguments fill indexes 0 to 4 in order: title, line break, mode name, width,
                // height. The resource string decides the layout.
                return string.Format(
                    Resources.Title01Mode213x4,
                    _page.Title,
                    Environment.NewLine,
                    _page.Mode.ToString(),
                    _page.Width,
                    _page.Height);
            }
        }

        public override ImageSource Icon
        {
            get
            {
                var path = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/ExplorerTree/Page.ico";

                // Responsive and Fixed each pick their own icon. IsDefault is checked only when
                // the mode is neither, so a default page in Responsive or Fixed mode keeps its
                // mode icon.
                if (_page.Mode == PageMode.Responsive)
                {
                    path = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/ExplorerTree/Responsive.ico";
                }
                else if (_page.Mode == PageMode.Fixed)
                {
                    path = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/ExplorerTree/Fixed_B.ico";
                }
                else if (_page.IsDefault)
                {
                    path = "pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/ExplorerTree/FixedActive.ico";
                }

                return AssemblyResourceLoader.GetImage(new Uri(path));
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
            Locator.Current.GetInstance<IDocumentManager>().OpenEditor(_page);
        }

        #endregion

        public override bool RemoveRequiresConfirmation()
        {
            // Confirmation is asked only in design mode; in every other mode the node is removed
            // without a prompt.
            return ModeProvider.Mode == DevEnvMode.Design;
        }

        public override bool CanDelete()
        {
            return true;
        }

        public override void Delete()
        {
            // Called while the page is still in place, ahead of closing its editor and the base
            // removal.
            WebUIService.FindAndSetNewDefaultPage(_page);

            _docManager.CloseEditor(_page);
            base.Delete();
        }

        #region Menu Commands

        public void EditProperties()
        {
            Actions.WebPages.EditPage(_page);
        }

        public bool CanSetAsStartupPage()
        {
            return WebUIService.CanSetAsDefaultPage(_page);
        }

        public void SetAsStartupPage()
        {
            WebUIService.SetNewDefaultPage(_page);
        }

        #endregion

        protected override void OnSubjectChanging()
        {
            base.OnSubjectChanging();
            // Detaches from the outgoing page, so that page can no longer trigger refreshes here
            // and repeated subject changes don't stack handlers.
            if (_page != null)
            {
                _page.PropertyChanged -= OnPropertyChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Only a WebPage or null subject is accepted; any other type throws
            // NotSupportedException.
            if (Subject != null && !(Subject is WebPage))
            {
                throw new NotSupportedException();
            }

            _page = Subject as WebPage;
            if (_page != null)
            {
                _page.PropertyChanged += OnPropertyChanged;
            }
        }

        protected override void ExecuteOpenProperties()
        {
            EditProperties();
        }

        /// <summary>
        /// Any property change on the page, whatever its name, raises notices for both Description
        /// and Icon, since either may depend on title, mode, size or default state.
        /// </summary>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(Icon));
        }
    }
}
