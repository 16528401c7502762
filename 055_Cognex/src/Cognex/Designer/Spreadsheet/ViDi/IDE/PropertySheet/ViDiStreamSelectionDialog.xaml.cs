namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
	using Cognex.Designer.IDE;
	using Cognex.InSight.Controls.Wpf;
	using Cognex.Mvvm.Wpf.Views;
	using global::System.Collections.Generic;
	using global::System.Globalization;
	using global::System.Windows;
	using global::System.Windows.Controls;

	public partial class ViDiStreamSelectionDialog : DialogBase, IViewFor<StreamSelectionViewModel>
	{
		public ViDiStreamSelectionDialog(StreamSelectionViewModel viewModel)
		{
			// Stub setup runs before InitializeComponent, so it is done before the XAML loads.
			InitializeEnvironment();
			InitializeComponent();
			SetDataContext(this, viewModel);
		}

		internal static void InitializeEnvironment()
		{
			// No file of the build holds the stub holder this called; there is nothing to set up.
		}

		/// <summary>
		/// c must be a FrameworkElement, or the cast throws InvalidCastException.
		/// </summary>
		internal static void SetDataContext(object c, object e)
		{
			((global::System.Windows.FrameworkElement)(c)).DataContext = e;
		}
	}
}
