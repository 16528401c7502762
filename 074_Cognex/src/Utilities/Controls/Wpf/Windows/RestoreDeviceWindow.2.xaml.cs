namespace Cognex.Utilities.Controls.Wpf.Windows
{
	using System.Diagnostics.CodeAnalysis;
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
	/// A window that allows clients to restore a device.
	/// </summary>
	public partial class RestoreDeviceWindow : BaseViewModelWindow, IViewFor<RestoreViewModel>
	{
	}
}
