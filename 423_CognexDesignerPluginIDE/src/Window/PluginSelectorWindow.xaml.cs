/*
 * Dialog that closes itself with DialogResult true or false when its PluginSelectorViewModel
 * raises Accepted or Cancelled; the handlers are attached whenever DataContext changes.
 */
using System.Windows;
using Cognex.Designer.Plugin.IDE.ViewModel;

namespace Cognex.Designer.Plugin.IDE.Window
{
	public partial class PluginSelectorWindow
	{
		public PluginSelectorWindow()
		{
			InitializeComponent();
			
			this.DataContextChanged += (o, unused) => this.WireActions();
		}

		private void WireActions()
		{
			// A null DataContext or one of any other type leaves the window unwired.
			if (!(this.DataContext is PluginSelectorViewModel viewModel))
			{
				return;
			}

			viewModel.Accepted += () =>
			{
				this.DialogResult = true;

				this.Close();
			};

			viewModel.Cancelled += () =>
			{
				this.DialogResult = false;

				this.Close();
			};
		}
	}
}
