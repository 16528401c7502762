namespace Cognex.Utilities.Controls.Wpf.Windows
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Baml2006;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using Cognex.Launcher.Controls.ViewModels;
	using Cognex.Mvvm;
	using Cognex.Mvvm.Wpf;
	using Cognex.Mvvm.Wpf.Views;
	using Cognex.Utilities.Controls;
	using Cognex.Utilities.Controls.ViewModels;
	using Xceed.Wpf.Toolkit;

	/// <summary>
	/// A window that allows clients to configure time settings.
	/// </summary>
	public partial class TimeConfigurationWindow : BaseViewModelWindow, IViewFor<TimeConfigurationViewModel>
	{
	}
}
