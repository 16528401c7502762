/*
 * Find-and-replace panel shown as an adorner over another element, bound to a view model built
 * from the supplied manager. ShowFind and ShowFindAndReplace make it visible and set whether
 * replace is offered, while Hide, the Escape key and the close button collapse it. Several
 * handlers push keyboard focus into the search box: on load, when the search box becomes visible,
 * and when the adorner gets focus without it already being inside.
 */
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// Interaction logic for FindAndReplaceAdorner.xaml
    /// </summary>
    public partial class FindAndReplaceAdorner : AdornerContentPresenter
    {
        /// <summary>
        /// Serves as the DataContext, so the XAML bindings read ReplaceAvailable and the other view
        /// model members from it.
        /// </summary>
        private FindAndReplaceViewModel viewModel;

        /// <summary>
        /// Once true, the preview key handler no longer moves focus on Return or F3.
        /// </summary>
        private bool hasFocus;

        /// <summary>
        /// FindAndReplaceAdorner constructor.
        /// </summary>
        /// <param name="adornedElement">Element to wrap the adorner on.</param>
        /// <param name="findAndReplaceManager">Find and replace manager that will handle operations.</param>
        public FindAndReplaceAdorner(UIElement adornedElement, IFindAndReplaceManager findAndReplaceManager) :
            base(adornedElement)
        {
            this.viewModel = new FindAndReplaceViewModel(findAndReplaceManager);

            this.InitializeComponent();

            this.Loaded += this.FindAndReplaceAdorner_Loaded;
            this.GotFocus += this.FindAndReplaceAdorner_GotFocus;

            this.DataContext = this.viewModel;
        }

        /// <summary>
        /// Show FindAndReplaceAdorner.
        /// </summary>
        public void ShowFind()
        {
            this.Visibility = Visibility.Visible;
            this.viewModel.ReplaceAvailable = false;
        }

        /// <summary>
        /// Show FindAndReplaceAdorner with replace available.
        /// </summary>
        public void ShowFindAndReplace()
        {
            this.Visibility = Visibility.Visible;
            this.viewModel.ReplaceAvailable = true;
        }

        /// <summary>
        /// Hide FindAndReplaceAdorner.
        /// </summary>
        public void Hide()
        {
            this.Visibility = Visibility.Collapsed;
        }

        private void FindAndReplaceAdorner_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus is redirected only when it is not already inside the adorner, so focus moving
            // between the adorner's own controls is left alone.
            if (!this.IsKeyboardFocusWithin)
            {
                Keyboard.Focus(this.searchText);
            }
        }

        private void FindAndReplaceAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this.searchText);
        }

        private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides the panel whatever the value of hasFocus.
            this.HandleWhenEsc(e);

            if (this.hasFocus)
            {
                return;
            }

            // Only the first Return or F3 press gets this far, because hasFocus is set to true
            // right after.
            if (e.Key == Key.Return || e.Key == Key.F3)
            {
                Keyboard.Focus(this.findButton);
                Keyboard.Focus(this.searchText);
                this.hasFocus = true;
            }
        }

        private void HandleWhenEsc(KeyEventArgs d)
        {
            if (d.Key == Key.Escape)
            {
                this.Hide();
            }
        }

        private void SearchText_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue arrives boxed, so anything that is not a bool counts as false and only
            // becoming visible moves focus.
            object val = e.NewValue;
            bool value = false;
            if (val is bool)
            {
                value = (bool)val;
            }

            if (false == value)
            {
                return;
            }

            this.Focus();

            Keyboard.Focus(this.searchText);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
