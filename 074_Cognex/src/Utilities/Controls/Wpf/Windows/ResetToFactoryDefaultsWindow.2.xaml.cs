/*
 * Builds a window that creates its own ResetToFactoryDefaultsViewModel as data context and adds no
 * other behavior.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows
{
   using System.Diagnostics.CodeAnalysis;
   using System.Security.Cryptography;
   using System.Windows;
   using System.Windows.Controls;
   using Cognex.Common;
   using Cognex.Foundations.Mvvm;
   using Cognex.Foundations.Utilities.Sdk;
   using Cognex.Foundations.Wpf;
   using Cognex.Foundations.Wpf.Controls;
   using Cognex.Mvvm.Wpf;
   using Cognex.Mvvm.Wpf.Collections;
   using Cognex.Mvvm.Wpf.Views;
   using Cognex.Utilities.Controls.Events;
   using Cognex.Utilities.Controls.Utilities.Diagnostics;
   using Cognex.Utilities.Controls.ViewModels;
   using Microsoft.Win32;

   /// <summary>
   /// Reset To Factory Defaults window.
   /// </summary>
   public partial class ResetToFactoryDefaultsWindow : BaseViewModelWindow, IViewFor<ResetToFactoryDefaultsViewModel>
   {
      /// <Summary>
      /// Initialize a new instance of the <see cref="ResetToFactoryDefaultsWindow"/> class.
      /// </Summary>
      public ResetToFactoryDefaultsWindow()
      {
         // The view model is assigned before the XAML content loads, so bindings created during
         // loading resolve against it at once rather than first seeing a null data context.
         DataContext = new ResetToFactoryDefaultsViewModel();

         // Loads the XAML-defined content of the window.
         InitializeComponent();
      }
   }
}
