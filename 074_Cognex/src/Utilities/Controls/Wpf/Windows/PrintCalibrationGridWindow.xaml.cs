/*
 * The window shows the view model's print document in PreviewControl, and keeps it current by
 * listening for PrintDocument change notifications from the time it loads until it closes. On
 * close it unsubscribes and disposes the view model, so the window owns its lifetime. Page setup
 * goes to the view model, and pressing Return in a spacing up-down commits the typed value to its
 * binding.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;
using ContextMenu = System.Windows.Controls.ContextMenu;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	/// <summary>
	/// Lets user print a calibration grid.
	/// </summary>
	public partial class PrintCalibrationGridWindow : BaseViewModelWindow, IViewFor<PrintCalibrationGridViewModel>
	{
		public PrintCalibrationGridWindow()
		{
			InitializeComponent();
		}

		private void PrintCalibrationGridWindow_Loaded(object sender, RoutedEventArgs e)
		{
			if (DataContext is PrintCalibrationGridViewModel vm)
			{
				PreviewControl.Document = vm.PrintDocument;
				// This handler must be removed again on close, because the view model's event
				// otherwise keeps a reference to this window.
				vm.PropertyChanged += Vm_PropertyChanged;
			}
		}

		private void GridPrintPreviewWindow_Closed(object sender, System.EventArgs e)
		{
			if (DataContext is PrintCalibrationGridViewModel vm)
			{
				// Unsubscribe before disposing so the disposed view model no longer drives the
				// preview.
				vm.PropertyChanged -= Vm_PropertyChanged;
				vm.Dispose();
			}
		}

		private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only PrintDocument changes touch the preview; notifications for all other properties
			// are ignored.
			if (DataContext is PrintCalibrationGridViewModel vm && e.PropertyName == nameof(PrintCalibrationGridViewModel.PrintDocument))
			{
				PreviewControl.Document = vm.PrintDocument;
			}
		}

		private void PageSetupButton_Click(object sender, RoutedEventArgs e)
		{
			if (DataContext is PrintCalibrationGridViewModel vm)
			{
				vm.ShowPageSetupDialog();
			}
		}

		/// <summary>
		/// Workaround for Xceed UpDown binding issue
		/// </summary>
		private static void FocusSpacingUpDown(object sender)
		{
			// For any sender other than the two up-down types, this stays null and the method does
			// nothing.
			BindingExpression be = null;

			if (sender is DoubleUpDown upDown)
			{
				be = upDown.GetBindingExpression(UpDownBase<double?>.ValueProperty);
			}
			else if (sender is SingleUpDown upDownSingle)
			{
				be = upDownSingle.GetBindingExpression(UpDownBase<float?>.ValueProperty);
			}

			// Only push when the binding is dirty, meaning the typed text has not yet reached the
			// source.
			if (be?.IsDirty == true)
			{
				be.UpdateSource();
			}
		}

		private void HandleUserKeyPress(object sender, KeyEventArgs e)
		{
			//workaround for spacing text box
			if (e.Key == Key.Return)
			{
				FocusSpacingUpDown(sender);
				// Marking Return as handled stops its routing here after the value is committed.
				e.Handled = true;
			}
		}
	}
}
