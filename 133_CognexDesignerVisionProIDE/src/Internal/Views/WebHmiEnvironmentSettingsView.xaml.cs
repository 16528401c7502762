/*
 * Settings view with no logic of its own, labelled by the localized WebHMI resource string through
 * its DisplayName attribute.
 */
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for WebHmiEnvironmentSettingsView.xaml
    /// </summary>
    [DisplayName(typeof(Properties.Resources), nameof(Cognex.Designer.VisionPro.IDE.Properties.Resources.WebHMI))]
    internal partial class WebHmiEnvironmentSettingsView : View
    {
        public WebHmiEnvironmentSettingsView()
        {
            this.InitializeComponent();
        }
    }
}
