/*
 * Drives a find/replace panel hosted as a right-aligned adorner. ShowFind and ShowFindAndReplace
 * make it visible and set the view model's ReplaceAvailable flag, while Hide collapses it. The
 * load, visibility and focus handlers push keyboard focus to the search box. The preview key
 * handler hides the panel on Escape and handles Enter or F3 once.
 */
using VisualStateContracts;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// Interaction logic for FindAndReplaceAdorner.xaml
    /// </summary>
    public partial class FindAndReplaceAdorner : AdornerContentPresenter
    {
        public void ShowFind()
        {
            this.Visibility = Visibility.Visible;

            this.ViewModel.ReplaceAvailable = false;
        }

        public void ShowFindAndReplace()
        {
            this.Visibility = Visibility.Visible;
            this.ViewModel.ReplaceAvailable = true;
        }

        public void Hide() => this.Visibility = Visibility.Collapsed;

        private void AdornerContentPresenter_IsKeyboardFocusWithinChanged(object sender, RoutedEventArgs e)
        {
            // This event also fires when focus enters the panel, so only a loss of focus pulls it
            // back to the search box.
            if (!this.IsKeyboardFocusWithin)
            {
                Keyboard.Focus(this.searchText);
            }
        }

        private void AdornerContentPresenter_Loaded(object sender, RoutedEventArgs e) => Keyboard.Focus(this.searchText);

        private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            this.HideOnEscape(e);

            // Escape is checked first so it still hides the panel after findKeyHandled is set.
            // Once the flag is set, Enter and F3 pass through untouched.
            if (this.findKeyHandled)
            {
                return;
            }

            if (e.Key == Key.Enter || e.Key == Key.F3)
            {
                Keyboard.Focus(this.findButton);
                Keyboard.Focus(this.searchText);
                this.findKeyHandled = true;
            }
        }

        private void HideOnEscape(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Hide();
            }
        }

        private void SearchText_IsVisibleChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                this.Focus();
                Keyboard.Focus(this.searchText);
            }
        }

        private void Cancel_Click(object d, RoutedEventArgs e) => this.Hide();
    }
}
