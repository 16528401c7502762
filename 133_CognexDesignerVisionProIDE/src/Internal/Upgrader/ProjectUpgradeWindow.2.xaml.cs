/*
 * Code-behind for the upgrade dialog, which builds the XAML content and, once the window has
 * loaded, brings it to the foreground through WindowHelper.
 */
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// Interaction logic for ProjectUpgradeWindow.xaml
    /// </summary>
    public partial class ProjectUpgradeWindow : DesignerDialogWindow
    {
        public ProjectUpgradeWindow()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }
    }
}
