/*
 * Builds a horizontal find bar (search box, find button, close button) as the adorner's content
 * and manages its visibility and keyboard focus. ShowFind and ShowFindAndReplace make it visible
 * and tell the view model whether replace is offered; Hide, Escape and the close button collapse
 * it. Focus is sent to the search box when the box becomes visible, when the adorner loads without
 * focus inside it, or when the adorner gets keyboard focus.
 */
namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class FindAndReplaceAdorner : AdornerContentPresenter
    {
        /// <summary>
        /// The contentLoaded flag makes repeat calls return at once, so the controls and handlers
        /// are created only once.
        /// </summary>
        public void InitializeComponent()
        {
            if (this.contentLoaded)
            {
                return;
            }

            this.contentLoaded = true;

            this.searchText = new TextBox();
            this.searchText.IsVisibleChanged += this.OnFindAndReplaceAdornerVisibilityChanged;

            this.findButton = new Button();

            var closeButton = new Button();
            closeButton.Click += this.CloseButtonOnClick;

            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(this.searchText);
            panel.Children.Add(this.findButton);
            panel.Children.Add(closeButton);

            this.Content = panel;
        }

        public void ShowFind()
        {
            this.Visibility = Visibility.Visible;
            this.viewModel.ReplaceAvailable = false;
        }

        public void ShowFindAndReplace()
        {
            this.Visibility = Visibility.Visible;
            this.viewModel.ReplaceAvailable = true;
        }

        public void Hide()
        {
            this.Visibility = Visibility.Collapsed;
        }

        private void AdornerContentPresenter_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Focus stays where it is if an element inside the adorner already holds it.
            if (!this.IsKeyboardFocusWithin)
            {
                Keyboard.Focus(this.searchText);
            }
        }

        private void OnGotKeyboardFocus(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this.searchText);
        }

        private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            this.HideOnEscape(e);
            // Once the flag is set, later keys still get the Escape check but skip the Return and
            // F3 handling.
            if (this.findShortcutHandled)
            {
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.F3)
            {
                // Focus moves to the find button and back, so the search box loses and then
                // regains keyboard focus.
                Keyboard.Focus(this.findButton);
                Keyboard.Focus(this.searchText);
                this.findShortcutHandled = true;
            }
        }

        private void HideOnEscape(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Hide();
            }
        }

        private void OnFindAndReplaceAdornerVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var newValue = e.NewValue;
            // The new value of IsVisibleChanged is a boxed bool, so focus is taken only when the
            // box becomes visible.
            if (newValue is bool isVisible && isVisible)
            {
                this.Focus();
                Keyboard.Focus(this.searchText);
            }
        }

        private void CloseButtonOnClick(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
