using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI;
using CharacterCasing = System.Windows.Forms.CharacterCasing;

namespace Cognex.Controls
{
    /// <summary>
    /// Themed wrapper around a borderless System.Windows.Forms.TextBox. The inner box handles input
    /// and draws its own text, while this control paints the surrounding area through the theme.
    /// Properties and methods forward to the inner box, and only the events subscribed in the
    /// constructor are relayed.
    /// </summary>
    public class TextBox : Control
    {
        private readonly BaseTheme mTheme;

        private ControlStateManager mStateManager;

        private System.Windows.Forms.TextBox mTextBox;

        public TextBox()
        {
            // The theme is read first because the font and colors set below come from it.
            mTheme = Cognex.InSight.Controls.UI.Theme.ThemeManager.CurrentTheme;
            mTextBox = new System.Windows.Forms.TextBox();
            // No native border, because this control draws the surroundings through the theme in
            // OnPaint.
            mTextBox.BorderStyle = BorderStyle.None;
            // Anchored on all four sides, so the inner box stretches and moves with this control
            // and keeps the same margins.
            mTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            // Subtracting 6 here and placing the box at 3,3 leaves a 3-pixel margin on every side
            // for the themed drawing.
            mTextBox.Width = Width - 6;
            mTextBox.Height = Height - 6;
            mTextBox.Location = new Point(3, 3);
            mStateManager = new ControlStateManager(this);
            mStateManager.Also(mTextBox);

            mTextBox.Font = mTheme.DefaultFont;
            mTextBox.ForeColor = mTheme.GetColorFor(ThemeColorId.DefaultForeColor);

            // Only these inner events are relayed. Mouse events and TextChanged of the inner box
            // are not re-raised by this control.
            mTextBox.AcceptsTabChanged += mTextBox_AcceptsTabChanged;
            mTextBox.FontChanged += mTextBox_FontChanged;
            mTextBox.HideSelectionChanged += mTextBox_HideSelectionChanged;
            mTextBox.KeyDown += mTextBox_KeyDown;
            mTextBox.KeyPress += mTextBox_KeyPress;
            mTextBox.KeyUp += mTextBox_KeyUp;
            mTextBox.MultilineChanged += mTextBox_MultilineChanged;
            mTextBox.ReadOnlyChanged += mTextBox_ReadOnlyChanged;

            // Batches the child add. Passing false skips an immediate layout pass; the size change
            // below triggers layout.
            SuspendLayout();

            Controls.Add(mTextBox);

            ResumeLayout(false);

            // Double buffering keeps the clear-then-draw in OnPaint from flickering.
            DoubleBuffered = true;
            // On every resize the whole control is repainted, not only the newly exposed strip, so
            // the themed drawing matches the new size.
            ResizeRedraw = true;
            // Set after the child is added, so the inner box's anchors follow this size change.
            Size = new Size(100, 20);

            // This goes through the BackColor override, which also colors the inner box, so
            // mTextBox must already exist at this point.
            BackColor = mTheme.GetColorFor(ThemeColorId.TextBoxBackColor);
        }

        #region public properties

        /// <summary>
        /// Gets or sets the lines of text in a text box control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        [Localizable(true)]
        [System.ComponentModel.Editor("System.Windows.Forms.Design.StringArrayEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public string[] Lines
        {
            // The getter builds a new array each time. Editing its elements does not change the
            // text; assign a whole array instead.
            get { return mTextBox.Lines; }
            set { mTextBox.Lines = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether pressing the TAB key in a multiline TextBox control
        /// types a TAB character in the control instead of moving the focus to the next control in the tab order
        /// </summary>
        /// <remarks>
        /// false if the TAB key moves the focus; otherwise, true. The default is false.
        /// </remarks>
        [DefaultValue(false)]
        public bool AcceptsTab
        {
            get { return mTextBox.AcceptsTab; }
            set { mTextBox.AcceptsTab = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether text in the text box control wraps from one line to the next when
        /// it exceeds the width of the control.
        /// </summary>
        /// <remarks>
        /// true to automatically wrap text from one line to the next when it exceeds the width of the control; otherwise false.
        /// The default is true.
        /// </remarks>
        [Localizable(true)]
        [DefaultValue(true)]
        public bool WordWrap
        {
            get { return mTextBox.WordWrap; }
            set { mTextBox.WordWrap = value; }
        }

        /// <summary>
        /// Gets the length of text in the control.
        /// </summary>
        [Browsable(false)]
        public int TextLength
        {
            get { return mTextBox.TextLength; }
        }

        /// <summary>
        /// Gets or sets whether clipboard and shortcut keys are enabled.
        /// </summary>
        [DefaultValue(true)]
        public bool ShortcutsEnabled
        {
            get { return mTextBox.ShortcutsEnabled; }
            set { mTextBox.ShortcutsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the starting point of text selected in the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionStart
        {
            // Hidden from designer serialization, so selection state never ends up in generated
            // form code.
            get { return mTextBox.SelectionStart; }
            set { mTextBox.SelectionStart = value; }
        }

        /// <summary>
        /// Gets or sets the number of characters selected in the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength
        {
            get { return mTextBox.SelectionLength; }
            set { mTextBox.SelectionLength = value; }
        }

        /// <summary>
        /// Gets or sets a string containing the currently selected text in this text box.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedText
        {
            get { return mTextBox.SelectedText; }
            set { mTextBox.SelectedText = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the selected text in the text box control remains highlighted when the
        /// control loses focus.
        /// </summary>
        [DefaultValue(true)]
        public bool HideSelection
        {
            get { return mTextBox.HideSelection; }
            set { mTextBox.HideSelection = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether text in the text box is read-only.
        /// </summary>
        /// <value>
        /// true if the contents of the text box cannot be changed; otherwise, false
        /// </value>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            // A change raises ReadOnlyChanged on this control through the relayed inner event.
            get { return mTextBox.ReadOnly; }
            set { mTextBox.ReadOnly = value; }
        }

        /// <summary>
        /// Gets or sets the current text in the TextBox.
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            // The text lives only in the inner box. Base Control.Text is never set, so this
            // control's TextChanged is not raised when the text changes.
            get { return mTextBox.Text; }
            set { mTextBox.Text = value; }
        }

        /// <summary>
        /// Reverts change for CX-6637 where UI should only display Segoe UI at size 8.25
        /// </summary>
        [DefaultValue(typeof(Font), "Segoe UI, 8.25pt")]
        public override Font Font { get { return mTextBox.Font; } set { mTextBox.Font = value; } }

        public override Color BackColor
        {
            get { return base.BackColor; }
            // Both are set so the margin around the inner box has the same background as the box
            // itself.
            set { base.BackColor = value; mTextBox.BackColor = value; }
        }

        [DefaultValue(typeof(Color), "0x000000")]
        public override Color ForeColor
        {
            // Reads and writes only the inner box. The base ForeColor is left unchanged.
            get { return mTextBox.ForeColor; }
            set { mTextBox.ForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the character used to mask characters of a password in a single-line TextBox control.
        /// </summary>
        /// <remarks>
        /// Set PasswordChar to '\0' to specify that no character should be used to mask the text in the TextBox control.
        /// If UseSystemPasswordChar is set to true, the text box control will display the system password character instead
        /// of the character specified by PasswordChar.
        /// </remarks>
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue('\0')]
        [Localizable(true)]
        public char PasswordChar
        {
            get { return mTextBox.PasswordChar; }
            set { mTextBox.PasswordChar = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the system password character
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool UseSystemPasswordChar
        {
            get { return mTextBox.UseSystemPasswordChar; }
            set { mTextBox.UseSystemPasswordChar = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether pressing ENTER in a multiline text box control creates a new
        /// line of text in the control or activates the default button for the form.
        /// </summary>
        /// <remarks>
        /// true if the ENTER key creates a new line of text in a multiline edit
        ///	control; false if the ENTER key activates the default button for the form. The default is false.
        /// If the AcceptsReturn property is set to false, the ENTER key activates the default button for the form, and it
        /// does not create a new line of text in a multiline edit control.
        /// </remarks>
        [DefaultValue(false)]
        public bool AcceptsReturn
        {
            get { return mTextBox.AcceptsReturn; }
            set { mTextBox.AcceptsReturn = value; }
        }

        public event EventHandler TextAlignChanged;

        /// <summary>
        /// Gets or sets a value indicating whether text should be displayed
        /// </summary>
        /// <value>
        /// One of the CharacterCasing values. This value specifies whether to
        /// change the case of the control text as it is typed into the control. The default value is Normal.
        /// </value>
		[DefaultValue(typeof(CharacterCasing), "Normal")]
        public CharacterCasing CharacterCasing
        {
            get { return mTextBox.CharacterCasing; }
            set { mTextBox.CharacterCasing = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is a multiline text box control.
        /// </summary>
        /// <remarks>
        /// true if this is a multiline text box control; otherwise, false. The default is false.
        /// </remarks>
        public bool Multiline
        {
            get { return mTextBox.Multiline; }
            set { mTextBox.Multiline = value; }
        }

        /// <summary>
        /// Gets or sets how text is aligned in the text box control.
        /// </summary>
        [Localizable(true)]
        [DefaultValue(typeof(HorizontalAlignment), "Left")]
        public HorizontalAlignment TextAlign
        {
            get { return mTextBox.TextAlign; }
            set { mTextBox.TextAlign = value; }
        }


        #endregion // public properties

        /// <summary>
        /// These events are raised only from the matching inner box events, with this control as
        /// sender.
        /// </summary>
        public event EventHandler AcceptsTabChanged;

        public event EventHandler ReadOnlyChanged;

        public event EventHandler MultilineChanged;

        public event EventHandler HideSelectChanged;

        /// <summary>
        /// Appends text to the current text of a text box control.
        /// </summary>
        /// <param name="text"> The text to append to the current contents of the text box. </param>
        public void AppendText(string text)
        {
            mTextBox.AppendText(text);
        }

        /// <summary>
        /// Clears all text from the text box control.
        /// </summary>
        public void Clear()
        {
            mTextBox.Clear();
        }

        /// <summary>
        /// Clears information about the most recent undo from the undo buffer.
        /// This guarantees that a call to the Undo operation will fail.
        /// </summary>
        public void ClearUndo()
        {
            mTextBox.ClearUndo();
        }

        /// <summary>
        /// Copies the current selection in the text box to the Clipboard.
        /// </summary>
        public void Copy()
        {
            mTextBox.Copy();
        }

        /// <summary>
        /// Moves the current selection in the text box to the Clipboard.
        /// </summary>
        public void Cut()
        {
            mTextBox.Cut();
        }

        /// <summary>
        /// Text can only be deselected by calling one of the TextBox methods that cause selection to change, or
        /// by a user action. SelectionStart and SelectionLength don't change as a result of TextBox method calls.
        /// </summary>
        public void DeselectAll()
        {
            mTextBox.DeselectAll();
        }

        /// <summary>
        /// Retrieves the character that is closest to the specified location within the control.
        /// </summary>
        /// <param name="pt">The location to search, in client coordinates.</param>
        /// <returns>The character that is closest to the specified location.</returns>
        public char GetCharFromPosition(Point pt)
        {
            return mTextBox.GetCharFromPosition(pt);
        }

        /// <summary>
        /// Retrieves the index of the character nearest to the specified location.
        /// </summary>
        /// <param name="pt">The location to search, in client coordinates.</param>
        /// <returns>The index of the character that is closest to the specified location.</returns>
        public int GetCharIndexFromPosition(Point pt)
        {
            return mTextBox.GetCharIndexFromPosition(pt);
        }

        /// <summary>
        /// Retrieves the index of the first character of a given line.
        /// </summary>
        /// <param name="lineNumber">The zero-based line number</param>
        /// <returns>The zero-based character index in the line of text.</returns>
        public int GetFirstCharIndexFromLine(int lineNumber)
        {
            return mTextBox.GetFirstCharIndexFromLine(lineNumber);
        }

        /// <summary>
        /// Retrieves the index of the first character of the current line.
        /// </summary>
        /// <returns>The zero-based character index in the current line of text.</returns>
        public int GetFirstCharIndexOfCurrentLine()
        {
            return mTextBox.GetFirstCharIndexOfCurrentLine();
        }

        /// <summary>
        /// Retrieves the line number from the specified character position within the text of the text box.
        /// </summary>
        /// <param name="index">The zero-based character index of a character.</param>
        /// <returns>The zero-based line number that contains the character specified in the index parameter.</returns>
        public int GetLineFromCharIndex(int index)
        {
            return mTextBox.GetLineFromCharIndex(index);
        }

        /// <summary>
        /// Retrieves the location within the control at the specified character index.
        /// </summary>
        /// <param name="index">The index of the character for which to retrieve the location.</param>
        /// <returns>A Point containing the client coordinates of the specified character index.</returns>
        public Point GetPositionFromCharIndex(int index)
        {
            return mTextBox.GetPositionFromCharIndex(index);
        }

        /// <summary>
        /// Pastes the specified text into the text box, replacing the current selection.
        /// </summary>
        /// <param name="text">The text to be pasted</param>
        public void Paste(string text)
        {
            mTextBox.Paste(text);
        }

        /// <summary>
        /// Replaces the current text in the text box with the contents of the Clipboard.
        /// </summary>
        public void Paste()
        {
            mTextBox.Paste();
        }

        /// <summary>
        /// Scrolls the content of the text box so that the current caret position is visible.
        /// </summary>
        public void ScrollToCaret()
        {
            mTextBox.ScrollToCaret();
        }

        /// <summary>
        /// Selects a range of text in the text box.
        /// </summary>
        /// <param name="start">The position of the first character in the current text selection within the text box.</param>
        /// <param name="length">The number of characters to select.</param>
        public void Select(int start, int length)
        {
            mTextBox.Select(start, length);
        }

        /// <summary>
        /// Selects all text in the text box.
        /// </summary>
        public void SelectAll()
        {
            mTextBox.SelectAll();
        }

        /// <summary>
        /// Undoes the last edit operation in the text box.
        /// </summary>
        public void Undo()
        {
            mTextBox.Undo();
        }

        /// <summary>
        /// When overridden in a derived class, raises the AcceptsTabChanged event.
        /// </summary>
        protected virtual void OnAcceptsTabChanged(EventArgs e)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a call through null.
            var handler = AcceptsTabChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// When overridden in a derived class, raises the ReadOnlyChanged event.
        /// </summary>
        protected virtual void OnReadOnlyChanged(EventArgs e)
        {
            var handler = ReadOnlyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnMultilineChanged(EventArgs e)
        {
            var handler = MultilineChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnHideSelectChanged(EventArgs e)
        {
            var handler = HideSelectChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The font lives only in the inner box, so its FontChanged is relayed as this control's
        /// FontChanged.
        /// </summary>
        private void mTextBox_FontChanged(object sender, EventArgs e)
        {
            OnFontChanged(e);
        }

        /// <summary>
        /// Each relay re-raises the inner event through this control's On method, so the sender
        /// becomes this control and overrides in derived classes see it.
        /// </summary>
        private void mTextBox_AcceptsTabChanged(object sender, EventArgs e)
        {
            OnAcceptsTabChanged(e);
        }

        private void mTextBox_ReadOnlyChanged(object sender, EventArgs e)
        {
            OnReadOnlyChanged(e);
        }

        private void mTextBox_MultilineChanged(object sender, EventArgs e)
        {
            OnMultilineChanged(e);
        }

        private void mTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        /// <summary>
        /// The same args object is passed on. Handled set by a KeyPress handler of this control
        /// stops the inner box from taking the character.
        /// </summary>
        private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        /// <summary>
        /// The same args object is passed on, so Handled or SuppressKeyPress set by a handler here
        /// also governs the inner box.
        /// </summary>
        private void mTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void mTextBox_HideSelectionChanged(object sender, EventArgs e)
        {
            OnHideSelectChanged(e);
        }

        /// <summary>
        /// The inner box paints itself as a child window. This method clears the background and
        /// lets the theme draw the rest of the control around it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            mTheme.DrawTextBox(e.Graphics, this, mStateManager.GetState());
        }
    }
}
