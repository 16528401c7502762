/*
 * Shows the view model's print document in a print preview control and keeps it current, and lets
 * Enter commit edits typed into numeric up-down controls. On load the window sets the preview's
 * document and subscribes to the view model's PropertyChanged, which then replaces the document
 * whenever PrintDocument changes. On close it unsubscribes and disposes the view model, so loading
 * must come before closing. Page setup is handed to the view model.
 */
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;
using Key = System.Windows.Input.Key;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// A window that handles the <see cref="PrintCalibrationGridViewModel"/>
    /// </summary>
    public partial class PrintCalibrationGridWindow : BaseViewModelWindow, IViewFor<PrintCalibrationGridViewModel>
    {
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When the DataContext is any other type, nothing is shown or subscribed, and closing
            // likewise does nothing.
            if (DataContext is PrintCalibrationGridViewModel viewModel)
            {
                PrintPreviewCtle.Document = viewModel.PrintDocument;

                viewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (DataContext is PrintCalibrationGridViewModel viewModel)
            {
                // Unsubscribing before disposal stops the view model from calling back into this
                // closed window.
                viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                viewModel.Dispose();
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only PrintDocument changes matter here, and the new value is read from the
            // DataContext rather than from the sender.
            if (e.PropertyName == nameof(PrintCalibrationGridViewModel.PrintDocument) && DataContext is PrintCalibrationGridViewModel viewModel)
            {
                PrintPreviewCtle.Document = viewModel.PrintDocument;
            }
        }

        private void PageSetupClicked(object sender, RoutedEventArgs routedEventArgs)
        {
            if(DataContext is PrintCalibrationGridViewModel viewModel)
            {
                viewModel.ShowPageSetupDialog();
            }
        }

        /// <summary>
        /// Updates the Grid Spacing binding when enter key is pressed on the GridSpacingDoubleUpDown control
        /// </summary>
        private void DoubleUpDown_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Only Return commits the value; other keys stay unhandled and reach the control as
            // usual.
            if(e.Key == Key.Return)
            {
                ForceUpDownBindingSourceUpdate(sender);
                //indicate that the key press was handled.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Manually writes edits to the update down controls back to the bound variable
        /// </summary>
        private static void ForceUpDownBindingSourceUpdate(object inputUpDownUIElement)
        {
            // Each as-cast yields null for any other type, so a sender that is neither control
            // ends with no binding.
            SingleUpDown singleUpDown = inputUpDownUIElement as SingleUpDown;
            DoubleUpDown DoubleUpDown = inputUpDownUIElement as DoubleUpDown;
            BindingExpression bindingExpression = null;
            if (singleUpDown != null)
            {
                bindingExpression =
                    singleUpDown.GetBindingExpression((DependencyProperty)UpDownBase<float?>.ValueProperty);
            }
            else if (DoubleUpDown != null)
            {
                bindingExpression =
                    DoubleUpDown.GetBindingExpression((DependencyProperty)UpDownBase<double?>.ValueProperty);
            }
            // With no binding or no pending edit, nothing is written, so pressing Enter twice
            // pushes the value only once.
            if (bindingExpression == null || !bindingExpression.IsDirty)
            {
                return;
            }
            bindingExpression.UpdateSource();
        }
    }
}
