namespace Cognex.Utilities.Controls.Wpf.Windows
{
	using System.Windows;
	using System.Windows.Baml2006;
	using System.Windows.Controls;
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
	/// A window that allows clients to reset stored data to factory defaults.
	/// </summary>
	public partial class ResetToFactoryDefaultsWindow : BaseViewModelWindow, IViewFor<ResetToFactoryDefaultsViewModel>
	{
	}
}
