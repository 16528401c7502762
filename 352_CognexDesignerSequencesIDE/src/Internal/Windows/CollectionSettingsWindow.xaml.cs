/*
 * Dialog for editing pin collection visibility settings. The constructor wraps the given settings
 * in a view model bound as DataContext. Settings converts that view model back to the settings
 * type through an explicit cast.
 */
using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    public partial class CollectionSettingsWindow : Window
    {
        private readonly CollectionSettingsWindowViewModel _viewModel;
        
        public CollectionSettingsWindow(PinCollectionVisibilitySettings model)
        {
            InitializeComponent();
            _viewModel = new CollectionSettingsWindowViewModel(model);
            DataContext = _viewModel;
        }
        
        internal PinCollectionVisibilitySettings Settings
        {
            get
            {
                return (PinCollectionVisibilitySettings)_viewModel;
            }
        }
    }
}
