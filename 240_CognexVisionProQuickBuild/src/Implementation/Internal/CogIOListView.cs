/*
 * Extends ListView so one embedded edit control can sit over the cell recorded as active in a
 * shared CogIOSubControlData. HitTest maps a mouse point to a row and column through Win32
 * rectangle and column-order messages. Once that record holds a row and column, the next WM_PAINT
 * attaches the cell's control through GetSubItemBounds and places it over the cell. Leaving the
 * view, resizing, a non-client click or the control losing focus removes it through
 * RemoveEmbeddedControl, which raises Removed and resets the record. The class also turns on
 * double buffering, sets header sort icons and draws a message when the list is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Implementation derived from ListView for I/O per Job and I/O per Pattern controls
    /// </summary>
    internal class CogIOListView: ListView
    {
        /// <summary>
        /// notify removing controls sited on listView
        /// </summary>
        public event SubControlRemoved Removed;

        /// <summary>
        /// Header and column constants that ShowSortIcon uses to put an image into a column header.
        /// </summary>
        protected const int LVM_GETHEADER = 0x1000 + 31;
        protected const int HDM_SETIMAGELIST = 0x1200 + 8;
        protected const int LVCF_FMT = 0x0001;
        protected const int LVCF_IMAGE = 0x0010;
        protected const int LVCFMT_IMAGE = 0x0800;

        public delegate void SubControlRemoved(object sender, EventArgs e);
        
        #region Interfaces to Win32 API
        /// <summary>
        /// The SendMessage overloads marshal different lParam shapes: plain handles, a RECT passed
        /// by reference, an int array filled by the control, and an LVCOLUMN.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern nint SendMessage(nint hWnd, int msg, nint wPar, nint lPar);
        [DllImport("User32.dll")]
        private static extern int SendMessage(nint hWnd, int msg, int wParam, ref RECT lParam);
        [DllImport("User32.dll")]
        private static extern int SendMessage(nint hWnd, int msg, int wParam, int[] lParam);

        [DllImport("user32.dll")]
        public static extern nint SendMessage(nint hWnd, uint Msg, uint wParam, nint lParam);
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern nint SendMessage(nint hWnd, uint msg, uint wParam, ref LVCOLUMN lParam);

        /// <summary>
        /// Laid out in sequence to match the Win32 LVCOLUMN structure that LVM_SETCOLUMN reads;
        /// ShowSortIcon fills in only mask, fmt and iImage.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        public struct LVCOLUMN
        {
            public int mask;
            public int fmt;
            public int cx;
            public nint pszText;
            public int cchTextMax;
            public int iSubItem;
            public int iImage;
            public int iOrder;
        }

        private const int LVM_FIRST = 0x1000;
        private const int LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1000 + 54;
        private const int LVM_GETEXTENDEDLISTVIEWSTYLE = 0x1000 + 55;
        protected const int LVM_SETCOLUMN = 0x1000 + 26;

        private const int LVM_GETCOLUMNORDERARRAY = (LVM_FIRST + 59);
        private const int LVS_EX_DOUBLEBUFFER = 0x00010000;
        private const int WM_PAINT = 0x000f;
        private const int WM_SIZE = 0x0005;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCPAINT = 0x0085;
        private const int WM_NCACTIVATE = 0x0086;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_PARENTNOTIFY = 0x0210;
        private const int WM_KILLFOCUS = 0x0008;

        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        #endregion
        /// <summary>
        /// The one active-cell record, created once and reused through Reset rather than replaced,
        /// so ActiveListViewItem always returns this same object.
        /// </summary>
        private CogIOSubControlData _activeItem = new CogIOSubControlData();
        /// <summary>
        /// Text drawn centred when the list has no items; null means nothing is drawn.
        /// </summary>
        private String _displayMsg = null;
        /// <summary>
        /// CTor
        /// turns on the double buffering feature of the list view.
        /// </summary>
        public CogIOListView()
        {
            nint tmp = new IntPtr(0);
            // Reading Handle creates the window if it does not exist yet. The current extended
            // style is read back and OR-ed with the double-buffer bit, so any extended styles
            // already set are kept.
            IntPtr CurrentSetting = SendMessage(this.Handle, LVM_GETEXTENDEDLISTVIEWSTYLE, tmp, tmp);
            SendMessage(this.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, tmp, new IntPtr(CurrentSetting.ToInt32() | LVS_EX_DOUBLEBUFFER));
        }

        /// <summary>
        /// Remove an active sub items control
        /// </summary>
        internal void RemoveEmbeddedControl()
        {
            // With no active control there is nothing to hide or remove.
            if (_activeItem.ViewControl == null)
            {
                return;
            }
            _activeItem.ViewControl.Hide();
            // A control that was hidden but never added returns here without firing Removed or
            // resetting _activeItem.
            if (this.Controls.Contains(_activeItem.ViewControl) == false)
            {
                return;
            }
            this.Controls.Remove(_activeItem.ViewControl);
            // Removed is raised before Reset, so handlers still find the item, column and control
            // in the sender.
            if (Removed != null)
            {
                Removed(_activeItem, new EventArgs());
            }
            // prepare for next use
            _activeItem.Reset();
        }

        internal int GetColumnHit(int xPoint)
        {
            // Widths are summed in Columns collection order. With widths 100 and 80, x = 150
            // passes 100 < 150 and stops at 180 >= 150, giving column 1; any x past 180 gives -1.
            int TempColumn = 0;

            // Step througth each column to see if point is in column
            foreach (ColumnHeader c in this.Columns)
            {
                TempColumn += c.Width;
                if (TempColumn >= xPoint)
                {
                    return c.Index;
                }
            }
            return -1;
        }

        // Overloaded to accommodate the CogIOPerPatternListView since the derived actively uses CogIOPerPatternListViewItem
        internal bool HitTest(int xPoint, int yPoint, out int row, out int column, out CogIOListViewItem item)
        {
            System.Windows.Forms.ListViewItem tmpItem;
            bool tmpStatus;
            tmpStatus = HitTest(xPoint, yPoint, out row, out column, out tmpItem);
            // If the hit item is not a CogIOListViewItem, item comes back null, while the status,
            // row and column are still those of the hit.
            item = tmpItem as CogIOListViewItem;
            return tmpStatus;
        }

        internal bool HitTest(int xPoint, int yPoint, out int row, out int column, out ListViewItem item)
        {
            bool HitStatus = false;
            // Both outputs start at -1 and stay so unless a column is hit; with no item under the
            // point, or only one column, the method returns false.
            row = column = -1;
            item = this.GetItemAt(xPoint, yPoint);

            // Get Rectangle of each column to see if point is in this columns rectangle
            if ((item != null) && (this.Columns.Count > 1))
            {
                if (this.AllowColumnReorder == true)
                {
                    // With reordering on, the control reports display order: ptrOrder1[p] is the
                    // column index shown at position p.
                    int[] ptrOrder1 = new int[this.Columns.Count];
                    // Get column order
                    if (SendMessage(this.Handle, LVM_GETCOLUMNORDERARRAY, this.Columns.Count, ptrOrder1) != 0)
                    {
                        RECT[] rect1 = new RECT[this.Columns.Count];
                        // Get the rect for each column
                        for (int i = 1; i < this.Columns.Count; i++)
                        {
                            // Each rect is stored at its display position, so the later scan runs
                            // left to right as on screen; top holds the subitem number i when the
                            // call is made.
                            int pos = Array.IndexOf(ptrOrder1, i);
                            rect1[pos].top = i;
                            rect1[pos].left = 0;
                            // Get RECT for subItem i
                            SendMessage(this.Handle, 4152, item.Index, ref rect1[pos]);
                        }

                        // Get the bounds for the first column
                        int t0 = 0;
                        // Column 0 is not queried in the loop above, so its display position t0 is
                        // found here and its rect is built from its neighbours.
                        for (; t0 < ptrOrder1.Length; t0++)
                        {
                            if (ptrOrder1[t0] == 0)
                            {
                                break;
                            }
                        }
                        if (t0 > 0)
                        {
                            // Example: order {2, 0, 1} gives t0 = 1, so column 0 starts where
                            // display position 0 (column 2) ends and spans Columns[0].Width.
                            rect1[t0].left = rect1[t0 - 1].right;
                            rect1[t0].right = rect1[t0].left + this.Columns[0].Width;
                        }
                        else
                        {
                            // When column 0 is shown first, it is placed just to the left of the
                            // rect at display position 1.
                            rect1[0].left = rect1[1].left - this.Columns[0].Width;
                            rect1[0].right = rect1[1].left;
                        }

                        for (int i = 0; i < rect1.Length; i++)
                        {
                            if ((xPoint >= rect1[i].left) & (xPoint <= rect1[i].right))
                            {
                                row = item.Index;
                                // The display position that was hit is mapped back to a column
                                // index through the order array.
                                column = ptrOrder1[i];
                                HitStatus = true;
                                break;
                            }
                        }
                    }
                }
                else
                { // AllowColumnReorder == false, do not use column ordering
                    // Without reordering, only subitems 1 and up are queried, and a point left of
                    // subitem 1's rect is taken as column 0.
                    for (int i = 1; i <= this.Columns.Count - 1; i++)
                    { //first column is at Index 0
                        RECT rc;
                        // Get RECT for subItem i
                        rc = new RECT();
                        rc.top = i;
                        rc.left = 0;

                        if (SendMessage(this.Handle, 4152, item.Index, ref rc) != 0)
                        {
                            // before first column
                            if (xPoint < rc.left)
                            {
                                row = item.Index;
                                column = 0;
                                HitStatus = true;
                                break;
                            }
                            if ((xPoint >= rc.left) & (xPoint <= rc.right))
                            {
                                row = item.Index;
                                column = i;
                                HitStatus = true;
                                break;
                            }
                        }
                    } // end for i < Columns.count
                }
            } // end of list.Columns.Count >0
            return HitStatus;
        }

        internal void ShowSortIcon(int colNo, int imgIconNo, bool showImage, nint imageHandle)
        {
            nint hHeader;
            LVCOLUMN col;
            col = new LVCOLUMN();
            hHeader = SendMessage(this.Handle, (uint)LVM_GETHEADER, 0, IntPtr.Zero);
            // The header gets the image list first, so the image index set below refers to that
            // list.
            SendMessage(hHeader, (uint)HDM_SETIMAGELIST, 0, imageHandle);
            // Both format and image are in the mask, so when showImage is false, fmt and iImage
            // stay 0 and the column's format is written as 0, without the image flag.
            col.mask = LVCF_FMT | LVCF_IMAGE;
            col.cchTextMax = 0;
            col.cx = 0;
            col.iOrder = 0;
            col.iSubItem = 0;
            col.pszText = IntPtr.Zero;
            if (showImage)
            {
                col.fmt = LVCFMT_IMAGE;
                col.iImage = imgIconNo;
            }
            SendMessage(this.Handle, (uint)LVM_SETCOLUMN, (uint)colNo, ref col);
        }

        internal void ClearSortIcons(int imgIconNo, nint imageHandle)
        {
            // Every column gets imgIconNo with the image shown, so what appears after clearing is
            // whatever that icon is in the given image list.
            for (int i = 0; i < Columns.Count; i++)
                ShowSortIcon(i, imgIconNo, true, imageHandle);
        }

        internal CogIOSubControlData ActiveListViewItem
        {
            get
            {
                return _activeItem;
            }
        }
        internal String DisplayMessage
        {
            get { return _displayMsg;}
            set { _displayMsg = value;}
        }

        // Gets the column order array from the list view
        //
        protected int[] GetColumnOrder()
        {
            // Allocate memory in the unmanaged heap large enough for row
            nint ptrOrder = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * Columns.Count);

            // Get the column order
            IntPtr Retval = SendMessage(this.Handle, LVM_GETCOLUMNORDERARRAY, new IntPtr(this.Columns.Count), ptrOrder);

            // A zero result, as when there are no columns, gives null, which GetSubItemBounds
            // turns into Rectangle.Empty.
            if (Retval.ToInt32() == 0)
            {
                Marshal.FreeHGlobal(ptrOrder);
                return null;
            }
            // Transfer the array back to a managed block of memory
            int[] order = new int[Columns.Count];
            Marshal.Copy(ptrOrder, order, 0, Columns.Count);

            // Free the unmanaged heap memory
            Marshal.FreeHGlobal(ptrOrder);
            return order;
        }

        //  Gets the bounds of the subItme of the currently selected item
        //  we determine the bounds from the subItem based on the column order
        //
        protected Rectangle GetSubItemBounds()
        {
            // Works on _activeItem and returns Rectangle.Empty until ViewItem is set and Column is
            // not negative; Reset sets Column to -1.
            Debug.Assert(_activeItem != null, "Have not call hit_test yet?");
            if (_activeItem.ViewItem == null || _activeItem.Column < 0)
                return Rectangle.Empty;

            // initial only
            if (_activeItem.ViewControl == null)
            {
                // first column?
                if (_activeItem.Column == 0)
                {
                    // Column 0 takes the control held by the row itself, so the row must be a
                    // CogIOListViewItem.
                    _activeItem.ViewControl = ((CogIOListViewItem)_activeItem.ViewItem).ViewControl;
                }
                else
                {
                    // Other columns need a CogIOListViewSubItem at that position; any other
                    // subitem type raises ArgumentException.
                    CogIOListViewSubItem subItem = _activeItem.ViewItem.SubItems[_activeItem.Column] as CogIOListViewSubItem;

                    if (subItem == null)
                        throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkGetSubItemBounds"));

                    _activeItem.ViewControl = subItem.control;
                }
                if (_activeItem.ViewControl != null)
                {
                    // Adding the control here lets WM_PAINT place it, and RemoveEmbeddedControl
                    // takes it out again; the (-1, -1) location below marks it as not yet placed.
                    this.Controls.Add(_activeItem.ViewControl);
                }
                //
                // assumed it is not positioned yet
                _activeItem.Location = new Point(-1, -1);
            }
            return GetSubItemBounds(_activeItem.ViewItem, _activeItem.Column);
        }

        protected Rectangle GetSubItemBounds(ListViewItem Item, int SubItem)
        {
            Rectangle subItemRect = Rectangle.Empty;

            if (Item == null)
                throw new ArgumentNullException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkGetSubItemBoundsItem"));

            int[] order = GetColumnOrder();
            if (order == null)
            { // No Columns
                return subItemRect;
            }

            if (SubItem >= order.Length)
                throw new IndexOutOfRangeException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkGetSubItemBoundsSubItem")
                    + SubItem + CogLocalizer.GetString(typeof(CogResourceKeys), "RkGetSubItemBoundsSubItemOutOfRange"));

            // Retrieve the bounds of the entire ListViewItem (all subitems)
            Rectangle lviBounds = Item.GetBounds(ItemBoundsPortion.Entire);
            // Starting from the row's left edge, the widths of the columns shown before the target
            // are added in display order.
            int subItemX = lviBounds.Left;

            // Calculate the X position of the SubItem.
            // Account for the position of the SubItem within the user defined column order.
            ColumnHeader col;
            int i;
            // Example: order {1, 0, 2}, with Columns[1] 50 wide and Columns[0] 100 wide. For
            // SubItem 0 the loop adds 50 and stops at position 1, giving x = left + 50 and width
            // 100.
            for (i = 0; i < order.Length; i++)
            {
                col = this.Columns[order[i]];
                if (col.Index == SubItem)
                    break;
                subItemX += col.Width;
            }

            subItemRect = new Rectangle(subItemX, lviBounds.Top, this.Columns[order[i]].Width, lviBounds.Height);
            return subItemRect;
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Leaving the list view drops any embedded control, so it does not stay over a cell
            // after focus has gone.
            RemoveEmbeddedControl();
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_PAINT:
                    drawMessage();
                    if (View == View.Details)
                    {
                        // On the first paint after a cell becomes active, this call also attaches
                        // that cell's control.
                        Rectangle rc = GetSubItemBounds();
                        if (rc != Rectangle.Empty && _activeItem.ViewControl != null)
                        {
                            Point screenLocation = this.PointToScreen(new Point(rc.Left, rc.Top));
                            // position the embedded control the first time only
                            if (_activeItem.Location.X == -1 && _activeItem.Location.Y == -1)
                            {
                                _activeItem.Location = screenLocation;
                            }
                            // The control is shown and placed only while the cell is still at the
                            // screen point recorded at first paint. If the cell has moved, for
                            // example after scrolling, this paint leaves the control as it is.
                            if (_activeItem.Location == screenLocation)
                            {
                                _activeItem.ViewControl.Visible = true;
                                _activeItem.ViewControl.Focus();
                                // A CheckedListBox keeps its own height and takes only the cell's
                                // top, left and width; other controls take the whole cell, moved
                                // up one pixel.
                                if (_activeItem.ViewControl is CheckedListBox)
                                {
                                    _activeItem.ViewControl.Top = rc.Top;
                                    _activeItem.ViewControl.Left = rc.Left;
                                    _activeItem.ViewControl.Width = rc.Width;
                                }
                                else
                                {
                                    rc.Y -= 1;
                                    _activeItem.ViewControl.Bounds = rc;
                                }
                            }
                        }
                    }
                    break;
                case WM_SIZE:
                    // A size change redraws the empty-list message and removes the embedded
                    // control, since its cell may have moved.
                    drawMessage();
                    RemoveEmbeddedControl();
                    break;
                case WM_NCLBUTTONDOWN:
                    {
                        /* hide embedded control when focus is removed
                        * also known as under the following conditions
                        * 1  Scroll left, rtight
                        * 2  Scroll up/down
                        * 3  MouseDown
                        * 4  Minize
                        * 5  Resize 
                        * so safe to remove cell editor
                        * */
                        RemoveEmbeddedControl();
                    }
                    break;
                // Right-button messages get no extra handling here and go on to the base procedure
                // like all other messages.
                case WM_RBUTTONDOWN:
                    break;
                case WM_RBUTTONUP:
                    break;
                default:
                    break;
            }
            // Every message, handled above or not, reaches the base ListView procedure.
            base.WndProc(ref m);
        }
        private void drawMessage()
        {
            // Drawing happens only for an empty list with a message set. The text is centred
            // across the width at a fixed y of 30: width 300 and text 100 wide give x = 100.
            if (Items.Count == 0)
            {
                if (_displayMsg != null)
                {
                    Graphics grfx = this.CreateGraphics();
                    int x,y;
                    x = 0; //left
                    y = 30;
                    x = this.Width;
                    x = (x - grfx.MeasureString(_displayMsg, this.Font).ToSize().Width) / 2;
                    grfx.DrawString(_displayMsg, Font, SystemBrushes.ControlText, x, y);
                    grfx.Dispose();
                }
            }
        }
        /// <summary>
        /// Public so that a caller can attach it to the embedded control's LostFocus event.
        /// </summary>
        public void ViewControl_LostFocus(object sender, System.EventArgs e)
        {
            RemoveEmbeddedControl();
        }
    }
}
