/*
 * Hosts a find-and-replace panel as adorner content over another element, backed by a view model
 * built from the given manager. ShowFind and ShowFindAndReplace make it visible and set whether
 * replace is offered, while Hide, Escape and the button click collapse it. Handlers move keyboard
 * focus to the search box when the panel loads, becomes visible or gains focus from outside.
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
        /// Set by the first Return or F3 press and never cleared in this file, so only that first
        /// press moves focus.
        /// </summary>
        private bool ValueChanged = false;

        private readonly FindAndReplaceViewModel viewModel;

        public FindAndReplaceAdorner(UIElement adornedElement, IFindAndReplaceManager findAndReplaceManager) :
            base(adornedElement)
        {
            viewModel = new FindAndReplaceViewModel(findAndReplaceManager);

            InitializeComponent();
            Loaded += FindAndReplaceAdorner_Loaded;

            GotFocus += FindAndReplaceAdorner_GotFocus;
            DataContext = viewModel;
        }

        private void FindAndReplaceAdorner_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus that is already inside the panel stays where it is, and only focus arriving
            // from outside is sent to the search box.
            if (IsKeyboardFocusWithin)
            {
                return;
            }

            Keyboard.Focus(searchText);
        }

        public void ShowFind()
        {
            Visibility = Visibility.Visible;
            viewModel.ReplaceAvailable = false;
        }

        public void ShowFindAndReplace()
        {
            Visibility = Visibility.Visible;
            viewModel.ReplaceAvailable = true;
        }

        public void Hide()
        {
            Visibility = Visibility.Collapsed;
        }

        private void FindAndReplaceAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(searchText);
        }

        private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape collapses the panel but does not mark the event handled, so the key checks
            // below still run.
            HideOnEscape(e);

            if (ValueChanged)
            {
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.F3)
            {
                // Moving focus to the find button and back makes the search box lose and regain
                // focus, so its focus-loss handling runs first.
                Keyboard.Focus(findButton);
                Keyboard.Focus(searchText);
                ValueChanged = true;
            }
        }

        private void HideOnEscape(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
            }
        }

        private void SearchText_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only when the search box becomes visible, not when it is hidden.
            if (e.NewValue is bool newValue && newValue)
            {
                Focus();
                Keyboard.Focus(searchText);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }
    }
}
