/*
 * Code-behind for an editable type-selector combo box that keeps three values in step: the typed
 * Text, the bindable SearchText and the committed SelectedType. The lastUserAction field records
 * how the latest change came about. The key, selection, text and mouse handlers read and reset it
 * to decide whether a selection change commits a type or only moves the highlight. Arrow and page
 * keys browse without committing, while Enter, a click in the popup or another selection change
 * commits and writes the type's name into both Text and SearchText.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    /// <summary>
    ///     Interaction logic for TypeSelectorCombo.xaml
    /// </summary>
    public partial class TypeSelectorCombo
    {
        /// <summary>
        /// Binds two-way by default and starts as null; it is written from Text changes and on
        /// every commit.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof ( string ), typeof ( TypeSelectorCombo ),
                                        new FrameworkPropertyMetadata ( null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ));

        public static readonly DependencyProperty SelectedTypeProperty =
            DependencyProperty.Register("SelectedType", typeof ( TypeSelectorItemViewModel ), typeof ( TypeSelectorCombo ),
                                        new PropertyMetadata ( null, OnSelectedTypeChanged ));

        /// <summary>
        /// While this holds UpdatedByKbdUpDownPgUpPgDn, selection changes go only to the base class
        /// and Text edits are not copied into SearchText.
        /// </summary>
        private UserAction lastUserAction;
        private Popup PopUpMenu;
        private TextBox textBox;

        static TypeSelectorCombo()
        {
            // Routes every Text change to OnTextChanged and makes Text bind two-way by default,
            // with an empty default.
            TextProperty.OverrideMetadata(
                                          typeof ( TypeSelectorCombo ),
                                          new FrameworkPropertyMetadata(
                                                                        string.Empty,
                                                                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                        OnTextChanged));
        }

        public TypeSelectorCombo()
        {
            InitializeComponent();
            Loaded += TypeSelectorCombo_OnLoaded;
        }

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        public TypeSelectorItemViewModel SelectedType
        {
            get => (TypeSelectorItemViewModel)GetValue(SelectedTypeProperty);
            set => SetValue(SelectedTypeProperty, value);
        }

        internal void UpdateText(string text)
        {
            // If assigning Text changed IsDropDownOpen, the earlier state is put back, so a
            // programmatic text update leaves the list as it was.
            var wasDropDownOpen = IsDropDownOpen;

            Text = text;

            if (IsDropDownOpen != wasDropDownOpen)
            {
                IsDropDownOpen = wasDropDownOpen;
            }
        }

        /// <summary>
        ///     Opens the drop-down and moves focus into it on pressing up, down, page up or page down.
        ///     Takes over the selected item on pressing enter.
        ///     Opens the drop-down on pressing a letter or digit key.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if ((e.Key == Key.Up) || (e.Key == Key.Down) || (e.Key == Key.Prior) || (e.Key == Key.Next))
            {
                lastUserAction = UserAction.UpdatedByKbdUpDownPgUpPgDn;
                if (!IsDropDownOpen)
                {
                    IsDropDownOpen = true;
                    // Focus moves into the popup only when this key press opens it; PopUpMenu is
                    // assigned in TypeSelectorCombo_OnLoaded.
                    PopUpMenu.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }
            }
            else if ((e.Key == Key.Return) || (e.Key == Key.Enter))
            {
                // A null SelectedItem, or one that is not a TypeSelectorItemViewModel, commits
                // nothing.
                IsSelectedBySelectionChange(SelectedItem as TypeSelectorItemViewModel);
                lastUserAction = UserAction.SelectedInteractively;
            }
            else
            {
                // Key.D0 to Key.Z covers the digit row and the letters, which are contiguous in
                // the Key enumeration.
                if ((e.Key >= Key.D0 && e.Key <= Key.Z) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
                {
                    if (!IsDropDownOpen)
                    {
                        IsDropDownOpen = true;
                    }
                }

                lastUserAction = UserAction.UpdatedByKbd;
            }

            base.OnPreviewKeyDown(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // In the commit branch, the first added item becomes SelectedType and the flag becomes
            // UpdatedByTextLock. The next selection change, such as one raised while Text is
            // rewritten, then only clears the flag instead of committing again. Only the
            // navigation branch calls base.OnSelectionChanged.
            if (lastUserAction == UserAction.UpdatedByKbdUpDownPgUpPgDn)
            {
                base.OnSelectionChanged(e);
            }
            else if (e.AddedItems.Count > 0 && lastUserAction != UserAction.UpdatedByTextLock)
            {
                lastUserAction = UserAction.UpdatedByTextLock;
                var selectedValue = e.AddedItems[ 0 ] as TypeSelectorItemViewModel;
                IsSelectedBySelectionChange(selectedValue);
            }
            else if (lastUserAction == UserAction.UpdatedByTextLock)
            {
                lastUserAction = UserAction.NotDefined;
            }
        }

        private void IsSelectedBySelectionChange(TypeSelectorItemViewModel selectedValue)
        {
            if (selectedValue != null)
            {
                SelectedType = selectedValue;
                Text = selectedValue.ResolvedTypeName;
                SearchText = selectedValue.ResolvedTypeName;
            }
        }

        private static void OnSelectedTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TypeSelectorCombo combo))
            {
                return;
            }

            if (e.NewValue == e.OldValue)
            {
                return;
            }

            var newType = e.NewValue as TypeSelectorItemViewModel;
            if (newType == null)
            {
                return;
            }

            // Text is set before lastUserAction is reset, so TypeSelectorCombo_SearchTextChanged
            // still sees the earlier action. A null new value leaves Text unchanged.
            combo.Text = newType.ResolvedTypeName;
            combo.lastUserAction = UserAction.NotDefined;
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TypeSelectorCombo combo))
            {
                return;
            }

            if (e.NewValue == e.OldValue)
            {
                return;
            }

            combo.TypeSelectorCombo_SearchTextChanged(e.NewValue as string);
        }

        private void TypeSelectorCombo_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            lastUserAction = UserAction.NotDefined;
        }

        private void TypeSelectorCombo_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The template must contain parts named PART_Popup and PART_EditableTextBox; if either
            // is missing its field stays null and the calls below throw.
            PopUpMenu = (Popup)Template.FindName("PART_Popup", this);
            textBox = (TextBox)Template.FindName("PART_EditableTextBox", this);
            textBox.SelectAll();
            textBox.CaretIndex = 0;
            // A mouse press in the popup resets the action, so a clicked item commits through
            // OnSelectionChanged.
            PopUpMenu.PreviewMouseLeftButtonDown += TypeSelectorCombo_OnMouseDown;
        }

        private void TypeSelectorCombo_SearchTextChanged(string text)
        {
            // Text that changes during arrow or page-key browsing is not copied, so SearchText
            // keeps what was last typed or committed.
            if (lastUserAction != UserAction.UpdatedByKbdUpDownPgUpPgDn)
            {
                SearchText = text;
            }
        }
    }
}
