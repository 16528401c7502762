/*
 * An on-screen keyboard window that edits one text value, held in a text box or, in password mode,
 * in a password box. Button clicks and key events arrive through Host_Input, which closes the
 * dialog with a result, toggles shift, or edits the text. Each edit follows one sequence on shared
 * state: LoadText copies Text into m_sTextBuilder, the buffer is changed at the caret or
 * selection, ApplyText writes it back, and UpdateKeyboard restores the caret from m_iCaretIndex.
 * Password mode ignores caret and selection and only works at the end of the text. Zoom scales the
 * key host through a layout transform.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Versioning;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;

namespace Cognex.Designer.HMI.Internal.Input
{
    public partial class TouchKeyboard : Window
    {
        /// <summary>
        /// Scratch buffer reused by every edit. Its contents only matter between LoadText and
        /// ApplyText.
        /// </summary>
        private readonly StringBuilder m_sTextBuilder;

        /// <summary>
        /// Guards the Loaded subscription so the handler is attached once.
        /// </summary>
        private bool m_bInitialized;

        private bool m_fKeyPressed;

        private bool m_bIsPasswordEntry;

        /// <summary>
        /// Caret position to restore after an edit. It starts at -1 and is only set in text mode.
        /// </summary>
        private int m_iCaretIndex;

        private double m_fZoom;

        /// <summary>
        /// Upper bound on text length enforced by CharacterInput. Zero or less means no limit.
        /// </summary>
        private int m_iMaximumLength;

        private bool m_bMultiLine;

        /// <summary>
        /// Whether the keys currently show their shifted captions. Only ToggleShift flips it.
        /// </summary>
        private bool m_bShifted;

        /// <summary>
        /// The setter only swaps which box is visible. Each box keeps its own content, so switching
        /// modes does not carry the text across.
        /// </summary>
        public bool IsPasswordEntry
        {
            get
            {
                return m_bIsPasswordEntry;
            }
            set
            {
                m_bIsPasswordEntry = value;
                if (m_bIsPasswordEntry)
                {
                    EntryTextBox.Visibility = Visibility.Hidden;
                    EntryPasswordBox.Visibility = Visibility.Visible;
                }
                else
                {
                    EntryTextBox.Visibility = Visibility.Visible;
                    EntryPasswordBox.Visibility = Visibility.Hidden;
                }
            }
        }

        public int MaximumLength
        {
            get
            {
                return m_iMaximumLength;
            }
            set
            {
                m_iMaximumLength = value;
            }
        }

        public bool MultiLine
        {
            get
            {
                return m_bMultiLine;
            }
            set
            {
                m_bMultiLine = value;
            }
        }

        /// <summary>
        /// Reads and writes whichever box is active for the current mode.
        /// </summary>
        public string Text
        {
            get
            {
                if (!IsPasswordEntry)
                {
                    return EntryTextBox.Text;
                }
                return EntryPasswordBox.Password;
            }
            set
            {
                if (IsPasswordEntry)
                {
                    EntryPasswordBox.Password = value;
                }
                else
                {
                    EntryTextBox.Text = value;
                }
            }
        }

        /// <summary>
        /// The setter applies the new scale at once through UpdateZoom.
        /// </summary>
        public double Zoom
        {
            get
            {
                return m_fZoom;
            }
            set
            {
                m_fZoom = value;
                UpdateZoom();
            }
        }

        /// <summary>
        /// InitializeComponent must run before IsPasswordEntry is set, because that setter touches
        /// EntryTextBox and EntryPasswordBox.
        /// </summary>
        public TouchKeyboard()
        {
            m_sTextBuilder = new StringBuilder();
            m_iCaretIndex = -1;
            m_fZoom = 1.0;
            InitializeComponent();
            IsPasswordEntry = false;
            RegisterLoadedHandler();
        }

        private void RegisterLoadedHandler()
        {
            if (!m_bInitialized)
            {
                m_bInitialized = true;
                Loaded += TouchKeyboard_Loaded;
            }
        }

        /// <summary>
        /// Focuses the text box and puts the caret at the end, so the first key appends to any
        /// preset text.
        /// </summary>
        private void TouchKeyboard_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(EntryTextBox);
            EntryTextBox.CaretIndex = EntryTextBox.Text.Length;
        }

        private void FocusEntry()
        {
            Keyboard.Focus(EntryTextBox);
        }

        /// <summary>
        /// Deletes the selection, or the character before the caret, and then moves the caret back.
        /// For example, "abc" with the caret at 2 and no selection becomes "ac" with the caret at
        /// 1. It does nothing on empty text, or when the caret is at 0 with no selection.
        /// </summary>
        internal void Backspace()
        {
            if (this.Text.Length <= 0)
            {
                return;
            }
            if (!IsPasswordEntry && EntryTextBox.CaretIndex == 0 && EntryTextBox.SelectionLength <= 0)
            {
                return;
            }
            LoadText();
            if (!IsPasswordEntry)
            {
                int caretIndex = EntryTextBox.CaretIndex;
                if (EntryTextBox.SelectionLength > 0)
                {
                    m_sTextBuilder.Remove(EntryTextBox.SelectionStart, EntryTextBox.SelectionLength);
                    // With a selection, the caret is restored to where it stood before the
                    // removal.
                    m_iCaretIndex = caretIndex;
                }
                else if (EntryTextBox.CaretIndex > 0)
                {
                    m_sTextBuilder.Remove(EntryTextBox.CaretIndex - 1, 1);
                    m_iCaretIndex = caretIndex - 1;
                }
            }
            else
            {
                // Password mode always drops the last character, whatever the caret position.
                m_sTextBuilder.Remove(Text.Length - 1, 1);
            }
            ApplyText();
            UpdateKeyboard();
        }

        /// <summary>
        /// Replaces any selection with the given text at the caret, or appends it in password mode.
        /// Empty input is ignored.
        /// </summary>
        internal void CharacterInput(string character)
        {
            if (character.Length <= 0)
            {
                return;
            }
            LoadText();
            if (!IsPasswordEntry)
            {
                int caretIndex = EntryTextBox.CaretIndex;
                if (EntryTextBox.SelectionLength > 0)
                {
                    m_sTextBuilder.Remove(EntryTextBox.SelectionStart, EntryTextBox.SelectionLength);
                }
                m_sTextBuilder.Insert(caretIndex, character);
                m_iCaretIndex = caretIndex + 1;
            }
            else
            {
                m_sTextBuilder.Append(character);
            }
            // Input that would exceed the limit returns before ApplyText, so the visible text
            // stays unchanged. LoadText discards the oversized buffer on the next edit. For
            // example, with a limit of 4, "abcd" plus "e" gives length 5 and is dropped.
            if (m_iMaximumLength > 0 && m_sTextBuilder.Length > m_iMaximumLength)
            {
                return;
            }
            ApplyText();
            UpdateKeyboard();
        }

        /// <summary>
        /// Mouse events that carry a stylus device are ignored. Key events never reach the button
        /// logic: only Return acts, setting DialogResult to true. Any other button not handled
        /// specially types its Content as text. As with any WPF window, setting DialogResult closes
        /// a window opened with ShowDialog.
        /// </summary>
        private void Host_Input(object sender, RoutedEventArgs e)
        {
            MouseButtonEventArgs mouseArgs = e as MouseButtonEventArgs;
            if (mouseArgs != null)
            {
                if (mouseArgs.StylusDevice != null)
                {
                    return;
                }
            }
            else
            {
                KeyEventArgs keyEventArgs = e as KeyEventArgs;
                if (keyEventArgs != null)
                {
                    if (keyEventArgs.Key == Key.Return)
                    {
                        DialogResult = true;
                    }
                    return;
                }
            }
            Button button = e.Source as Button;
            if (button == null)
            {
                return;
            }
            if (button == BtnBksp)
            {
                MarkKeyPressed();
                Backspace();
                // Returning focus to the text box after each click keeps its caret and selection
                // usable for the next key.
                FocusEntry();
                return;
            }
            if (button == BtnEsc)
            {
                DialogResult = false;
                FocusEntry();
                return;
            }
            if (button == BtnShift)
            {
                ToggleShift();
                FocusEntry();
                return;
            }
            if (button == BtnSpace)
            {
                MarkKeyPressed();
                CharacterInput(" ");
                FocusEntry();
                return;
            }
            if (button == BtnEnter)
            {
                DialogResult = true;
                FocusEntry();
                return;
            }
            MarkKeyPressed();
            CharacterInput(Convert.ToString(button.Content));
            FocusEntry();
        }

        private void MarkKeyPressed()
        {
            if (!m_fKeyPressed)
            {
                m_fKeyPressed = true;
            }
        }

        /// <summary>
        /// Refills the buffer from the current Text, so each edit starts from what the box actually
        /// holds.
        /// </summary>
        private void LoadText()
        {
            m_sTextBuilder.Clear();
            m_sTextBuilder.Append(Text);
        }

        private void ApplyText()
        {
            Text = m_sTextBuilder.ToString();
        }

        /// <summary>
        /// The password box has no caret index here, so only text mode restores one.
        /// </summary>
        private void UpdateKeyboard()
        {
            if (!IsPasswordEntry)
            {
                EntryTextBox.CaretIndex = m_iCaretIndex;
            }
        }

        /// <summary>
        /// Reuses an existing ScaleTransform instead of replacing it. A zoom of exactly 1.0 removes
        /// the transform. For example, Zoom = 1.5 scales both axes by 1.5.
        /// </summary>
        private void UpdateZoom()
        {
            if (m_fZoom != 1.0)
            {
                if (!(Host.LayoutTransform is ScaleTransform))
                {
                    Host.LayoutTransform = new ScaleTransform(m_fZoom, m_fZoom);
                }
                else
                {
                    ((ScaleTransform)Host.LayoutTransform).ScaleX = m_fZoom;
                    ((ScaleTransform)Host.LayoutTransform).ScaleY = m_fZoom;
                }
            }
            else
            {
                Host.LayoutTransform = null;
            }
        }

        /// <summary>
        /// Only direct Button children of Host are changed. A button with a Tag swaps Tag and
        /// Content, so the Tag holds the alternate caption and a second toggle swaps it back.
        /// Buttons without a Tag are upper-cased or lower-cased depending on m_bShifted.
        /// </summary>
        private void ToggleShift()
        {
            foreach (object item in Host.Children)
            {
                Button child = item as Button;
                if (child == null)
                {
                    continue;
                }
                if (child.Tag != null)
                {
                    object tag = child.Tag;
                    child.Tag = child.Content;
                    child.Content = tag;
                }
                else if (!m_bShifted)
                {
                    child.Content = Convert.ToString(child.Content).ToUpper();
                }
                else
                {
                    child.Content = Convert.ToString(child.Content).ToLower();
                }
            }
            m_bShifted = !m_bShifted;
        }
    }
}
