/*
 * Code-behind for a WPF window tied to MultiSystemSyncViewModel; it adds no logic of its own
 * beyond loading its XAML content in the constructor.
 */
namespace Cognex.Utilities.Controls.Wpf.Windows.MultiSystemSync
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Foundations.Mvvm.Common;
    using Cognex.Mvvm.Wpf;
    using Cognex.Mvvm.Wpf.Views;
    using Cognex.Utilities.Controls.ViewModels.MultiSystemSync;

    /// <summary>
    /// A window that hosts MultiSystemSyncView view.
    /// </summary>
    /// <seealso cref="Cognex.Mvvm.Wpf.BaseViewModelWindow" />
    public partial class MultiSystemSyncWindow : BaseViewModelWindow, IViewFor<MultiSystemSyncViewModel>
    {
        public MultiSystemSyncWindow()
        {
            // Loads the window's XAML and must run before any of its named elements are used.
            this.InitializeComponent();
        }
    }
}
