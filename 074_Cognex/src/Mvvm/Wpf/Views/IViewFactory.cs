using System.Windows;
using Cognex.Mvvm;

namespace Cognex.Mvvm.Wpf.Views
{
    /// <summary>
    /// This interface allows a WPF window to be created based on a viewmodel
    /// </summary>
    public interface IViewFactory
    {
        /// <summary>
        /// Returns null when this factory has no window for the view model's type; the receiver
        /// then reports it as not handled.
        /// </summary>
        Window CreateFor(CompletableViewModel viewModel);
    }
}
