namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.View
{
    using System.Windows;
    using System.Windows.Input;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Interaction logic for ViewDialog.xaml
    /// </summary>
    public partial class ViewDialog : Window
    {
        /// <summary>
        /// The view model currently bound for close requests.
        /// </summary>
        private IRequestClose requestClose;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewDialog"/> class.
        /// </summary>
        public ViewDialog()
        {
            this.InitializeComponent();
            // Moving focus on load puts keyboard focus on the first focusable element of the
            // hosted view.
            this.Loaded += delegate { this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); };
            WindowHelper.HideMinimizeMaximizeButtons(this);
            // Every data context change rebinds the close event and swaps in the matching view.
            this.DataContextChanged += (s, e) => this.HandleModel(e.NewValue);
        }

        /// <summary>
        /// Shows a modal view to the user.
        /// </summary>
        /// <param name="viewModel">
        /// The View Model that the view will be attached to.
        /// </param>
        /// <param name="title">
        /// The title the Dialog will have.
        /// </param>
        /// <returns>
        /// The result of the user's selection.
        /// </returns>
        public static bool? ShowDialog(object viewModel, string title = null)
        {
            // A null title becomes an empty string so the window shows no title text.
            var dialog = new ViewDialog { Title = title ?? string.Empty };
            dialog.DataContext = viewModel;
            return WindowManager.ShowCenteredDialog(dialog);
        }

        /// <summary>
        /// Handles the dataContext change.
        /// </summary>
        /// <param name="viewModel">
        /// The view model representing the dataContext.
        /// </param>
        private void HandleModel(object viewModel)
        {
            // Rebinding comes before the null check so a null data context still unhooks the
            // previous model.
            this.BindCloseEvent(viewModel);

            if (viewModel != null)
            {
                var viewModelType = viewModel.GetType();
                var view = ServiceLocator.Locator.Current.GetInstance<ViewLocator>().FindView(viewModelType);
                this.Content = view;
            }
        }

        /// <summary>
        /// Binds the <see cref="IRequestClose"/> event handler to the
        /// viewModel.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        private void BindCloseEvent(object viewModel)
        {
            // Unhooking the old model stops a model that is no longer bound from closing this
            // window.
            if (this.requestClose != null)
            {
                this.requestClose.RequestClose -= this.HandleClose;
            }

            // A model that does not implement the close interface leaves the field null, so the
            // window closes only by the user.
            this.requestClose = viewModel as IRequestClose;

            if (this.requestClose != null)
            {
                this.requestClose.RequestClose += this.HandleClose;
            }
        }

        /// <summary>
        /// Handles the <see cref="IRequestClose"/> close event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Any event args.</param>
        private void HandleClose(object sender, RequestCloseEventArgs e)
        {
            // The result is set before closing because it becomes the return value of the modal
            // show.
            this.DialogResult = e.DialogResult;
            this.Close();
        }
    }
}
