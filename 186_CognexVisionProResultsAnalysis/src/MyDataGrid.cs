/*
 * A DataGrid subclass that adds per-cell tooltips and per-row icons, both supplied by caller
 * callbacks. It toggles check boxes directly on mouse clicks. Its keyboard handling makes
 * Ctrl+arrow move between cells, Return move down and Escape abandon the edit. Painting finds the
 * top visible row by hit-testing a point captured inside cell (0,0) and draws icons downward from
 * there. The mouse and key overrides swallow some input before the base class sees it, so changing
 * them alters the grid's normal editing and selection behaviour.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Summary description for MyDataGrid.
    /// </summary>
    class MyDataGrid : DataGrid
    {
        public MyDataGrid()
        {
            // The tip waits one second before appearing; tooltips stay off until ShowToolTips is
            // set true.
            gridTip_ = new ToolTip();
            gridTip_.InitialDelay = 1000;
        }

        public delegate string NeedTextCallback(int row, int col);
        /// <summary>
        /// Returns tooltip text for a cell; a null return leaves that cell without a tip.
        /// </summary>
        NeedTextCallback ntc_;
        public void SetNeedTextCallback(NeedTextCallback ntc)
        {
            ntc_ = ntc;
        }
        //---------------
        // Implement the show tooltips setting
        //---------------
        public bool ShowToolTips
        {
            get { return stt_; }
            set
            {   // if ShowToolTips is false, de-activate all tooltips
                // Setting true doesn't activate the tooltip; a tip appears only after the pointer
                // next enters a different cell.
                stt_ = value;
                if (!stt_)
                {
                    gridTip_.Active = false;
                }
            }
        }
        //---------------
        // Override OnMouseMove to display a tooltip
        // when hovering over a data cell
        //---------------
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point pt = new Point(e.X,e.Y);
            HitTestInfo hit = HitTest(pt);
            if (hit.Type == HitTestType.Cell)
            {
                // The tip is rebuilt only when the hovered cell changes; moving within a cell, or
                // onto a header or empty area, keeps the current state.
                if (hit.Row != tipRow_ || hit.Column != tipCol_)
                {
                    // The position is recorded even while tooltips are off, so after they are
                    // turned on the cell already under the pointer shows no tip until the pointer
                    // moves to another cell.
                    tipRow_ = hit.Row;
                    tipCol_ = hit.Column;
                    if (!stt_)
                        return;
                    if (gridTip_.Active)
                    {
                        // Deactivating first hides the previous cell's text when the callback
                        // returns null for the new cell.
                        gridTip_.Active = false;
                    }
                    string str = null;
                    if (ntc_ != null)
                        str = ntc_(hit.Row, hit.Column);
                    if (str != null)
                    {
                        gridTip_.SetToolTip(this, str);
                        gridTip_.Active = true;
                    }
                }
            }
            base.OnMouseMove(e);
        }

        //---------------
        // Override OnMouseDown to ignore header clicks and resizing,
        // and to toggle the boolean column directly
        //---------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);
            HitTestInfo hit = HitTest(pt);
            // Header clicks and row-resize drags are swallowed, so the base grid never sees them.
            if (hit.Type == HitTestType.ColumnHeader || hit.Type == HitTestType.RowResize)
                return;

            // Column 5 of the "ExpressionTable" table style is handled as the check-box column. A
            // click there toggles the value directly and doesn't reach the base handler, while
            // every other click goes to the base.
            if (hit.Type == HitTestType.Cell && hit.Column == 5)
            {
                DataGridColumnStyle style = TableStyles["ExpressionTable"].GridColumnStyles[hit.Column];
                if (style is DataGridBoolEventColumn)
                {
                    ((DataGridBoolEventColumn)style).ToggleRowValue(hit.Row);
                    return;
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        // this routine is used to make long integers from two shorts...
        //---------------------
        private static int MakeLong(int LoWord, int HiWord)
        {
            // Packs two 16-bit values the way a Win32 lParam does, low word first: MakeLong(4, 4)
            // gives (4 << 16) | 4 = 0x00040004.
            return (HiWord << 16) | (LoWord & 0xFFFF);
        }

        protected void AbortEditing()
        {

            // Escape goes through the grid's own key handling first, then EndEdit with abort set
            // drops the current column's edit without committing.
            bool handled = ProcessGridKey(new KeyEventArgs(Keys.Escape));

            EndEdit(null, 0, true);

            // Flash the mouse off the edit control and back into
            // the data area to fix the issue with the focus not being reset correctly
            const int WM_LBUTTONDOWN = 0x0201;
            const int WM_LBUTTONUP = 0x0202;

            // A synthetic click at client point (4, 4), with x in the low word and y in the high
            // word, puts focus back into the grid after the edit control is removed.
            int Loc = MakeLong(4, 4);
            SendMessage(this.Handle, WM_LBUTTONDOWN, 0, Loc);
            SendMessage(this.Handle, WM_LBUTTONUP, 0, Loc);
 
        }
        

        //---------------------------------------------------
        // Grid doesn't allow control keys to be used for navigation
       // at any time, so implement it here...
        //---------------------------------------------------
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // The key code comes from the low 16 bits of WParam rather than from keyData, so
            // modifiers are added separately from Control.ModifierKeys.
            Keys keyCode = (Keys)((int)msg.WParam & 0xffff);

            switch (keyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Only Ctrl+arrow is handled; a plain or otherwise modified arrow returns
                    // false and takes the normal path.
                    return KeyboardNavigate(keyCode | Control.ModifierKeys);

                    // Force the Return key to move to the cell below...
                case Keys.Return:
                    // Back (8) | Space (32) is 40, the value of Keys.Down, so with Control this
                    // moves one row down.
                    return KeyboardNavigate(Keys.Back | Keys.Space | Keys.Control);
                case Keys.Escape:
                    AbortEditing();
                    return true;
                    // Avoid issue with deleting rows (extra empty line appearing)
                    // Deleting from the end instead...
                case Keys.Delete:
                    // Selected rows are deselected and the current edit aborted before the base
                    // sees Delete.
                    if (GetSelectedRows().Count > 0)
                    {
                        ResetSelection();
                        AbortEditing();
                    }
                    return base.ProcessCmdKey(ref msg, keyData);
                default:
                    // Call base...
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        const int WM_KEYDOWN = 0x100;
        const int WM_KEYUP = 0x101;
        //---------------
        protected override bool ProcessKeyPreview(ref Message m)
        {
            Keys keyCode = (Keys)((int)m.WParam & 0xffff);

            // Arrow-key down and up messages are reported as unhandled, so the base preview never
            // acts on them; every other key and message goes to the base.
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP)
                switch (keyCode)
                {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        return false;
                    default:
                        return base.ProcessKeyPreview(ref m);
                }
            else
                return base.ProcessKeyPreview(ref m);
        }

        //---------------------------------------------------
        public bool KeyboardNavigate(Keys keyData)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            Keys modifiers = keyData & Keys.Modifiers;

            // Only Control alone counts: Ctrl+Shift+Down carries extra modifier bits and returns
            // false.
            if (modifiers == Keys.Control)
            {
                switch (keyCode)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                        {
                            // The modifier is stripped, so the grid moves the current cell as it
                            // would for a plain arrow.
                            KeyEventArgs e = new KeyEventArgs(keyCode);
                            return ProcessGridKey(e);
                        }
                }
            }
            return false;
        }

        //---------------
        public ArrayList GetSelectedRows()
        {
            ArrayList rows = new ArrayList();
                        // Assumes the binding yields a DataView; any other list type makes this
                        // cast throw.
                        CurrencyManager cm = (CurrencyManager)BindingContext[DataSource,DataMember];
                        DataView source = (DataView)cm.List;

            for (int i = 0; i < source.Count; i++)
            {
                if (IsSelected(i))
                {
                    // Entries are boxed int row indexes in ascending order.
                    rows.Add(i);
                }
            }
            return rows;
        }

        //---------------
        // Turn on tooltips from this cell on down
        //---------------
        bool stt_ = false;
        // Store the tip info for display
        int tipRow_ = -1, tipCol_ = -1;
        ToolTip gridTip_;

        //---------------
        bool anchorSet_ = false;
        //---------------
        void setAnchor()
        {
            if (anchorSet_)
                return;
            try
            {
                // A point 4 pixels inside cell (0,0) as laid out when captured; later hit tests at
                // this fixed spot tell which row is drawn in the first data row position.
                pointInCell00_ = new Point(GetCellBounds(0, 0).X + 4, GetCellBounds(0, 0).Y + 4);
                anchorSet_ = true;
            }
            catch (System.Exception e)
            {
                // If the bounds can't be taken, anchorSet_ stays false, TopRow reports 0 and the
                // next paint tries again.
                System.Diagnostics.Debug.WriteLine("MyDataGrid.setAnchor: Ignoring exception.");
            }
        }
        public int TopRow
        {
            get {
                if (anchorSet_)
                {
                    // Hit-testing the fixed anchor yields the row now drawn there, i.e. the top
                    // visible row after scrolling, or -1 when no row is there.
                    HitTestInfo hit = HitTest(pointInCell00_);
                    return hit.Row;
                }
                else return 0;
            }
        }
        public void ScrollToRow(int row)
        {
            if (DataSource != null)
            {
                // Passes row as the new value of a large-increment scroll event, running the
                // grid's own vertical scroll handling.
                GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, row));
            }
        }


        //---------------------
        private Point pointInCell00_;

        public delegate Image RowIconCallback(int row);
        private RowIconCallback ricb_;

        //---------------------
        public void SetRowIconCallback(RowIconCallback ricb)
        {
            ricb_ = ricb;
        }

        //---------------------
        // Override OnPaint to draw the row icons of the visible rows
        protected override void OnPaint(PaintEventArgs e)
        {
            // Icons come after the base paint so they are drawn over the grid's own output.
            base.OnPaint(e);
            if (DataSource == null)
                return;

            CurrencyManager cm = (CurrencyManager)BindingContext[DataSource, DataMember];
            int rowCount = cm.Count;
            if (rowCount == 0)
                return;

            setAnchor();
            if (ricb_ != null)
            {
                int row = TopRow;
                // -1 means the anchor no longer hits a row, so it is cleared for recapture on the
                // next paint and no icons are drawn this time.
                if (row == -1)
                {
                    anchorSet_ = false;
                    return;
                }
                // The step between rows is the cell height plus one pixel, e.g. 16-pixel cells put
                // icons 17 pixels apart, starting 2 pixels below the top row's upper edge.
                int rowHeight = GetCellBounds(row, 0).Height + 1;
                int y = GetCellBounds(row, 0).Top + 2;

                Rectangle clip = e.ClipRectangle;
                // On a full-height repaint the clip shrinks by 4 pixels at top and bottom, keeping
                // icons out of those bands.
                if (clip.Height == Height)
                    clip.Inflate(0, -4);
                e.Graphics.SetClip(clip);

                // Stops at the control's bottom edge or after the last row; a null icon leaves its
                // row blank but still advances y.
                for (; y < Height && row < rowCount; row++)
                {
                    Image icon = ricb_(row);
                    if (icon != null)
                        e.Graphics.DrawImageUnscaled(icon, 14, y);
                    y += rowHeight;
                }
            }
        }

        //---✿---
        [DllImport("user32.dll")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
