/*
 * Code-behind for the window bound to a ResetToFactoryDefaultsViewModel; it only loads its markup,
 * so any behaviour comes from the view model.
 */
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using System.Windows.Controls;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for ResetToFactoryDefaults.xaml
	/// </summary>
	public partial class ResetToFactoryDefaultsWindow : BaseViewModelWindow, IViewFor<ResetToFactoryDefaultsViewModel>
	{
		public ResetToFactoryDefaultsWindow()
		{
			this.InitializeComponent();
		}
	}
}
