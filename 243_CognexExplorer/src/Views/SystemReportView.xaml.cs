/*
 * Code-behind for the system report window: Create runs the view model's command, and OK closes
 * the window.
 */
using System.Windows;

namespace Cognex.Explorer.Views
{
	/// <summary>
	/// Interaction logic for SystemReportView.xaml
	/// </summary>
	public partial class SystemReportView
	{
		/// <summary>
		/// Does nothing if the DataContext isn't a SystemReportViewModel.
		/// </summary>
		private void OnCreateClicked(object sender, RoutedEventArgs e)
		{
			(DataContext as ViewModels.SystemReportViewModel)?.Create.Execute(null);
		}

		private void OnOkClicked(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
