/*
 * An editable WPF ComboBox where the user types a type name and picks a TypeSelectorItemViewModel.
 * A private Mode field is set by key, mouse and selection handlers. It decides whether a selection
 * change copies the item into SelectedType, Text and SearchText, or leaves the typed text alone.
 * Every Text change is routed through a metadata override into SearchText. The popup and text box
 * template parts are looked up once the control is loaded.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	public partial class TypeSelectorCombo : ComboBox
	{
		/// <summary>
		/// FreeText is set by typing, SelectionRequested by arrow and page keys, Selecting while
		/// SelectText runs from a selection change, Selected after Return, and None after an
		/// external pick or a mouse click.
		/// </summary>
		private enum Mode
		{
			None,
			FreeText,
			SelectionRequested,
			Selecting,
			Selected
		}

		public static readonly DependencyProperty SearchTextProperty;

		public static readonly DependencyProperty SelectedTypeProperty;

		private Mode _mode;

		private Popup _popup;

		private TextBox _textBox;

		public string SearchText
		{
			get
			{
				return (string)GetValue(SearchTextProperty);
			}
			set
			{
				SetValue(SearchTextProperty, value);
			}
		}

		public TypeSelectorItemViewModel SelectedType
		{
			get
			{
				return (TypeSelectorItemViewModel)GetValue(SelectedTypeProperty);
			}
			set
			{
				SetValue(SelectedTypeProperty, value);
			}
		}

		private static void SelectedTypeProperty_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			TypeSelectorCombo typeSelectorCombo = obj as TypeSelectorCombo;
			if (typeSelectorCombo == null)
			{
				return;
			}
			if (e.OldValue == e.NewValue)
			{
				return;
			}
			TypeSelectorItemViewModel typeSelectorItemViewModel = e.NewValue as TypeSelectorItemViewModel;
			if (typeSelectorItemViewModel != null)
			{
				// An item assigned from outside replaces the shown text and clears any pending key
				// mode.
				typeSelectorCombo.Text = typeSelectorItemViewModel.ResolvedTypeName;
				typeSelectorCombo._mode = Mode.None;
			}
		}

		private static void SearchTextProperty_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			TypeSelectorCombo typeSelectorCombo = obj as TypeSelectorCombo;
			if (!(typeSelectorCombo == null) && e.NewValue != e.OldValue)
			{
				typeSelectorCombo.Searchtext_Changed(e.NewValue as string);
			}
		}

		static TypeSelectorCombo()
		{
			// This makes Text two-way by default and sends each change to Searchtext_Changed.
			// SearchTextProperty is registered in this same static constructor, before any
			// instance can raise the callback.
			ComboBox.TextProperty.OverrideMetadata(typeof(TypeSelectorCombo), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SearchTextProperty_Changed));
			SelectedTypeProperty = DependencyProperty.Register("SelectedType", typeof(TypeSelectorItemViewModel), typeof(TypeSelectorCombo), new PropertyMetadata(null, SelectedTypeProperty_Changed));
			SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(TypeSelectorCombo), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		}

		public TypeSelectorCombo()
		{
			InitializeComponent();
			base.Loaded += OnControlLoaded;
		}

		internal void UpdateText(string text)
		{
			bool isDropDownOpen = IsDropDownOpen;
			Text = text;
			// Restores the drop-down's open state if the Text assignment changed it.
			if (IsDropDownOpen != isDropDownOpen)
			{
				IsDropDownOpen = isDropDownOpen;
			}
		}

		private void Searchtext_Changed(string text)
		{
			// While arrow or page navigation is in progress, highlighted item text is not copied
			// into SearchText, so the filter stays on what the user typed.
			if (_mode != Mode.SelectionRequested)
			{
				SearchText = text;
			}
		}

		private void OnControlLoaded(object sender, RoutedEventArgs e)
		{
			// The template must contain both named parts, because the next lines use them without
			// a null check.
			_textBox = (TextBox)base.Template.FindName("Editable_PART", this);
			_popup = (Popup)base.Template.FindName("Popup_PART", this);
			_textBox.SelectAll();
			_textBox.CaretIndex = 0;
			_popup.PreviewMouseLeftButtonDown += Popup_PART_PreviewMouseLeftButtonDown;
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			// Prior and Next are Page Up and Page Down.
			if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Prior || e.Key == Key.Next)
			{
				_mode = Mode.SelectionRequested;
				if (!IsDropDownOpen)
				{
					base.IsDropDownOpen = true;
					// Moves focus into the popup so further arrow keys move through its list.
					_popup.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
				}
			}
			else if (e.Key == Key.Return)
			{
				// Return commits the current SelectedItem; SelectText ignores a null item.
				SelectText(base.SelectedItem as TypeSelectorItemViewModel);
				_mode = Mode.Selected;
			}
			else
			{
				// The D0 to Z range covers digits and letters, so typing opens the list. Any other
				// key, such as Backspace, still sets FreeText.
				if ((e.Key >= Key.D0 && e.Key <= Key.Z) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
				{
					if (!IsDropDownOpen)
					{
						base.IsDropDownOpen = true;
					}
				}
				_mode = Mode.FreeText;
			}
			// The mode is set before base handling, so selection changes caused by this key see
			// it.
			base.OnPreviewKeyDown(e);
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			// The base selection handling runs only in this branch.
			if (_mode == Mode.SelectionRequested)
			{
				base.OnSelectionChanged(e);
			}
			else if (e.AddedItems.Count > 0 && _mode != Mode.Selecting)
			{
				// Selecting is set first, so a nested selection change caused by SelectText falls
				// into the last branch and resets the mode to None.
				_mode = Mode.Selecting;
				SelectText(e.AddedItems[0] as TypeSelectorItemViewModel);
			}
			else if (_mode == Mode.Selecting)
			{
				_mode = Mode.None;
			}
		}

		private void SelectText(TypeSelectorItemViewModel description)
		{
			if (description == null)
			{
				return;
			}
			// Setting SelectedType fires its change callback, which already sets Text and resets
			// the mode to None. The next two lines then set Text and SearchText to the same name.
			SelectedType = description;
			Text = description.ResolvedTypeName;
			SearchText = description.ResolvedTypeName;
		}

		private void Popup_PART_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A mouse pick clears the key mode, so the selection it causes is copied into the text
			// by OnSelectionChanged.
			_mode = Mode.None;
		}
	}
}
