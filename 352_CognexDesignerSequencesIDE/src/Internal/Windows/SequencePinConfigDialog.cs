/*
 * Shows a modal dialog that edits a Sequence's pins through a SequenceConfigViewModel built from
 * the supported types. That view model is also the window's data context, and the Sequence
 * property reads it and loads into it. OK writes edits back only after validation passes. Grid
 * cells can be edited only on rows whose PinInfo allows it.
 */
#region

using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Controls;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Database;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Themes.Controls;

#endregion

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
	/// <summary>
	/// Interaction logic for SequencePinConfigDialog.xaml
	/// </summary>
	public partial class SequencePinConfigDialog
	{
		private readonly SequenceConfigViewModel _viewModel;

		public SequencePinConfigDialog(ISupportedTypes supportedTypes)
		{
			InitializeComponent();
			DataContext = _viewModel = new SequenceConfigViewModel(supportedTypes);
		}

		/// <summary>
		/// The sequence to configure.
		/// </summary>
		public Sequence Sequence
		{
			get { return _viewModel.Model; }
			set { _viewModel.SetModel(value); }
		}

		private void OkButtonClicked(object sender, RoutedEventArgs e)
		{
			// When validation fails, the dialog stays open and shows the view model's error text,
			// and nothing is written back.
			if (_viewModel.HasError)
			{
				MessageBoxHelper.ShowError(_viewModel.Error, Properties.Resources.ValidationFailed);
				return;
			}

			// Edits are pushed into the model before DialogResult is set, because setting it
			// closes a modal WPF window.
			_viewModel.UpdateModel(true);
			DialogResult = true;
		}

		private void CancelButtonClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void PinConfigWindow_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			// Rows that are not PinInfo, or whose CanEdit is false, have the edit cancelled.
			var pinInfo = e.Row.DataContext as PinInfo;
			if (pinInfo == null)
			{
				e.Cancel = true;
				return;
			}

			if (pinInfo.CanEdit) return;

			e.Cancel = true;
		}
	}
}
