using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Cognex.Mvvm.Wpf;
using Cognex.Mvvm.Wpf.Views;
using Cognex.Utilities.Controls.ViewModels;
using Xceed.Wpf.Toolkit;

namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// This class provides a WPF window overlay that when associated with a
    /// <see cref="PrintCalibrationGridViewModel"/>, provides a user interface
    /// for selecting a grid for the cognex calibration card.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This window supports the following view behaviors:
    /// <list type="table">
    /// <listheader><term>Behavior</term><description>Description</description></listheader>
    /// <item><term>Cognex.Mvvm.Wpf.Behaviors.RelayCommand._CommandEvent</term>
    /// <description>
    /// Any <see cref="Button"/> object in the <see cref="System.Windows.Visual"/>
    /// tree that has the <see cref="System.Windows.RoutedEventHandler"/> (for
    /// "Click"), the <see cref="DependencyProperty"/> named "Command" attached,
    /// and a value assigned to that property of type
    /// <see cref="ICommand"/>, typically a <see cref="RelayCommand"/> instance,
    /// will have that command invoked upon that type of event being fired by
    /// the <see cref="Button"/>.
    /// </description>
    /// </item>
    /// <item><term>Cognex.Mvvm.Wpf.Behaviors.QueryStatus._QueryStatus</term>
    /// <description>
    /// Use this behavior identifier to add a callback to this view for when a
    /// command for which this window has registered (see
    /// <see cref="QueryStatusEventArgs.RegisterViewType"/>) is to be queried for
    /// status (see <see cref="QueryStatusEventArgs.UpdateStatus"/>).
    /// </description>
    /// </item>
    /// </list>
    /// </para>
    /// <para>
    /// This window also behaves normally as a <see cref="Window"/>. And, being
    /// a child of <see cref="BaseViewModelWindow"/>, it also behaves as a model/view
    /// (MVVM) view and can be executed using
    /// <see cref="WindowUtilities.DisplayWindow(object, IWeakReferenceContainer, Window, WindowStartupLocation)"/>.
    /// </para>
    /// </remarks>
    public partial class PrintCalibrationGridWindow : BaseViewModelWindow, IViewFor<PrintCalibrationGridViewModel>
    {
        /// <summary>
        /// Shows the view model's print document in the preview and follows its changes.
        /// </summary>
        private void Window_Loaded(object caller, RoutedEventArgs args)
        {
            // DataContext may be unset or hold another type when the window loads; the preview
            // then stays empty and no handler is attached, so the closed handler's unsubscribe has
            // nothing to remove.
            var viewModel = DataContext as PrintCalibrationGridViewModel;
            if (null != viewModel)
            {
                // The view model can replace its document later, so this is only the first value;
                // the subscription below keeps the preview in step with later ones.
                PreviewControl.Document = viewModel.PrintDocument;
                viewModel.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Stops following the view model and disposes it.
        /// </summary>
        private void Window_Closed(object caller, EventArgs args)
        {
            var viewModel = DataContext as PrintCalibrationGridViewModel;
            if (null != viewModel)
            {
                // Unsubscribe before disposing, so a change raised during or after disposal cannot
                // touch the preview control of a window that has already closed.
                viewModel.PropertyChanged -= ViewModel_PropertyChanged;
                // The window owns the view model's lifetime: closing always disposes it, so the
                // same instance must not be shown in a second window afterwards.
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Refreshes the preview when the view model's print document changes.
        /// </summary>
        private void ViewModel_PropertyChanged(object caller, PropertyChangedEventArgs args)
        {
            var viewModel = DataContext as PrintCalibrationGridViewModel;
            // The name is compared as a literal string, so renaming the view model's property
            // silently stops preview refreshes; all other property changes are ignored here.
            if ((null != viewModel) && (args.PropertyName == "PrintDocument"))
            {
                PreviewControl.Document = viewModel.PrintDocument;
            }
        }

        /// <summary>
        /// Displays the Page Setup dialog.
        /// </summary>
        private void PageSetup_Click(object caller, RoutedEventArgs args)
        {
            var viewModel = DataContext as PrintCalibrationGridViewModel;
            if (null != viewModel)
            {
                viewModel.ShowPageSetupDialog();
            }
        }

        /// <summary>
        /// Performs a double check that the value in the edit box is validated.
        /// </summary>
        private static void ValidateBinding(object caller)
        {
            BindingExpression bindingExpression = null;

            // Only the two toolkit numeric editors are recognised; any other caller leaves the
            // expression null and nothing is pushed.
            var singleUpDown = caller as SingleUpDown;
            if (null != singleUpDown)
            {
                bindingExpression = singleUpDown.GetBindingExpression(SingleUpDown.ValueProperty);
            }
            else
            {
                var doubleUpDown = caller as DoubleUpDown;
                if (null != doubleUpDown)
                {
                    bindingExpression = doubleUpDown.GetBindingExpression(DoubleUpDown.ValueProperty);
                }
            }

            // UpdateSource runs only when the target holds an edit not yet sent to the source, so
            // pressing Enter on an unchanged value does not rerun validation.
            if ((null != bindingExpression) && bindingExpression.IsDirty)
            {
                bindingExpression.UpdateSource();
            }
        }

        /// <summary>
        /// Handles text box input keyboard events such that a
        /// Enter press forces the value to be validated.
        /// </summary>
        /// <param name="caller">The object that sent this event.</param>
        /// <param name="args">
        /// The <see cref="KeyEventArgs"/> instance containing information
        /// about any arguments associated with this event.
        /// </param>
        private void SingleUpDown_KeyUp(object caller, KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.Return:
                    {
                        // Enter commits the typed value at once instead of waiting for the
                        // binding's normal update trigger, so the preview can reflect it without
                        // leaving the box.
                        ValidateBinding(caller);
                        // Marking the key handled keeps Enter from also reaching parent elements,
                        // such as a default button on the window.
                        args.Handled = true;
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
