/*
 * Closes the window when its view model asks to. Each new DataContext goes to setCloseable, which
 * keeps at most one IRequestClose subscription, and onRequestClose copies the requested dialog
 * result before closing. On load, focus moves to the next focusable element.
 */
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using System.Composition;
    using System.Windows;

    /// <summary>
    /// Interaction logic for NewProjectWindow.xaml
    /// </summary>
    public partial class NewProjectWindow
    {
        IRequestClose? closeableViewModel;


        void onRequestClose(object? _, RequestCloseEventArgs args)
        {
            DialogResult = args.DialogResult;
            Close();
        }

        void setCloseable(object? viewModel)
        {
            // Unsubscribing first stops a replaced view model from still closing this window.
            if (closeableViewModel != null)
                closeableViewModel.RequestClose -= onRequestClose;

            // A DataContext that is not an IRequestClose, or is null, leaves the window with no
            // close subscription.
            closeableViewModel = viewModel as IRequestClose;

            if (closeableViewModel != null)
                closeableViewModel.RequestClose += onRequestClose;
        }

        void onDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            setCloseable(args.NewValue);
        }

        private void NewProjectWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }
}
