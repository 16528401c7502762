namespace Cognex.Utilities.Controls.Wpf.Windows.Licensing
{
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Documents;

	using Cognex.Mvvm.Wpf;
	using Cognex.Mvvm.Wpf.Views;
	using Cognex.Utilities.Controls.ViewModels.LicenseUpdate;

	/// <summary>
	/// Interaction logic for FieldUpgradeWindow.xaml
	/// </summary>
	public partial class FieldUpgradeWindow : BaseViewModelWindow, IViewFor<FieldUpgradeViewModel>
	{
		/// <summary>
		/// Handles the hyperlinks in license field update window.
		/// </summary>
		/// <param name="sender">
		/// The object where the event handler is attached.
		/// </param>
		/// <param name="e">
		/// The event data.
		/// </param>
		private void ProductNoteLinkHandler(object sender, RoutedEventArgs e)
		{
			// Only a Hyperlink sender is handled, and a null NavigateUri opens nothing.
			if (!(sender is Hyperlink hyperlink))
			{
				return;
			}

			var link = hyperlink.NavigateUri;
			if (link != null)
			{
				// On .NET Framework this goes through the shell, so the URI opens in the default
				// browser.
				_ = Process.Start(link.ToString());
			}
		}
	}
}
