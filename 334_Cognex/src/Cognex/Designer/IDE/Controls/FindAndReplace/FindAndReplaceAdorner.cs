namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// This class displays the Find and Replace bar that appears above the codeblock.
    /// </summary>
    public partial class FindAndReplaceAdorner : AdornerContentPresenter
    {
        private readonly FindAndReplaceViewModel Vm;

        private bool isLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="FindAndReplaceAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">
        /// The element that the find and replace adorner will be displayed on top of.
        /// </param>
        /// <param name="findAndReplaceManager">
        /// The gateway to search operations for the editing data that the adorner is displayed on top of.
        /// </param>
        public FindAndReplaceAdorner(UIElement adornedElement, IFindAndReplaceManager findAndReplaceManager) 
            : base(adornedElement)
        {
            this.Vm = new FindAndReplaceViewModel(findAndReplaceManager);

            this.InitializeComponent();

            this.Loaded += this.AdornerLoaded;

            this.GotFocus += (d, e) =>
                {
                    // GotFocus reports logical focus, which can arrive while keyboard focus is
                    // outside the bar; in that case the keyboard is sent to the search box.
                    if (!this.IsKeyboardFocusWithin)
                    {
                        Keyboard.Focus(this.searchText);
                    }
                };

            this.DataContext = this.Vm;
        }

        /// <summary>
        /// Display only the Find button in the adorner, hiding the replace UI.
        /// </summary>
        public void ShowFind()
        {
            this.Visibility = Visibility.Visible;
            this.Vm.ReplaceAvailable = false;
        }

        /// <summary>
        /// Display both Find and Replace buttons and text boxes in the adorner.
        /// </summary>
        public void ShowFindAndReplace()
        {
            this.Visibility = Visibility.Visible;
            this.Vm.ReplaceAvailable = true;
        }

        /// <summary>
        /// Hide the adorner.
        /// </summary>
        public void Hide()
        {
            // Collapsing makes the search box invisible, so the next Show raises its
            // IsVisibleChanged and refocuses it.
            this.Visibility = Visibility.Collapsed;
        }

        private void AdornerLoaded(object d, RoutedEventArgs e)
        {
            Keyboard.Focus(this.searchText);
        }

        private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape is checked before the flag below, so it hides the bar on every press. The
            // event is not marked handled, so the key still reaches the focused element.
            this.HideOnEscape(e);

            // Once set, isLoaded is never cleared, so only the first Return or F3 after
            // construction moves focus here.
            if (this.isLoaded)
            {
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.F3)
            {
                Keyboard.Focus(this.findButton);
                // Focus passes through the find button and ends in the search box.
                Keyboard.Focus(this.searchText);
                this.isLoaded = true;
            }
        }

        private void HideOnEscape(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Keyboard input seems to go through the searchText control and onto the editor anyway,
        /// so focus the editor. The editor passes this focus back to the searchText control.
        /// </summary>
        private void TextBox_IsVisibleChanged(
            object d, 
            DependencyPropertyChangedEventArgs e)
        {
            // NewValue is boxed, so its type is checked before unboxing. Only becoming visible
            // refocuses.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                // Focusing the adorner raises the GotFocus handler above.
                this.Focus();
                Keyboard.Focus(this.searchText);
            }
        }

        /// <summary>
        /// Hide the adornment when the close button is pressed.
        /// </summary>
        private void CloseButton_Click(object d, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
