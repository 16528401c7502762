/*
 * Builds the explorer node for a Web HMI element. It picks a category icon once at construction,
 * matches the element's name for search filtering, and on its default action navigates to the
 * element in Program mode. The six icons are static, so each image is loaded once for the type and
 * shared by every node. Their pack URIs are the same as the category providers' image paths, and
 * the switch keys are those providers' category names.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Utils;
using System.Linq;
using System.Reflection;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Internal
{
    internal class WebElementNodeInfoProvider : ComponentNodeInfoProvider
    {
        private static readonly ImageSource WebHMIChartsIcon = AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/charts_16x16.png"));
        private static readonly ImageSource WebHMIDataDisplayIcon = AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/data_display_16x16.png"));
        private static readonly ImageSource WebHMIGraphicsIcon = AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/graphics_16x16.png"));
        private static readonly ImageSource WebHMIInSightIcon = AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/in_sight_16x16.png"));
        private static readonly ImageSource WebHMIStatusIcon = AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/status_16x16.png"));
        private static readonly ImageSource WebHMIUserInputsIcon = AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/user_inputs_16x16.png"));


        private readonly IWebElement _webElement;
        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly IDocumentManager _documentManager;
        private readonly ISystemNavigationService _navigator;

        public WebElementNodeInfoProvider(IWebElement webElement, IDevEnvModeProvider devEnvModeProvider, IDocumentManager documentManager, ISystemNavigationService navigator)
            : base(webElement, null, true)
        {
            _webElement = webElement;
            _devEnvModeProvider = devEnvModeProvider;
            _documentManager = documentManager;
            _navigator = navigator;
            // SetIcon reads _webElement, so it has to run after that field is assigned above.
            SetIcon();
        }

        public override bool Filter(IRegisterBrowserFilter filter)
        {
            // Both conditions are needed: with EnableWebPages off, every element is hidden
            // whatever the text, and the text match uses the handle's name.
            return filter.EnableWebPages && StringUtil.SearchTermMatches(_webElement.Handle.Name, filter.FilterText);
        }

        public override void ExecuteDefaultAction()
        {
            // In any other mode the call does nothing.
            if (_devEnvModeProvider.Mode == DevEnvMode.Program)
            {
                _navigator.NavigateTo(this.Component.Handle.Name);
            }
        }

        public override bool EnableDefaultActionOnMouseUp => true;

        private void SetIcon()
        {
            // Takes the first CategoryAttribute on the element's runtime type; when there is none,
            // attribute is null.
            var attribute = System.Attribute.GetCustomAttributes(this._webElement.GetType(), typeof(CategoryAttribute)).OfType<CategoryAttribute>().FirstOrDefault();

            // A null or unlisted category matches no case and leaves Icon unchanged; for example,
            // an element tagged "Status" gets the status image.
            switch (attribute?.Category)
            {
                case "Charts":
                    this.Icon = WebHMIChartsIcon;
                    break;
                case "Data Display":
                    this.Icon = WebHMIDataDisplayIcon;
                    break;
                case "Graphics":
                    this.Icon = WebHMIGraphicsIcon;
                    break;
                case "User Inputs":
                    this.Icon = WebHMIUserInputsIcon;
                    break;
                case "Status":
                    this.Icon = WebHMIStatusIcon;
                    break;
                // Vision elements use the in_sight image, the same one the category provider uses.
                case "Vision Controls and Displays":
                    this.Icon = WebHMIInSightIcon;
                    break;
            }
        }

    }
}
