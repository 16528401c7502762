namespace Cognex.Utilities.Controls.Wpf.Windows
{
	using System;
	using System.Windows;
	using System.Windows.Baml2006;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using Cognex.Foundations.Wpf.Attributes;
	using Cognex.Mvvm;
	using Cognex.Mvvm.Wpf;
	using Cognex.Mvvm.Wpf.Markup;
	using Cognex.Mvvm.Wpf.Views;
	using Cognex.Utilities.Controls;
	using Cognex.Utilities.Controls.ViewModels;

	/// <summary>
	/// A window that allows users to configure a program to start as soon as the device
	/// boots.
	/// </summary>
	public partial class StartupConfigurationWindow : BaseViewModelWindow, IViewFor<StartupConfigurationViewModel>
	{
		/// <summary>
		/// A unique identifier used for "MainWindow" testing.
		/// </summary>
		[AutomationTestId]
		internal static String MainWindowAid;

		/// <summary>
		/// A unique identifier used for "ProgramSwitch" testing.
		/// </summary>
		[AutomationTestId]
		internal static String ProgramSwitchAid;

		/// <summary>
		/// A unique identifier used for "RunSwitch" testing.
		/// </summary>
		[AutomationTestId]
		internal static String RunSwitchAid;

		/// <summary>
		/// A unique identifier used for "PathTextBox" testing.
		/// </summary>
		[AutomationTestId]
		internal static String PathTextBoxAid;

		/// <summary>
		/// A unique identifier used for "StatusTextBlock" testing.
		/// </summary>
		internal static String StatusTextBlockAid;

		/// <summary>
		/// Handles updates when the path text box loses focus.
		/// </summary>
		///
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		///
		/// <param name="eventArgs">
		/// A description of the event that is being handled.
		/// </param>
		///
		private void HandlePotentialViewModelUpdate(Object sender, RoutedEventArgs eventArgs)
		{
			// Validating again on focus loss still catches a path whose final edit raised no text
			// change.
			this.UpdateViewModelPostValidation();
		}

		/// <summary>
		/// Handles updates when text changes in the path text box.
		/// </summary>
		///
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		///
		/// <param name="eventArgs">
		/// A description of the event that is being handled.
		/// </param>
		///
		private void HandleTextChangedOnPathTextBox(Object sender, TextChangedEventArgs eventArgs)
		{
			this.UpdateViewModelPostValidation();
		}

		/// <summary>
		/// Runs validation on the view model unless the remote server is enabled.
		/// </summary>
		private void UpdateViewModelPostValidation()
		{
			// Both the text-changed and lost-focus handlers funnel here, so validation runs on
			// every keystroke and again when the box loses focus. The data context may not be a
			// StartupConfigurationViewModel yet, in which case nothing happens.
			var viewModel = this.DataContext as StartupConfigurationViewModel;

			// Validation is skipped while the remote server is enabled, and also when no validate
			// command has been assigned; each check guards the next, so reordering them risks a
			// null dereference.
			if (viewModel != null && !viewModel.RemoteServerEnabled && viewModel.ValidateCommand != null)
			{
				viewModel.ValidateCommand.Invoke();
			}
		}
    }
}
