/*
 * Dialog that edits a format buffer data description collection through a view model built from
 * the given collection and edit mode and bound as the data context; Settings hands the result back
 * by converting that view model to the collection type.
 */
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    public partial class DataDescriptionCollectionWindow : DesignerDialogWindow
    {
        private readonly DataDescriptionCollectionWindowViewModel _viewModel;

        public DataDescriptionCollectionWindow(FormatBufferDataDescriptionCollection dataFormat, FormatBufferDataDescriptionCollectionEditMode editMode)
        {
            InitializeComponent();

            _viewModel = new DataDescriptionCollectionWindowViewModel(dataFormat, editMode);

            this.DataContext = _viewModel;
        }
        public FormatBufferDataDescriptionCollection Settings
        {
            get
            {
                return (FormatBufferDataDescriptionCollection)_viewModel;
            }
        }
    }
}
