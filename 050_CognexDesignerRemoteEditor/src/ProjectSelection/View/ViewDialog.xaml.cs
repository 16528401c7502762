/*
 * A modal window with no minimize or maximize buttons that shows a view model through a matching
 * view. ShowDialog builds the window, and assigning its DataContext triggers the lookup of an
 * IView from the ViewLocator, which becomes the window content. If the view model implements
 * IRequestClose, its RequestClose event closes the window with the dialog result it supplies.
 */
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.View
{
    /// <summary>
    /// Interaction logic for ViewDialog.xaml
    /// </summary>
    public partial class ViewDialog : Window
    {
        /// <summary>
        /// The view model currently subscribed for close requests, kept so its handler can be
        /// detached when the data context changes.
        /// </summary>
        IRequestClose requestClose;
        public ViewDialog()
        {
            InitializeComponent();
            this.DataContextChanged += ViewDialog_DataContextChanged;
            WindowHelper.HideMinimizeMaximizeButtons(this);
        }
        public static bool? ShowDialog(object viewModel, string title)
        {
            // The constructor attaches the DataContextChanged handler before the object
            // initializer runs, so setting DataContext here already loads the view and hooks close
            // requests.
            var window = new ViewDialog
            {
                Title = title,
                DataContext = viewModel
            };
            return WindowManager.ShowCenteredDialog(window);
        }

        private void ViewDialog_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs before the null check so the old view model is unsubscribed even when the data
            // context is cleared.
            HookUpRequestClose(e.NewValue);

            if (e.NewValue == null)
                return;

            Type type = e.NewValue.GetType();

            IView view = Locator.Current.GetInstance<ViewLocator>().FindView(type);
            (this as ContentControl).Content = view;
        }
        private void HookUpRequestClose(object source)
        {
            // Detaching first prevents a replaced view model from still being able to close this
            // window.
            if (requestClose != null)
                requestClose.RequestClose -= OnRequestClose;

            requestClose = source as IRequestClose;
            if (requestClose == null)
                return;

            requestClose.RequestClose += OnRequestClose;
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs args)
        {
            this.DialogResult = args.DialogResult;
            this.Close();
        }
    }
}
