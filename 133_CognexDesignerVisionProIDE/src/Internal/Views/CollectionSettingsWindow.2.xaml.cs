/*
 * Code-behind for a window that edits pin collection visibility settings. The constructor wraps
 * the given model in a view model and binds it as the DataContext. Settings returns the edited
 * result by casting that view model back.
 */
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.Internal.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    public partial class CollectionSettingsWindow : Window
    {
        private readonly CollectionSettingsWindowViewModel viewModel;
        public CollectionSettingsWindow(PinCollectionVisibilitySettings model)
        {
            InitializeComponent();
            viewModel = new CollectionSettingsWindowViewModel(model);
            // Set after InitializeComponent so the markup's bindings resolve against this view
            // model.
            DataContext = viewModel;
        }

        internal PinCollectionVisibilitySettings Settings
        {
            get { return (PinCollectionVisibilitySettings)viewModel; }
        }
    }
}
