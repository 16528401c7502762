/*
 * Code-behind for a designer-themed dialog whose only logic is loading the controls defined in its
 * XAML.
 */
using Cognex.Explorer;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Explorer.Views
{
    /// <summary>
    /// Interaction logic for ManualTargetConfigurationView.xaml
    /// </summary>
    public partial class ManualTargetConfigurationView : DesignerDialogWindow
    {
        public ManualTargetConfigurationView()
        {
            // Builds the markup-defined content; without this call the window shows nothing.
            this.InitializeComponent();
        }
    }
}
