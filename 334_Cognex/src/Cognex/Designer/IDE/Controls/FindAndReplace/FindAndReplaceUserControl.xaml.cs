/*
 * Shows and hides a find/replace panel by toggling its own Visibility, and tells the view model in
 * DataContext whether replace controls are available. The load, focus, visibility and key handlers
 * all move keyboard focus to the search box, so typing goes there. A single initialFocus flag
 * limits the Return/F3 focus shuffle to once per instance.
 */
namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for FindAndReplaceAdorner.xaml.
    /// </summary>
    public partial class FindAndReplaceAdorner : AdornerContentPresenter, IComponentConnector
    {
        /// <summary>
        /// Make the find only UI visible in the adorner.
        /// </summary>
        public void ShowFind()
        {
            // DataContext must be a FindAndReplaceViewModel; any other object makes the cast
            // throw.
            this.Visibility = Visibility.Visible;
            ((FindAndReplaceViewModel)this.DataContext).ReplaceAvailable = false;
        }

        /// <summary>
        /// Make the full find and replace UI visible in the adorner.
        /// </summary>
        public void ShowFindAndReplace()
        {
            this.Visibility = Visibility.Visible;
            ((FindAndReplaceViewModel)this.DataContext).ReplaceAvailable = true;
        }

        /// <summary>
        /// Hide the adorner.
        /// </summary>
        public void Hide()
        {
            this.Visibility = Visibility.Collapsed;
        }

        private void OnLoaded(object d, RoutedEventArgs e)
        {
            // Skips refocusing when a child already has focus, so a control focused elsewhere
            // keeps it.
            if (!this.IsKeyboardFocusWithin)
            {
                Keyboard.Focus(this.searchText);
            }
        }

        private void ButtonClose_OnClick(object d, RoutedEventArgs e)
        {
            this.Hide();
        }

        private void OnGotFocus(object d, RoutedEventArgs e)
        {
            Keyboard.Focus(this.searchText);
        }

        private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape does not return, so the Return/F3 check below still runs, and the key is not
            // marked handled.
            if (e.Key == Key.Escape)
            {
                this.Hide();
            }

            if (this.initialFocus)
            {
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.F3)
            {
                // Focus passes through the find button before landing back on the search box.
                Keyboard.Focus(this.findButton);
                Keyboard.Focus(this.searchText);
                this.initialFocus = true;
            }
        }

        /// <summary>
        /// Nothing here resets it, so the shuffle happens at most once.
        /// </summary>
        private bool initialFocus = false;

        private void SearchText_IsVisibleChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            // Runs only when the search box becomes visible; hiding changes nothing.
            if (e.NewValue is bool visible && visible)
            {
                this.Focus();
                Keyboard.Focus(this.searchText);
            }
        }
    }
}
