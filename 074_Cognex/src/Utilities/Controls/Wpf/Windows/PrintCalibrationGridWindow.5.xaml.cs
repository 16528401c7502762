/*
 * Shows a print preview of the view model's print document and keeps it current. On load the
 * preview gets the document and the window subscribes to the view model's property changes,
 * replacing the preview whenever PrintDocument changes. On close the window unsubscribes and
 * disposes the view model. Pressing Return in a grid spacing up-down control pushes its pending
 * value to the binding source at once.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;

using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
	/// <summary>
	/// Interaction logic for PrintCalibrationGridWindow.xaml
	/// </summary>
	public partial class PrintCalibrationGridWindow : BaseViewModelWindow, IViewFor<PrintCalibrationGridViewModel>
	{
		#region Event Handlers

		/// <summary>
		/// If DataContext is not a PrintCalibrationGridViewModel, no document is shown and no
		/// subscription is made.
		/// </summary>
		private void PrintCalibrationGridWindowOnLoaded(object inSender, RoutedEventArgs inE)
		{
			PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;

			if (viewModel != null)
			{
				PreviewControl.Document = viewModel.PrintDocument;
				viewModel.PropertyChanged += this.OnViewModelPropertyChanged;
			}
		}

		/// <summary>
		/// Detaches the handler before Dispose so the view model no longer holds a reference to
		/// this window.
		/// </summary>
		private void PrintCalibrationGridWindowOnClosed(object inSender, EventArgs inE)
		{
			PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;

			if (viewModel != null)
			{
				viewModel.PropertyChanged -= this.OnViewModelPropertyChanged;
				viewModel.Dispose();
			}
		}

		private void OnViewModelPropertyChanged(object inSender, PropertyChangedEventArgs inE)
		{
			PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;

			if (viewModel != null)
			{
				// Only a PrintDocument change refreshes the preview; other property changes are
				// ignored.
				if (inE.PropertyName == PropertyChangedHelper.GetPropertyName(() => viewModel.PrintDocument))
				{
					PreviewControl.Document = viewModel.PrintDocument;
				}
			}
		}

		private void ShowPageSetupDialogOnClick(object inSender, RoutedEventArgs inE)
		{
			PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;
			if (viewModel != null)
			{
				viewModel.ShowPageSetupDialog();
			}
		}

		private void GridSpacingOnKeyUp(object inSender, KeyEventArgs inE)
		{
			// Return commits the typed value without waiting for focus loss; marking the event
			// handled stops it from being routed further.
			if (inE.Key == Key.Return)
			{
				UpdateValueBindingSource(inSender);
				inE.Handled = true;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Handles only SingleUpDown and DoubleUpDown; any other sender yields no binding
		/// expression, so nothing is written.
		/// </summary>
		private static void UpdateValueBindingSource(object inElement)
		{
			BindingExpression bindingExpression = null;

			SingleUpDown singleUpDown = inElement as SingleUpDown;
			if (singleUpDown != null)
			{
				bindingExpression = singleUpDown.GetBindingExpression(UpDownBase<float?>.ValueProperty);
			}
			else
			{
				DoubleUpDown doubleUpDown = inElement as DoubleUpDown;
				if (doubleUpDown != null)
				{
					bindingExpression = doubleUpDown.GetBindingExpression(UpDownBase<double?>.ValueProperty);
				}
			}

			// IsDirty makes the source update happen only when the control holds an uncommitted
			// edit.
			if (bindingExpression != null && bindingExpression.IsDirty)
			{
				bindingExpression.UpdateSource();
			}
		}

		#endregion
	}
}
