/*
 * Closes the dialog when its view model asks to. Each new DataContext that implements
 * IRequestClose has its RequestClose event hooked to a handler that copies the requested
 * DialogResult and then closes the window. The subscription kept in _requestClose moves from the
 * old context to the new one, so only the current context can close the window. On load, keyboard
 * focus moves to the next focusable element.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using System.Windows;
    using System.Windows.Input;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel;

    /// <summary>
    /// Interaction logic for NewProjectWindow.xaml
    /// </summary>
    public partial class NewProjectWindow : Window
    {
        private void HandleRequestClose( object sender, RequestCloseEventArgs args )
        {
            // DialogResult is set before Close so that the caller of ShowDialog receives the value
            // the view model requested.
            DialogResult = args.DialogResult;
            Close();
        }

        private IRequestClose _requestClose;

        public NewProjectWindow()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// Handles the DataContext change for the Window.
        /// </summary>
        /// <param name="sender">The window.</param>
        /// <param name="args">Event argments for the change.</param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            VerifyRequestCloseHandler(args.NewValue);
        }

        private void VerifyRequestCloseHandler(object dataContext)
        {
            // Unhooking the previous context stops a replaced view model from closing this window
            // and from keeping a reference to it.
            if (_requestClose != null)
            {
                _requestClose.RequestClose -= HandleRequestClose;
            }

            _requestClose = dataContext as IRequestClose;

            if (_requestClose != null)
            {
                _requestClose.RequestClose += HandleRequestClose;
            }
        }
    }
}
