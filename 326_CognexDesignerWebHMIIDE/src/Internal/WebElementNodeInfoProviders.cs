/*
 * Supplies tree node info for web elements and web pages through two MEF-exported factories. Each
 * factory checks the component type and returns a one-item array with the matching provider, or an
 * empty array for anything else. WebPageNodeInfoProvider builds the page's tree path from its
 * handle name and display folder and decides whether register browser filters include it. It also
 * opens the page editor as the default action in Program mode. It keeps its icon in line with the
 * page's Mode and IsDefault by listening to PropertyChanged from construction until Dispose.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.WebHMI.IDE.Internal
{
    /// <summary>
    /// Wraps any IWebElement in a WebElementNodeInfoProvider and passes on the three services this
    /// factory was built with.
    /// </summary>
    [Export(typeof(INodeInfoProviderFactory))]
    public class WebElementNodeInfoProviderFactory : INodeInfoProviderFactory
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="WebElementNodeInfoProviderFactory"/> class. 
        /// </summary>
        /// <param name="devEnvModeProvider">dev env mode provider</param>
        [ImportingConstructor]
        public WebElementNodeInfoProviderFactory(IDevEnvModeProvider devEnvModeProvider, IDocumentManager documentManager, ISystemNavigationService navigator)
        {
            _devEnvModeProvider = devEnvModeProvider;
            _documentManager = documentManager;
            _navigator = navigator;
        }
        #endregion

        #region private fields

        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly IDocumentManager _documentManager;
        private readonly ISystemNavigationService _navigator;

        #endregion

        #region INodeInfoProviderFactory

        public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
        {
            if (component is IWebElement webElement)
                return new WebElementNodeInfoProvider[] { new WebElementNodeInfoProvider(webElement, _devEnvModeProvider, _documentManager, _navigator) };

            // Components that are not web elements yield an empty sequence, not null.
            return new ITreeNodeInfoProvider[0];
        }

        #endregion INodeInfoProviderFactory
    }

    /// <summary>
    /// Tree node info for one WebPage. It subscribes to the page's PropertyChanged in the
    /// constructor and unsubscribes in Dispose, so it must be disposed to stop the page from
    /// holding a reference to it.
    /// </summary>
    public class WebPageNodeInfoProvider : ComponentNodeInfoProvider
    {
        #region Fields

        /// <summary>
        /// The four icons are loaded once and shared by every instance; SetIcon chooses among them.
        /// </summary>
        private static readonly System.Windows.Media.ImageSource StandardPageIcon =
            AssemblyResourceLoader.GetImage(
                new System.Uri(
                    "pack://application:,,,/Cognex.Designer.Themes;component/Images/Standard32x32.png"));

        private static readonly System.Windows.Media.ImageSource StandardStartupPageIcon =
            AssemblyResourceLoader.GetImage(
                new System.Uri(
                    "pack://application:,,,/Cognex.Designer.Themes;component/Images/Standard_Startup32x32.png"));

        private static readonly System.Windows.Media.ImageSource PopupPageIcon =
            AssemblyResourceLoader.GetImage(
                new System.Uri(
                    "pack://application:,,,/Cognex.Designer.Themes;component/Images/Popup32x32.png"));

        private static readonly System.Windows.Media.ImageSource MovablePopupPageIcon =
            AssemblyResourceLoader.GetImage(
                new System.Uri(
                    "pack://application:,,,/Cognex.Designer.Themes;component/Images/Moveable_Popup32x32.png"));
        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly IDocumentManager _documentManager;

        #endregion Fields

        #region Constructors

        public WebPageNodeInfoProvider(
            WebPage webPage,
            IDevEnvModeProvider devEnvModeProvider,
            IDocumentManager documentManager
        )
            : base(webPage)
        {
            WebPage = webPage;
            _devEnvModeProvider = devEnvModeProvider;
            _documentManager = documentManager;
            // SetIcon runs before the subscription so the icon is correct from the start, and
            // later changes to Mode or IsDefault refresh it.
            SetIcon();
            WebPage.PropertyChanged += WebPage_PropertyChanged;
        }

        #endregion Constructors

        #region Properties

        internal WebPage WebPage { get; }

        public override string[] Path
        {
            get
            {
                // A null page or a page without a handle has an empty path.
                if (WebPage?.Handle == null)
                {
                    return [];
                }

                List<string> path = WebPage.Handle.Name.Split(['.'], System.StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> sub = WebPage.DisplayFolder?.Split(['/'], System.StringSplitOptions.RemoveEmptyEntries).ToList() ?? new List<string>();

                // Folder segments go after the first name segment, which places the page inside
                // its display folders. For example, handle name "Web.Home" with DisplayFolder
                // "Menus/Top" gives Web, Menus, Top, Home, and a null DisplayFolder leaves the
                // name segments unchanged.
                path.InsertRange(1, sub);

                return path.ToArray();
            }
        }

        #endregion Properties

        #region Public Methods

        public override bool Filter(IRegisterBrowserFilter filter)
        {
            // Because && binds tighter than ||, this matches when web pages are enabled and the
            // search text matches the handle name. In addition, the filter must be either a web
            // page browser filter or a register browser view model whose IncludeNode accepts this
            // node.
            if (filter.EnableWebPages && (filter is IWebPageBrowserFilter || filter is RegisterBrowserViewModel && filter.IncludeNode != null && filter.IncludeNode(this)) && Utils.StringUtil.SearchTermMatches(WebPage.Handle.Name, filter.FilterText))
            {
                return true;
            }
            return false;
        }

        public override void ExecuteDefaultAction()
        {
            // In any mode other than Program, the default action does nothing.
            if (_devEnvModeProvider.Mode == DevEnvMode.Program)
            {
                _documentManager.OpenEditor(WebPage, "");
            }
        }
        #endregion Public Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            WebPage.PropertyChanged -= WebPage_PropertyChanged;

            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void WebPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events raised for any other sender are ignored.
            if (sender.Equals(WebPage))
            {
                // Only the two properties that SetIcon reads trigger a refresh.
                if (e.PropertyName == "Mode" || e.PropertyName == "IsDefault")
                {
                    SetIcon();
                }
            }
        }

        private void SetIcon()
        {
            // Standard pages get a separate icon when IsDefault is set; a mode outside these three
            // cases leaves the current icon unchanged.
            switch (WebPage.Mode)
            {
                case Cognex.Designer.WebHMI.Controls.Internal.PageMode.Standard:
                    Icon = WebPage.IsDefault ? StandardStartupPageIcon : StandardPageIcon;
                    break;
                case Cognex.Designer.WebHMI.Controls.Internal.PageMode.Popup:
                    Icon = PopupPageIcon;
                    break;
                case Cognex.Designer.WebHMI.Controls.Internal.PageMode.MoveablePopup:
                    Icon = MovablePopupPageIcon;
                    break;
            }
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Follows the same pattern as the element factory, but for WebPage components and without the
    /// navigation service.
    /// </summary>
    [Export(typeof(INodeInfoProviderFactory))]
    public class WebPageNodeInfoProviderFactory : INodeInfoProviderFactory
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPageNodeInfoProviderFactory"/> class.
        /// </summary>
        /// <param name="devEnvModeProvider">dev env mode provider</param>
        [ImportingConstructor]
        public WebPageNodeInfoProviderFactory(IDevEnvModeProvider devEnvModeProvider, IDocumentManager documentManager)
        {
            _devEnvModeProvider = devEnvModeProvider;
            _documentManager = documentManager;
        }

        #endregion Constructors

        #region Fields

        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly IDocumentManager _documentManager;

        #endregion Fields

        #region INodeInfoProviderFactory

        public IEnumerable<ITreeNodeInfoProvider> CreateNodeInfoProvider(IApplicationComponent component)
        {
            if (component is WebPage webPage)
                return new WebPageNodeInfoProvider[] { new WebPageNodeInfoProvider(webPage, _devEnvModeProvider, _documentManager) };

            return new ITreeNodeInfoProvider[0];
        }

        #endregion INodeInfoProviderFactory
    }
}
