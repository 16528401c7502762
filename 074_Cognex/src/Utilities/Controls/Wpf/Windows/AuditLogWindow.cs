/*
 * Supplies static helpers for the audit-log window. They run the shared runtime initialization
 * call, read a view model's operations-in-progress indicator and set the Xceed toolkit license
 * key.
 */
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	public partial class AuditLogWindow : BaseViewModelWindow, IViewFor<AuditLogViewModel>, IComponentConnector
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			puB12jyefpQ9jugtot.fjdX95jareGeew8UlP.Hf770fczIGdkI();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperationsInProgressIndicator(object viewModel)
		{
			// The cast throws InvalidCastException if the view model does not derive from
			// BaseActionViewModel.
			return ((BaseActionViewModel)viewModel).OperationsInProgressIndicator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLicenseKey(object key)
		{
			Xceed.Wpf.Toolkit.Licenser.LicenseKey = (string)key;
		}
	}
}
