namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
	using Cognex.Designer.IDE;
	using Cognex.Designer.IDE.SelectionDialogs;
	using Cognex.InSight.Controls.Wpf;
	using Cognex.InSight.Controls.Wpf.Broadcasters;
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
			Stubs.StubHolder.Initialize();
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
