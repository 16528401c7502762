namespace Cognex.InSight.Controls.Display
{
    #region Using Directives

    using System;

    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.UI;

    using Telerik.WinControls.UI;

    #endregion Using Directives

    /// <summary>
    /// Defines an <see cref="T:Cognex.InSight.Controls.Display.IInSightGridCell"/> implementation for SolmetorGridListBox.
    /// </summary>
    internal class GridListBox :
        GridControl
    {
        #region Private Member Variables

        private ContainedComboBox mComboBox;
        private bool mDownOnCombo;
        private string mText;
        private bool mCancel;

        private const int ButtonWidth = 15;

        #endregion Private Member Variables

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">The SolmetorDisplay renderer an object of this grid cell belongs to.</param>
        /// <param name="cell">The cell this object will control.</param>
        /// <param name="tag">The tag for the cell.</param>
        /// <param name="format">Custom formatting for the grid cell.</param>
        public GridListBox(ISolmetorDisplayContext context, SolmetorCellListBox cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        #region Update

        /// <summary>
        /// Called to update the grid cell because the cell has been changed.
        /// </summary>
        /// <param name="cell">A <see cref="T:Cognex.InSight.Cell.SolmetorCell"/> to update from.</param>
        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            // The cell argument is not used; the selection is read from the stored cell.
            SolmetorCellListBox cell2 = (SolmetorCellListBox)mCell;

            string text = string.Empty;
            // A value outside the selection list leaves the text empty instead of failing the
            // update.
            try
            {
                text = cell2.GetSelection(cell2.Value);
            }
            catch (ArgumentOutOfRangeException) { }

            // Repaint only when the shown text changes, so value updates that map to the same
            // selection cost nothing.
            if (mText != text)
            {
                mText = text;
                Invalidate(true); // Need to update combo box
            }
        }

        #endregion Update

        #region Preferred Size

        /// <summary>
        /// Internal method invoked to determine the preferrred size of this grid cell, relative to the cell being unscaled by the current grid scale.
        /// </summary>
        /// <returns>A <see cref="T:System.Drawing.Size"/> that indicates the size the grid cell would like to be, unscaled by the current grid scale.</returns>
        protected override Size InternalGetPreferredSizeUnscaled()
        {
            SolmetorCellListBox cell = (SolmetorCellListBox)mCell;

            int maxWidth = 0;
            int maxHeight = 0;

            // Width and height are taken from the widest and tallest selection separately, so they
            // may come from different entries.
            for (int cur = 0; cur < cell.NumSelections; cur++)
            {
                SizeF size = mContext.GridBuffer.MeasureString(cell.GetSelection(cur), Format.UnscaledFont);
                maxWidth = Math.Max(maxWidth, Convert.ToInt32(size.Width));
                maxHeight = Math.Max(maxHeight, Convert.ToInt32(size.Height));
            }

            // The arrow button and three pixels of margin and border are added to the widest text,
            // e.g. text 80 wide gives 98; height is the text alone.
            return new Size(maxWidth + ButtonWidth + 3, maxHeight); // +3 for margin + border
        }

        #endregion Preferred Size

        #region Render

        /// <summary>
        /// Indicates whether this grid cell covers its grid lines.
        /// For example, cells that don't cover their grid lines should overlap the grid lines by one physical pixel on each side.
        /// </summary>
        public override bool CoversGridLines
        {
            get { return false; }
        }

        /// <summary>
        /// We can edit the box
        /// </summary>
        internal override bool Editable
        {
            get { return true; }
        }

        /// <summary>
        /// Called to render this grid cell at its Bounds.
        /// </summary>
        /// <param name="buffer">An <see cref="T:Cognex.InSight.Internal.ISolmetorImageBuffer"/> to draw on, in grid coordinates.</param>
        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            Color drawColor = ForeColor;
            if (!AllowEditing)
            {
                drawColor = GetDisabledForeColor();
            }
            Draw3DRectangle(buffer, Bounds, false);

            // The text stops short of the arrow button so a long selection is clipped rather than
            // drawn under it.
            Rectangle textarea = new Rectangle(
                Bounds.X + 3, Bounds.Y + 2,
                Bounds.Width - 3 - ButtonWidth, Bounds.Height - 2);
            buffer.DrawString(mText, drawColor, Color.Empty, textarea, 0);

            // The button sits two pixels in from the right edge and one below the top, inside the
            // sunken frame.
            Rectangle button = new Rectangle(
                Bounds.Right - ButtonWidth - 2,
                Bounds.Y + 1,
                ButtonWidth,
                Bounds.Height - 3);

            Draw3DRectangle(buffer, button, true);

            // draw the arrow
            int size = 6;
            // With size 6 the arrow is centred vertically in the button; x is the arrow's centre
            // column, seven pixels into the button.
            int top = button.Y + button.Height / 2 - size / 2;
            int x = button.X + 7;
            // Rows 0 to 5: row 0 puts one pixel at each outer corner, rows 1 and 2 draw two short
            // slanted strokes, rows 3 and 4 draw full spans narrowing to the tip, row 5 is the
            // single tip pixel.
            for (int idx = 0; idx < size; idx++)
            {
                if (idx == 0)
                {
                    buffer.SetPixel(x - size / 2, top, drawColor);
                    buffer.SetPixel(x + size / 2, top, drawColor);
                }
                else if (idx < size - 3)
                {
                    // Half-width shrinks by one per row: row 1 gives 4, row 2 gives 3.
                    int wid = size / 2 - idx + 2;
                    buffer.DrawLine(drawColor, x - wid, top, x - wid + 2, top);
                    buffer.DrawLine(drawColor, x + wid - 2, top, x + wid, top);
                }
                else if (idx < size - 1)
                {
                    // Row 3 gives half-width 2, row 4 gives 1, so the bottom closes into a point.
                    int wid = size / 2 - idx + 2;
                    buffer.DrawLine(drawColor, x - wid, top, x + wid, top);
                }
                else
                {
                    buffer.SetPixel(x, top, drawColor);
                }
                top++;
            }
        }
        #endregion Render

        #region Editable

        /// <summary>
        /// Property to set when in editing mode
        /// </summary>
        protected override bool InternalInEditMode
        {
            get
            {
                // Edit mode is defined solely by whether a combo box exists, so the setter must
                // create it on entry and null it on exit.
                return (mComboBox != null);
            }
            set
            {
                if (value)
                {
                    // Each edit starts as accepted; only ExitEditMode(false) sets mCancel before
                    // the context ends the edit.
                    mCancel = false;
                    mComboBox = new ContainedComboBox();
                    // If ignore is false, the ContainedComboBox will raise
                    // ListBoxIndexChanged when enter is pressed to accept
                    // the chagne. Then we will also try, because Popup
                    // gets closed and then when we get the Popup Closed event
                    // we will raise it a second time. This is filtered by the 
                    // calling code, but better to not raise it twice.
                    mComboBox.IgnoreEnterKey = true;
                    mComboBox.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
                    mComboBox.Font = Format.ScaledFont.TextFont;

                    SolmetorCellListBox theCell = (SolmetorCellListBox)mCell;

                    for (int cur = 0; cur < theCell.NumSelections; cur++)
                    {
                        mComboBox.Items.Add(theCell.GetSelection(cur));
                    }

                    // A stored value past the end of the list shows no selection rather than
                    // throwing.
                    if (theCell.Value < mComboBox.Items.Count)
                        mComboBox.SelectedIndex = theCell.Value;
                    else
                        mComboBox.SelectedIndex = -1;

                    mComboBox.KeyDown += mComboBox_KeyDown;
                    mComboBox.PopupClosed += mComboBox_PopupClosed;
                    mComboBox.LostFocus += mComboBox_LostFocus;

                    // Bounds and font must be applied before the control is added and shown so the
                    // drop-down opens in the right place.
                    InternalBoundsChanged();
                    mContext.AddControl(Location, mComboBox);
                    mComboBox.Focus();
                    mComboBox.ShowDropDown();

                    // The popup exists only after ShowDropDown, so its key handlers are attached
                    // after it is opened.
                    mComboBox.DropDownListElement.Popup.PreviewKeyDown += Popup_PreviewKeyDown;
                    mComboBox.DropDownListElement.Popup.KeyDown += Popup_KeyDown;
                    mComboBox.EscapeKeyPressed += mComboBox_Escape;
                    mComboBox.EnterKeyPressed += mComboBox_EnterKeyPressed;
                }
                else
                {
                    mComboBox.KeyDown -= mComboBox_KeyDown;
                    mComboBox.PopupClosed -= mComboBox_PopupClosed;
                    mComboBox.LostFocus -= mComboBox_LostFocus;
                    mComboBox.EscapeKeyPressed -= mComboBox_Escape;
                    mComboBox.EnterKeyPressed -= mComboBox_EnterKeyPressed;
                    // The popup may be gone by now, so its handlers are removed only when it is
                    // still there.
                    if (mComboBox.DropDownListElement.Popup != null)
                    {
                        mComboBox.DropDownListElement.Popup.PreviewKeyDown -= Popup_PreviewKeyDown;
                        mComboBox.DropDownListElement.Popup.KeyDown -= Popup_KeyDown;
                    }

                    // Accepting sends the index to the device first; the shown text is updated
                    // only if the send does not throw.
                    if (!mCancel && mComboBox.SelectedIndex >= 0)
                    {
                        try
                        {
                            // SelectedIndex is -1 when nothing was chosen; then nothing is sent.
                            mContext.InSight.SetListBoxIndex(Location, mComboBox.SelectedIndex);
                            mText = mComboBox.Text;
                            Invalidate(true);
                        }
                        catch (Exception exc)
                        {
                            SolmetorInSightDisplayController.TraceError(
                                "Error sending value \"" + mComboBox.SelectedIndex +
                                "\" to cell " + Location.ToString() + "\r\n" + exc.Message);
                        }
                    }

                    // Removal and disposal happen whether the send succeeded, failed or was
                    // cancelled, so edit mode always ends.
                    mContext.RemoveControl(Location, mComboBox);
                    mComboBox.Dispose();
                    mComboBox = null;
                }
            }
        }

        /// <summary>
        /// If we're editing, then exit, but don't cancel; otherwise, begin editing.
        /// </summary>
        private bool EnterEditMode()
        {
            // Editing is started through the context, which sets InEditMode; the result tells the
            // caller whether it actually began.
            if (!InEditMode)
                mContext.EditCellValue(Location, null, null);

            return InEditMode;
        }

        /// <summary>
        /// Exit the edit mode; acceptChanges indicates whether to
        /// accept or revert to the original value.
        /// </summary>
        private void ExitEditMode(bool acceptChanges)
        {
            if (InEditMode)
            {
                // The flag must be set before EndEditCellValue, which ends up in the
                // InternalInEditMode setter that reads it.
                mCancel = !acceptChanges;
                mContext.EndEditCellValue();
            }
        }
        #endregion Editable


        #region Bounds Changed

        /// <summary>
        /// Called to respond to bounds changes.
        /// </summary>
        protected override void InternalBoundsChanged()
        {
            if (mComboBox != null)
            {
                if (Bounds.IsEmpty)
                {
                    mComboBox.Visible = false;
                }
                else
                {
                    mComboBox.Font = Format.ScaledFont.TextFont;
                    mComboBox.Bounds = mContext.GridToClient(Bounds);
                    mComboBox.Visible = true;
                }
            }
        }

        #endregion Bounds Changed

        #region Interaction

        /// <summary>
        /// Called to respond to mouse interaction with the grid.
        /// </summary>
        /// <param name="pt">The X-Y coordinates of the mouse on the grid, in grid coordinates.</param>
        protected override void InternalMouseDown(Point pt)
        {
            if (!Enabled)
                return;
            mDownOnCombo = false;

            // A click anywhere while editing commits the current choice and is not also treated as
            // a new press.
            if (InEditMode)
            {
                ExitEditMode(true);
                return;
            }

            if (Bounds.Contains(pt))
            {
                mDownOnCombo = true;
            }
        }

        /// <summary>
        /// Called to respond to mouse interaction with the grid.
        /// </summary>
        /// <param name="pt">The X-Y coordinates of the mouse on the grid, in grid coordinates.</param>
        protected override void InternalMouseUp(Point pt)
        {
            if (!Enabled)
                return;
            // The list opens only when both press and release fall inside the cell.
            if (mDownOnCombo)
            {
                if (Bounds.Contains(pt))
                {
                    if (!InEditMode)
                    {
                        EnterEditMode();
                    }
                }
            }
        }

        /// <summary>
        /// Called to respond to keyboard input when the grid has the focus.
        /// </summary>
        /// <param name="e">The event data for the key interaction.</param>
        protected override void InternalKeyDown(KeyEventArgs e)
        {
            if (!Enabled)
                return;
            if (e.KeyData == Keys.Return)
            {
                if (EnterEditMode())
                {
                    e.Handled = true;
                }
            }
            else
            {
                // Other keys are forwarded to the combo box because its own key preprocessing is
                // bypassed.
                if ((InEditMode)
                  && (mComboBox != null))
                {
                    e.Handled = mComboBox.ProcessDialogKey(e.KeyData);
                }
            }
        }

        /// <summary>
        /// Event handlers
        /// </summary>
        private void mComboBox_EnterKeyPressed(object sender, EventArgs e)
        {
            ExitEditMode(true);
        }
        private void mComboBox_Escape(object sender, EventArgs e)
        {
            ExitEditMode(false);
        }
        private void Popup_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Escape:
                    ExitEditMode(false);
                    break;
            }
        }
        private void Popup_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Escape:
                    ExitEditMode(false);
                    break;
            }
        }
        private void mComboBox_PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            // A mouse close commits only on the following mouse-up, so the release that picked an
            // item does not reach the grid.
            if (args.CloseReason == RadPopupCloseReason.Mouse)
            {
                if (mComboBox != null)
                {
                    mComboBox.DropDownListElement.Popup.MouseUp += Popup_MouseUp;
                }
            }
        }
        private void Popup_MouseUp(object sender, MouseEventArgs e)
        {
            if (mComboBox != null)
            {
                // The handler removes itself so it runs once per mouse close.
                mComboBox.DropDownListElement.Popup.MouseUp -= Popup_MouseUp;
            }
            ExitEditMode(true);
        }
        private void mComboBox_LostFocus(object sender, EventArgs e)
        {
            ExitEditMode(true);
        }
        private void mComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    ExitEditMode(true);
                    break;

                case Keys.Up:
                case Keys.Down:
                    // Alt+Up or Alt+Down closes the list and commits, as the standard combo
                    // shortcut does.
                    if (e.Alt)
                    {
                        ExitEditMode(true);
                    }
                    break;
            }
        }
        #endregion Interaction

        internal class ContainedComboBox : Cognex.InSight.Controls.UI.DropDownList
        {
            private bool mIgnoreEnter = false;
            private const int WM_KEYDOWN = 0x100;
            private const int WM_KEYUP = 0x101;

            public ContainedComboBox()
            {
                ListElement.AutoSizeItems = true;
                VisualListItemFormatting += ContainedComboBox_VisualListItemFormatting;
            }

            private void ContainedComboBox_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs args)
            {
                args.VisualItem.Font = this.Font;
            }

            public override bool PreProcessMessage(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_KEYDOWN:
                    case WM_KEYUP:
                        // Don't let the control look at key messages.
                        // This will allow our implementation to
                        // see the keys.
                        return false;
                }
                return base.PreProcessMessage(ref m);
            }

            public bool ProcessDialogKey(Keys keyData)
            {
                return base.ProcessDialogKey(keyData);
            }

            protected override bool IsInputChar(char charCode)
            {
                // Every non-control character counts as input; all keys are treated as input keys.
                return !char.IsControl(charCode);
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return true;
            }

            /// <summary>
            /// When true, causes this control to not raise the EnterKeyPressed
            /// event the first time the key is released, which happens when
            /// showing the popup.
            /// </summary>
            public bool IgnoreEnterKey
            {
                get { return mIgnoreEnter; }
                set { mIgnoreEnter = value; }
            }

            protected override void OnKeyUp(KeyEventArgs e)
            {
                if (e.KeyData == Keys.Return)
                {
                    // The first Enter release is the one that opened the list, so it is swallowed
                    // once and later releases raise the event.
                    if (IgnoreEnterKey)
                    {
                        IgnoreEnterKey = false;
                    }
                    else
                    {
                        if (EnterKeyPressed != null)
                        {
                            EnterKeyPressed(this, EventArgs.Empty);
                        }
                    }
                }
                base.OnKeyUp(e);
            }
            public event EventHandler EscapeKeyPressed;
            public event EventHandler EnterKeyPressed;

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_KEYUP)
                {
                    long value = m.WParam.ToInt64();
                    // 27 is the virtual-key code for Escape; the event fires on key release,
                    // before base handling.
                    if (value == 27)
                    {
                        if (EscapeKeyPressed != null)
                        {
                            EscapeKeyPressed(this, EventArgs.Empty);
                        }
                    }
                }
                base.WndProc(ref m);
            }
        }
    }
}
