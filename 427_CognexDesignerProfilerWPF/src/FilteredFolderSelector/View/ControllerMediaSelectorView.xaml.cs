using System.ComponentModel;

namespace Cognex.Designer.Profiler.WPF.FilteredFolderSelector.View
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for ControllerMediaSelectorView.xaml
    /// </summary>
    public partial class ControllerMediaSelectorView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ControllerMediaSelectorView class.
        /// </summary>
        public ControllerMediaSelectorView()
        {
            // Loads the content and bindings declared in the paired markup file; without this call
            // the control shows nothing and no markup-defined bindings apply.
            this.InitializeComponent();
        }
    }
}
