/*
 * Code-behind for the window bound to a StopProjectViewModel; apart from loading its markup it
 * holds only accessibility aid identifiers.
 */
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for StopProjectWindow.xaml
	/// </summary>
	public partial class StopProjectWindow : BaseViewModelWindow, IViewFor<StopProjectViewModel>
	{
		#region Accessibility Aids
		/// <summary>
		/// Identifier strings for the main window, description text box and device grid
		/// accessibility aids.
		/// </summary>
		private static string MainWindowAid = "Cognex.Launcher.Controls.Aids.StopProjectWindow.MainWindow";
		private static string DescriptionTextBoxAid = "Cognex.Launcher.Controls.Aids.StopProjectWindow.DescriptionTextBox";
		private static string DeviceGridAid = "Cognex.Launcher.Controls.Aids.StopProjectWindow.DeviceGrid";
		#endregion

		public StopProjectWindow()
		{
			this.InitializeComponent();
		}
	}
}
