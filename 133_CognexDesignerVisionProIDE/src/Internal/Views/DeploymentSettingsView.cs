/*
 * Code-behind for a View-derived control; its constructor runs the base constructor, then loads
 * its XAML.
 */
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    public partial class DeploymentSettingsView : View
    {
        public DeploymentSettingsView() : base()
        {
            InitializeComponent();
        }
    }
}
