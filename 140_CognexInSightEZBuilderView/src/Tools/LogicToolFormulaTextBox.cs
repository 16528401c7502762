/*
 * Formula text box that, while AllowTyping is false, keeps its text fixed: typed characters are
 * marked handled, paste messages and Ctrl+V are dropped, Backspace is swallowed, and Delete clears
 * only a selection. Left and Right move or extend the selection a whole word at a time through
 * MathAndLogicWordSelector whatever AllowTyping is, and a single click widens the selection to
 * word boundaries. mSelectionAnchor carries the fixed end of a Shift+arrow selection between key
 * presses. It is cleared on mouse up and whenever an arrow press leaves nothing selected.
 */
namespace Cognex.InSight.EZBuilderView.Tools
{
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Controls.RichTextBoxHelpers;
    using System.Windows.Forms;

    internal class LogicToolFormulaTextBox : SolmetorFormulaTextBox
    {
        /// <summary>
        /// Windows message number for a paste request; WndProc drops it while typing is disallowed,
        /// so pastes that arrive as messages rather than keystrokes are blocked too.
        /// </summary>
        private const int WM_PASTE = 0x0302;

        private WordBreakDelegate mWordBreakDelegate;
        /// <summary>
        /// Built from the lexer's operator list, so word breaks fall on the same operators the
        /// tokenizer recognizes.
        /// </summary>
        private readonly MathAndLogicWordBreakIdentifier mWordBreakIdentifier =
            new MathAndLogicWordBreakIdentifier(MathAndLogicExpressionLexer.Operators);

        /// <summary>
        /// End of the selection held fixed across successive Shift+Left/Right presses; null means
        /// no extension is in progress, and the next Shift+arrow picks one.
        /// </summary>
        private MathAndLogicWordSelector.SelectionAnchor? mSelectionAnchor = null;

        /// <summary>
        /// Gets or sets whether the user is allowed to type, paste, or edit the text in the textbox
        /// </summary>
        public bool AllowTyping { get; set; }
        #region Overrides

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // NOTE: We must keep a reference to the word break proc delegate to ensure
            // it doesn't get garbage collected. It is only referenced by native code after
            // this call, which won't create a .NET reference to it to prevent collection.
            mWordBreakDelegate = RichTextBoxExtensions.SetWordBreakProc(this, mWordBreakIdentifier);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // Any mouse action ends a keyboard selection extension, so the next Shift+arrow starts
            // a fresh anchor.
            mSelectionAnchor = null;
            if (AllowTyping)
            {
                return;
            }

            // Only single clicks are widened; double clicks keep whatever selection the base
            // control made.
            if (1 != mevent.Clicks)
            {
                return;
            }

            ExpandSelectionToWordBoundaries();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Set after the base call, so KeyPress handlers still run, but the character is not
            // inserted while typing is disallowed; it also overwrites any Handled value those
            // handlers set.
            e.Handled = !AllowTyping;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    if (e.Shift)
                    {
                        // A new Shift+Left extension is anchored at SelectionEnd; an anchor left
                        // by an earlier Shift+arrow is kept as is.
                        mSelectionAnchor = mSelectionAnchor ?? MathAndLogicWordSelector.SelectionAnchor.SelectionEnd;
                        UpdateSelectionByWord(mSelectionAnchor.Value, false);

                        // For some reason we received a shift-left key combination,
                        // but we can't move the selection. Reset the anchor so
                        // we don't enter a weird state.
                        if (0 == SelectionLength)
                        {
                            mSelectionAnchor = null;
                        }
                    }
                    else
                    {
                        // If we currently have a selected word, deselect it and don't
                        // move anywhere.
                        if (0 < SelectionLength)
                        {
                            Select(SelectionStart, 0);
                            mSelectionAnchor = null;
                        }
                        else
                        {
                            // With nothing selected, select the word before the caret and anchor
                            // at its end, so a following Shift+Left extends from there.
                            SelectPreviousWord();
                            if (0 < SelectionLength)
                            {
                                mSelectionAnchor = MathAndLogicWordSelector.SelectionAnchor.SelectionEnd;
                            }
                            else
                            {
                                mSelectionAnchor = null;
                            }
                        }
                    }

                    // Marked handled so the native control does not also move the caret by one
                    // character; base.OnKeyDown below still raises KeyDown.
                    e.Handled = true;
                    break;

                case Keys.Down:
                case Keys.Up:
                case Keys.F4:
                    if (AllowTyping)
                    {
                        break;
                    }

                    // The early return skips base.OnKeyDown, so KeyDown handlers never see Up,
                    // Down or F4 while typing is disallowed.
                    e.Handled = true;
                    return;

                case Keys.Right:
                    if (e.Shift)
                    {
                        // A new Shift+Right extension is anchored at SelectionStart, mirroring the
                        // Left case.
                        mSelectionAnchor = mSelectionAnchor ?? MathAndLogicWordSelector.SelectionAnchor.SelectionStart;
                        UpdateSelectionByWord(mSelectionAnchor.Value, true);

                        // For some reason we received a shift-right key combination,
                        // but we can't move the selection. Reset the anchor so
                        // we don't enter a weird state.
                        if (0 == SelectionLength)
                        {
                            mSelectionAnchor = null;
                        }
                    }
                    else
                    {
                        // If we currently have a selected word, deselect it and don't
                        // move anywhere.
                        if (0 < SelectionLength)
                        {
                            // Collapses to the right end of the selection, where the Left case
                            // collapses to its start.
                            Select(this.SelectionStart + SelectionLength, 0);
                            mSelectionAnchor = null;
                        }
                        else
                        {
                            // With nothing selected, select the word after the caret and anchor at
                            // its start.
                            SelectNextWord();
                            if (0 < SelectionLength)
                            {
                                mSelectionAnchor = MathAndLogicWordSelector.SelectionAnchor.SelectionStart;
                            }
                            else
                            {
                                mSelectionAnchor = null;
                            }
                        }
                    }

                    e.Handled = true;
                    break;

                default:
                    break;
            }

            // Reached for every key except the swallowed Up, Down and F4; arrow keys arrive here
            // with Handled already set.
            base.OnKeyDown(e);
        }

        protected override bool CanPaste()
        {
            // Reports no paste while typing is disallowed; WndProc and ProcessCmdKey block the
            // paste itself separately.
            if (!AllowTyping)
                return false;
            return base.CanPaste();
        }

        protected override void WndProc(ref Message m)
        {
            if (!AllowTyping && m.Msg == WM_PASTE)
            {
                return;
            }
            base.WndProc(ref m);
        }

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            // Returning true here marks a command key as consumed before the control acts on it.
            if (AllowTyping)
            {
                return base.ProcessCmdKey(ref m, keyData);
            }

            switch (keyData)
            {
                // Backspace and Ctrl+V fall through to the final return true and are consumed with
                // no effect.
                case Keys.Back:
                    break;

                case Keys.Delete:
                    if (0 < SelectionLength)
                    {
                        // Removing a selection is allowed even without typing; with nothing
                        // selected, Delete does nothing but is still consumed.
                        SelectedText = string.Empty;
                    }
                    return true;

                case Keys.V | Keys.Control:
                    break;

                default:
                    return base.ProcessCmdKey(ref m, keyData);
            }

            return true;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each helper copies the selection into locals, lets MathAndLogicWordSelector adjust them
        /// by ref, and calls Select only when it returns true, so a false result leaves the
        /// selection untouched.
        /// </summary>
        private void SelectNextWord()
        {
            var selectionStart = SelectionStart;
            var selectionLength = SelectionLength;
            if (MathAndLogicWordSelector.SelectNextWord(Text, ref selectionStart, ref selectionLength))
            {
                Select(selectionStart, selectionLength);
            }
        }

        private void SelectPreviousWord()
        {
            var selectionStart = SelectionStart;
            var selectionLength = SelectionLength;
            if (MathAndLogicWordSelector.SelectPreviousWord(Text, ref selectionStart, ref selectionLength))
            {
                Select(selectionStart, selectionLength);
            }
        }

        private void ExpandSelectionToWordBoundaries()
        {
            var selectionStart = SelectionStart;
            var selectionLength = SelectionLength;
            if (MathAndLogicWordSelector.ExpandSelectionToWordBoundaries(Text, ref selectionStart, ref selectionLength))
            {
                Select(selectionStart, selectionLength);
            }
        }

        private void UpdateSelectionByWord(
            MathAndLogicWordSelector.SelectionAnchor anchor,
            bool moveRight)
        {
            var selectionStart = SelectionStart;
            var selectionLength = SelectionLength;
            if (MathAndLogicWordSelector.UpdateSelection(Text, anchor, moveRight, ref selectionStart, ref selectionLength))
            {
                Select(selectionStart, selectionLength);
            }
        }
        #endregion
    }
}
