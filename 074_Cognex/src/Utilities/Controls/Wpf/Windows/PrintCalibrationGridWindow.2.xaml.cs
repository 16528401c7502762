namespace Cognex.Utilities.Controls.Wpf.Windows
{
   using System;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;
   using System.Drawing.Printing;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Controls.Primitives;
   using System.Windows.Data;
   using System.Windows.Input;
   using System.Windows.Threading;
   using Cognex.Mvvm.Wpf;
   using Cognex.Mvvm.Wpf.Commands;
   using Cognex.Mvvm.Wpf.Views;
   using Cognex.Utilities.Controls.Events;
   using Cognex.Utilities.Controls.ViewModels;
   using Microsoft.Win32;
   using Xceed.Wpf.Toolkit;

   /// <summary>
   /// Interaction logic for PrintCalibrationGridWindow.xaml
   /// </summary>
   public partial class PrintCalibrationGridWindow : BaseViewModelWindow, IViewFor<PrintCalibrationGridViewModel>
   {
      #region Constructors and Destructors

      /// <summary>
      /// Initializes a new instance of the 
      /// <see cref="PrintCalibrationGridWindow"/> class.
      /// </summary>
      public PrintCalibrationGridWindow()
      {
         // The view model is set before InitializeComponent so bindings declared in XAML resolve
         // against it on first evaluation.
         DataContext = new PrintCalibrationGridViewModel();
         InitializeComponent();
      }

      #endregion

      #region Methods

      /// <summary>
      /// Handles the Loaded event of the PrintCalibrationGrid control.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
      private void PrintCalibrationGrid_Loaded( object sender, RoutedEventArgs e )
      {
         PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;

         if( viewModel != null )
         {
            // The preview is pointed at the view model's document only once the window has loaded;
            // later replacements arrive through PropertyChanged.
            PrintPreview.Document = viewModel.PrintDocument;
            // This subscription is removed in the Closed handler, so the view model does not keep
            // the window reachable after it closes.
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
         }
      }

      /// <summary>
      /// Handles the Closed event of the PrintCalibrationGridWindow control.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void PrintCalibrationGridWindow_Closed( object sender, EventArgs e )
      {
         PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;

         if( viewModel != null )
         {
            // Unsubscribe before disposing so no property change raised during disposal reaches a
            // closed window.
            viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            viewModel.Dispose();
         }
      }

      /// <summary>
      /// Refreshes the preview
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
      private void ViewModel_PropertyChanged( object sender, PropertyChangedEventArgs e )
      {
         PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;

         if( viewModel != null )
         {
            // Only a replaced PrintDocument needs the preview rebound; other property changes are
            // ignored here.
            if( e.PropertyName == nameof( PrintCalibrationGridViewModel.PrintDocument ) )
            {
               PrintPreview.Document = viewModel.PrintDocument;
            }
         }
      }

      /// <summary>
      /// Handles the OnPageSetupClick event of the PrintCalibrationGridWindow control.
      /// </summary>
      /// <param name="sender">The object.</param>
      /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
      private void PageSetup_Click( object sender, RoutedEventArgs e )
      {
         PrintCalibrationGridViewModel viewModel = DataContext as PrintCalibrationGridViewModel;

         if( viewModel != null )
         {
            viewModel.ShowPageSetupDialog();
         }
      }

      /// <summary>
      /// Focus lost handler that commits the property's binding source with the target value.
      /// </summary>
      /// <param name="sender">The <see cref="object" /> associated with the <see cref="UpDownBase{T}" /> control.</param>
      private static void FocusLostUpdateBindingPropertyHandler( object sender )
      {
         // Stays null for any sender other than DoubleUpDown or SingleUpDown, in which case
         // nothing is committed.
         BindingExpression bindingExpression = null;

         // Force the commit of the value into the binding source of a DoubleUpDown control
         if( sender is DoubleUpDown doubleUpDown )
         {
            bindingExpression = doubleUpDown.GetBindingExpression( DoubleUpDown.ValueProperty );
         }
         // Force the commit of the value into the binding source of a SingleUpDown control
         else if( sender is SingleUpDown singleUpDown )
         {
            bindingExpression = singleUpDown.GetBindingExpression( SingleUpDown.ValueProperty );
         }

         // Only a dirty expression is pushed, so an unchanged value does not raise a redundant
         // source update.
         if( bindingExpression != null && bindingExpression.IsDirty )
         {
            bindingExpression.UpdateSource();
         }
      }

      /// <summary>
      /// Handles the KeyUp event of the GridSpacingDoubleUpDown control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
      private void GridSpacingDoubleUpDown_KeyUp( object sender, KeyEventArgs e )
      {
         // Enter commits the typed spacing right away instead of waiting for focus to leave the
         // control, so the preview follows the new value.
         if( e.Key == Key.Enter )
         {
            FocusLostUpdateBindingPropertyHandler( sender );
            // Marking the key handled stops Enter from bubbling to the window, where it could
            // trigger a default button.
            e.Handled = true;
         }
      }

      #endregion
   }
}
