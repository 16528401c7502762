/*
 * Code-behind for the window bound to a StartupConfigurationViewModel that reruns the view model's
 * validation from two event handlers, one for a routed event and one for a text change. Both
 * handlers funnel into Validate, which reads the view model from DataContext on every call, so the
 * window keeps no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for StartupConfiguration.xaml
	/// </summary>
	public partial class StartupConfigurationWindow : BaseViewModelWindow, IViewFor<StartupConfigurationViewModel>
	{
		#region Accessibility Aids
		private static string ProgramSwitchAid = "Cognex.Launcher.Controls.Aids.StartupConfigurationWindow.ProgramSwitch";
		private static string RunSwitchAid = "Cognex.Launcher.Controls.Aids.StartupConfigurationWindow.RunSwitch";
		private static string MainWindowAid = "Cognex.Launcher.Controls.Aids.StartupConfigurationWindow.MainWindow";
		private static string PathTextBoxAid = "Cognex.Launcher.Controls.Aids.StartupConfigurationWindow.PathTextBox";
		private static string StatusTextBlockAid = "Cognex.Launcher.Controls.Aids.StartupConfigurationWindow.StatusTextBlock";
		#endregion

		public StartupConfigurationWindow()
		{
			this.InitializeComponent();
		}

		private void ResetStatus(object sender, RoutedEventArgs e)
		{
			this.Validate();
		}

		private void FileExtend(object sender, TextChangedEventArgs e)
		{
			this.Validate();
		}

		/// <summary>
		/// Does nothing when DataContext is null or not a StartupConfigurationViewModel, or while
		/// RemoteServerEnabled is true; otherwise invokes ValidateCommand if it is set.
		/// </summary>
		private void Validate()
		{
			var viewModel = this.DataContext as StartupConfigurationViewModel;
			if (viewModel != null && !viewModel.RemoteServerEnabled)
			{
				var command = viewModel.ValidateCommand;

				if (command != null)
				{
					command.Invoke();
				}
			}
		}
	}
}
