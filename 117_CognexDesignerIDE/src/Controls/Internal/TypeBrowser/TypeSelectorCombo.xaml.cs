/*
 * A type-picking combo box that keeps its Text, SearchText and SelectedType in step. The
 * TextUpdatedWith flag records what caused the latest change. OnPreviewKeyDown sets the flag
 * before the base handler runs. OnSelectionChanged and SetSearchText read it, so that arrow-key
 * navigation neither applies an item nor overwrites the typed search. SelectItem is the single
 * place that writes all three properties. OnTemplateApplied must run before keyboard navigation
 * opens the list, because that path uses the popup it finds.
 */
namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    using ICSharpCode.AvalonEdit.Rendering;

    using Cognex.Designer.Utils;

    /// <summary>
    /// Interaction logic for TypeSelectorCombo.xaml.
    /// </summary>
    public partial class TypeSelectorCombo
    {
        /// <summary>
        /// The cause of the latest text or selection change, so the selection and text handlers can
        /// tell key navigation, typing, Enter and an applied selection apart.
        /// </summary>
        private enum TextUpdateKind
        {
            None,
            UserInput,
            Navigation,
            SelectionApplied,
            Confirmed
        }

        /// <summary>
        /// Set in OnPreviewKeyDown before the base handler runs, so the handlers it triggers see
        /// the cause. It is reset to None after a selected type is applied or the popup is clicked.
        /// </summary>
        private TextUpdateKind TextUpdatedWith;

        // The template's text box and drop-down, found when the template is applied.
        private TextBox textBox;
        private Popup popup;

        public static readonly DependencyProperty SearchTextProperty;
        public static readonly DependencyProperty SelectedTypeProperty;

        static TypeSelectorCombo()
        {
            SelectedTypeProperty = DependencyProperty.Register(
                "SelectedType",
                typeof(TypeSelectorItemViewModel),
                typeof(TypeSelectorCombo),
                new PropertyMetadata(default(string), OnSelectedTypeChanged));
            // Text binds two-way by default, and every change to it is routed through
            // OnTextChanged into SearchText.
            TextProperty.OverrideMetadata(
                typeof(TypeSelectorCombo),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));
            SearchTextProperty = DependencyProperty.Register(
                "SearchText",
                typeof(string),
                typeof(TypeSelectorCombo),
                new FrameworkPropertyMetadata(default(string), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }

        public TypeSelectorItemViewModel SelectedType
        {
            get { return (TypeSelectorItemViewModel)this.GetValue(SelectedTypeProperty); }
            set { SetValue(SelectedTypeProperty, value); }
        }

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { this.SetValue(SearchTextProperty, value); }
        }

        #region Overrides of ComboBox

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Prior and Next are Page Up and Page Down. Marking these keys as navigation lets the
            // highlight move through the list without applying the item or replacing the search
            // text.
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Prior || e.Key == Key.Next)
            {
                TextUpdatedWith = TextUpdateKind.Navigation;
                if (!IsDropDownOpen)
                {
                    IsDropDownOpen = true;
                    // Focusing the popup's first element lets the following arrow keys move within
                    // the list at once.
                    this.popup.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }
            }
            else if (e.Key == Key.Return)
            {
                var item = this.SelectedItem as TypeSelectorItemViewModel;
                // Enter commits the highlighted item. With nothing selected, SelectItem returns
                // early and only the flag changes.
                SelectItem(item);

                TextUpdatedWith = TextUpdateKind.Confirmed;
            }
            else
            {
                // Only digit and letter keys open the list, while any other key, such as
                // Backspace, still counts as user input.
                if ((e.Key >= Key.D0 && e.Key <= Key.Z) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
                {
                    if (!IsDropDownOpen)
                    {
                        IsDropDownOpen = true;
                    }
                }

                TextUpdatedWith = TextUpdateKind.UserInput;
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Setting Text fires OnTextChanged, which writes SearchText only when the flag is not
        /// Navigation. The explicit SearchText assignment keeps the two equal even in that case.
        /// </summary>
        private void SelectItem(TypeSelectorItemViewModel item)
        {
            if (item == null)
            {
                return;
            }

            SelectedType = item;
            this.Text = item.ResolvedTypeName;
            SearchText = item.ResolvedTypeName;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // During navigation the base handler still runs, but the item is not applied, so the
            // text the user typed stays.
            if (this.TextUpdatedWith == TextUpdateKind.Navigation)
            {
                base.OnSelectionChanged(e);
                return;
            }

            // The first change that adds an item applies it and marks SelectionApplied. A later
            // change arriving while that mark is set is not applied and only resets the flag to
            // None.
            if (e.AddedItems.Count > 0 && this.TextUpdatedWith != TextUpdateKind.SelectionApplied)
            {
                this.TextUpdatedWith = TextUpdateKind.SelectionApplied;
                SelectItem(e.AddedItems[0] as TypeSelectorItemViewModel);
                return;
            }

            if (this.TextUpdatedWith == TextUpdateKind.SelectionApplied)
            {
                this.TextUpdatedWith = TextUpdateKind.None;
            }
        }

        #region Text update handling 

        private static void OnSelectedTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = d as TypeSelectorCombo;

            if (comboBox == null)
            {
                return;
            }

            // Guards against re-applying the same item, and a null new value leaves the text
            // unchanged.
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            var item = e.NewValue as TypeSelectorItemViewModel;

            if (item == null)
            {
                return;
            }

            comboBox.Text = item.ResolvedTypeName;
            // The flag is cleared only after Text is set, so OnTextChanged still sees the previous
            // kind. For example, after Navigation the search text is not updated.
            comboBox.TextUpdatedWith = TextUpdateKind.None;
        }

        private void OnTemplateApplied(object sender, RoutedEventArgs e)
        {
            this.textBox = (TextBox)this.Template.FindName("ResolvedInternalTextBox", this);
            this.popup = (Popup)this.Template.FindName("PART_Popup", this);

            this.textBox.SelectAll();
            this.textBox.CaretIndex = 0;

            // A mouse press in the list clears the flag, so a click made after arrow-key
            // navigation is applied by OnSelectionChanged.
            this.popup.PreviewMouseLeftButtonDown += OnPopupPreviewMouseLeftButtonDown;
        }

        private void OnPopupPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextUpdatedWith = TextUpdateKind.None;
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = d as TypeSelectorCombo;

            if (comboBox == null)
            {
                return;
            }

            if (e.NewValue == e.OldValue)
            {
                return;
            }

            comboBox.SetSearchText(e.NewValue as string);
        }

        private void SetSearchText(string text)
        {
            // While navigating, text changes come from the highlight moving, so the typed search
            // is kept.
            if (TextUpdatedWith != TextUpdateKind.Navigation)
            {
                SearchText = text;
            }
        }

        internal void UpdateText(string text)
        {
            // If assigning Text changes IsDropDownOpen, the earlier state is put back, so text set
            // from elsewhere leaves the list open or closed as it was.
            var isDropDownOpen = IsDropDownOpen;

            this.Text = text;

            if (IsDropDownOpen != isDropDownOpen)
            {
                IsDropDownOpen = isDropDownOpen;
            }
        }

        #endregion

        #endregion
    }
}
