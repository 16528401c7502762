/*
 * Code-behind for the window bound to a TimeConfigurationViewModel, which can open a time
 * synchronization details window as its owned child.
 */
using System.Windows;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Utilities.Sdk.API.TimeSynchronization;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	/// <summary>
	/// Time configuration window.
	/// </summary>
	public partial class TimeConfigurationWindow : BaseViewModelWindow, IViewFor<TimeConfigurationViewModel>
	{
		public TimeConfigurationWindow()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Wraps the service in a new details view model and gets a window for it from GetInstance.
		/// It sets this window as owner so the details window stays above it, then shows and
		/// activates it so it takes focus.
		/// </summary>
		private void ShowTimeSynchronizationDetailsWindow(ITimeSychronizationDetailsService timeSynchronizationDetailsService)
		{
			var viewModel = new TimeSynchronizationDetailsViewModel(timeSynchronizationDetailsService);
			var timeSynchronizationDetailsWindow =
				TimeSynchronizationDetailsWindow.GetInstance(viewModel);

			timeSynchronizationDetailsWindow.Owner = this;
			timeSynchronizationDetailsWindow.Show();
			timeSynchronizationDetailsWindow.Activate();
		}
	}
}
