/*
 * Derives from the View base type rather than a plain control; DeploymentWindow places that type
 * in its placeholder. The constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for DeploymentSettingsView.xaml
    /// </summary>
    public partial class DeploymentSettingsView : View
    {
        public DeploymentSettingsView()
        {
            this.InitializeComponent();
        }
    }
}
