/*
 * Edits a data-description collection in a dialog. The constructor wraps the given collection and
 * edit mode in a view model and binds it as DataContext. Settings returns the edited result by
 * casting that view model back to a collection.
 */
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
	#region Usings

	#endregion

	/// <summary>
	/// Interaction logic for DataDescriptionCollectionWindow.xaml
	/// </summary>
	public partial class DataDescriptionCollectionWindow
	{
		private readonly DataDescriptionCollectionWindowViewModel _viewModel;

		public DataDescriptionCollectionWindow(FormatBufferDataDescriptionCollection dataFormat, FormatBufferDataDescriptionCollectionEditMode editMode)
		{
			InitializeComponent();

			this._viewModel = new DataDescriptionCollectionWindowViewModel(
				dataFormat,
				editMode);

			// Set after InitializeComponent so the XAML bindings resolve against the view model.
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
