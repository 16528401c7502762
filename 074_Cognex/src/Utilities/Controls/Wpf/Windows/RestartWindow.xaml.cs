/*
 * Code-behind for the window bound to a RestartViewModel; besides loading its markup it holds one
 * accessibility aid identifier.
 */
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using System.Windows;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for RestartWindow.xaml
	/// </summary>
	public partial class RestartWindow : BaseViewModelWindow, IViewFor<RestartViewModel>
	{
		/// <summary>
		/// Identifier string for the restart window's accessibility aid.
		/// </summary>
		private static string RestartWindowAid = "Cognex.Launcher.Controls.Aids.RestartWindow";

		public RestartWindow()
		{
			this.InitializeComponent();
		}
	}
}
