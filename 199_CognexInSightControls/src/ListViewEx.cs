using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.InSight.Controls {
    /// <summary>
    /// Customization and extension to the standard System.Windows.Forms.ListView class.
    /// </summary>
    /// <remarks>
    /// Includes fixes to the column AutoSize feature, and the ability to set sort icons
    /// on the header columns.
    /// </remarks>
    public class ListViewEx : ListView {

        #region Native Methods & Structures

        /// <summary>
        /// Win32 paint message. WndProc casts it to LVM because its switch is typed on that enum.
        /// </summary>
        private const int WM_PAINT = 15;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wparam, int lparam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageHDITEM(IntPtr hWnd, int Msg, int wParam, ref HDITEM lpvItem);

        private enum LVM {
            LVM_FIRST = 0x1000,
            LVM_SETEXTENDEDLISTVIEWSTYLE = LVM_FIRST + 54,
            LVM_GETEXTENDEDLISTVIEWSTYLE = LVM_FIRST + 55,
            LVM_SETCOLUMNWIDTH = LVM_FIRST + 30,
            LVM_DELETEITEM = LVM_FIRST + 8,
            LVM_DELETEALLITEMS = LVM_FIRST + 9,
            LVM_SETITEMTEXT = LVM_FIRST + 116,
            LVM_SETITEM = LVM_FIRST + 76,
            LVM_INSERTITEM = LVM_FIRST + 77,
            LVM_SETVIEW = LVM_FIRST + 142,
            LVM_GETHEADER = LVM_FIRST + 31,
        }

        private enum HDM {
            HDM_GETITEM = 0x1200 + 11,
            HDM_SETITEM = 0x1200 + 12,
        }

        /// <summary>
        /// Width values for LVM_SETCOLUMNWIDTH. -1 sizes a column to its widest item. -2 also fits
        /// the header text, and on the last column it fills the remaining client width.
        /// </summary>
        public const int ColumnWidthAutoSize = -1;
        public const int ColumnWidthAutoSizeUseHeader = -2;

        [Flags]
        private enum LVS_EX {
            LVS_EX_GRIDLINES = 0x00000001,
            LVS_EX_SUBITEMIMAGES = 0x00000002,
            LVS_EX_CHECKBOXES = 0x00000004,
            LVS_EX_TRACKSELECT = 0x00000008,
            LVS_EX_HEADERDRAGDROP = 0x00000010,
            LVS_EX_FULLROWSELECT = 0x00000020, // applies to report mode only
            LVS_EX_ONECLICKACTIVATE = 0x00000040,
            LVS_EX_TWOCLICKACTIVATE = 0x00000080,
            LVS_EX_FLATSB = 0x00000100,
            LVS_EX_REGIONAL = 0x00000200,
            LVS_EX_INFOTIP = 0x00000400, // listview does InfoTips for you
            LVS_EX_UNDERLINEHOT = 0x00000800,
            LVS_EX_UNDERLINECOLD = 0x00001000,
            LVS_EX_MULTIWORKAREAS = 0x00002000,
            LVS_EX_LABELTIP = 0x00004000, // listview unfolds partly hidden labels if it does not have infotip text
            LVS_EX_BORDERSELECT = 0x00008000, // border selection style instead of highlight
            LVS_EX_DOUBLEBUFFER = 0x00010000,
            LVS_EX_HIDELABELS = 0x00020000,
            LVS_EX_SINGLEROW = 0x00040000,
            LVS_EX_SNAPTOGRID = 0x00080000,  // Icons automatically snap to grid.
            LVS_EX_SIMPLESELECT = 0x00100000, // Also changes overlay rendering to top right for icon mode. 
        }

        [Flags]
        private enum HDF {
            HDF_SORTUP = 0x0400,
            HDF_SORTDOWN = 0x0200,
        }

        [Flags]
        private enum HDI {
            HDI_FORMAT = 0x0004,
        }

        /// <summary>
        /// Field order and types must match the native header item, since it is passed by reference
        /// to SendMessage. Only mask and fmt are used here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct HDITEM {
            public int mask;
            public int cx;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public int iSubItem;
            public int iImage;
            public int iOrder;
        }

        /// <summary>
        /// Reading Handle creates the window if it does not exist yet.
        /// </summary>
        public void SetColumnWidth(int column, int width) {
            SendMessage(Handle, (int)LVM.LVM_SETCOLUMNWIDTH, column, width);
        }

        #endregion

        #region Fields

        private int mListWidth = -1;
        private bool mColumnWidthUpdateRequired = true;
        private bool mAutoSizeColumns;
        private bool mAutoSizeCompleted;
        private View mLastView;

        #endregion

        #region Public members

        public bool AutoSizeColumns {
            get {
                return mAutoSizeColumns;
            }

            set {
                // Sizing runs at once only on a false-to-true change with a live handle. Otherwise
                // it is left to the next WM_PAINT, which keeps retrying while mAutoSizeCompleted
                // is false.
                if ((value) && (!mAutoSizeColumns) && IsHandleCreated) {
                    SizeColumnsToFit();
                }
                mAutoSizeColumns = value;
            }
        }

        /// <summary>
        /// Resizes all columns of a list view control in details view to fit their contents and header text
        /// </summary>
        public void SizeColumnsToFit() {

            if ((!this.IsHandleCreated) || (View != View.Details) || (this.Width == 0)) {
                // After the control handle is created, there's a GDI+ WMPaint that resets the column widths
                // to the default widths, so we need to do this the next time we get a WM_PAINT
                mAutoSizeColumns = true;
                return;
            }

            if (Columns.Count == 0) {
                return;
            }

            // Set before the work so later paints stop calling this. After the first run, only
            // explicit calls resize again.
            mAutoSizeCompleted = true;

            // Setting column width programmatically will trigger ListView.LayoutColumns (internal method)
            // which will, in turn, raise ListView.ColumnWidthChanged event. ListView will do this even if
            // the new width is identical to the old. Following call to BeginUpdate suppresses this behavior
            // and allows us to not handle this event at all instead of either checking new width for validity
            // or saving list of items which should be relaid out.
            BeginUpdate();
            // Set column widths to text length or column header width.
            int nbrCols = Columns.Count;

            // All but last column shrinked to nearly zero size will not be auto-sized to their contents.
            for (int i = 0; i < nbrCols - 1; i++) {
                Columns[i].Width = 0;
            }
            // With every other column at zero, the last column stretches to the full usable width,
            // so lastColWidth measures it. At least one column is required, which the check above
            // ensures.
            SetColumnWidth(nbrCols - 1, ColumnWidthAutoSizeUseHeader);

            int lastColWidth = Columns[nbrCols - 1].Width;
            // totalWidth is the part of Width no column can use. For example, Width 400 and a
            // filled last column of 380 give 20.
            int totalWidth = Width - lastColWidth;
            // Column 0 takes the usable width first. The last column, auto-sized again in the loop
            // below, then has no slack to fill and gets only its content or header width.
            Columns[0].Width = Width - totalWidth;
            int totalColWidth = 0;
            for (int i = 1; i < nbrCols; i++) {
                SetColumnWidth(i, ColumnWidthAutoSizeUseHeader);
                totalColWidth += Columns[i].Width;
            }
            // Column 0 absorbs whatever is left. For example, 400 - (60 + 90) - 20 = 230 for two
            // other columns of 60 and 90.
            Columns[0].Width = Width - totalColWidth - totalWidth;
            EndUpdate();
        }

        /// <summary>
        /// Enables WM_PRINTCLIENT message handling allowing for flicker-less redraw for
        /// cooperating applications.
        /// </summary>
        public virtual bool DoubleBuffered {
            // Hides the protected Control.DoubleBuffered with a public property so callers outside
            // the class can set it.
            get {
                return base.DoubleBuffered;
            }

            set {
                base.DoubleBuffered = value;
            }
        }

        /// <summary>
        /// Visits every column: only ColumnIndex gets an arrow and all others are cleared. So
        /// SortOrder.None, or an index outside the columns, clears every arrow. The arrows show
        /// only with version 6 of the common controls.
        /// </summary>
        public void SetSortIcon(int ColumnIndex, SortOrder Order) {

            // Set column index mask on header control
            IntPtr hHeader = (System.IntPtr)SendMessage(this.Handle, (int)LVM.LVM_GETHEADER, 0, 0);

            for (int Col = 0; Col <= Columns.Count - 1; Col++) {

                HDITEM hditem = new HDITEM();
                // HDI_FORMAT limits the get and set to fmt. Reading fmt first keeps alignment and
                // other format bits, so only the sort bits change.
                hditem.mask = (int)HDI.HDI_FORMAT;
                SendMessageHDITEM(hHeader, (int)HDM.HDM_GETITEM, Col, ref hditem);

                if (Order != SortOrder.None && Col == ColumnIndex) {
                    switch (Order) {
                        case SortOrder.Ascending:
                            // The opposite flag is cleared first so both arrows are never set
                            // together.
                            hditem.fmt = hditem.fmt & ~(int)HDF.HDF_SORTDOWN;
                            hditem.fmt = hditem.fmt | (int)HDF.HDF_SORTUP;
                            break;
                        case SortOrder.Descending:
                            hditem.fmt = hditem.fmt & ~(int)HDF.HDF_SORTUP;
                            hditem.fmt = hditem.fmt | (int)HDF.HDF_SORTDOWN;
                            break;
                    }
                } else {
                    hditem.fmt = hditem.fmt & ~((int)HDF.HDF_SORTDOWN | (int)HDF.HDF_SORTUP);
                }
                SendMessageHDITEM(hHeader, (int)HDM.HDM_SETITEM, Col, ref hditem);
            }
        }

        #endregion

        #region Private methods

        private void SetExStyles(LVS_EX exStyle, bool enable) {
            // Read-modify-write keeps the extended styles not named in exStyle.
            LVS_EX st = (LVS_EX)SendMessage(this.Handle, (int)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
            if (enable) {
                st = st | exStyle;
            } else {
                st = st & ~exStyle;
            }
            SendMessage(this.Handle, (int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)st);
        }

        protected override void OnHandleCreated(System.EventArgs e) {
            base.OnHandleCreated(e);

            mLastView = View;

        }

        /// <summary>
        /// Capture window messages (in overriden WndProc) and affect the resizing of list view columns and setting of column numbers
        /// </summary>
        protected override void WndProc(ref Message m) {
            LVM msg = (LVM)m.Msg;

            switch (msg) {
                case LVM.LVM_DELETEITEM:
                case LVM.LVM_DELETEALLITEMS:
                case LVM.LVM_SETITEM:
                case LVM.LVM_INSERTITEM:
                case LVM.LVM_SETITEMTEXT:
                case LVM.LVM_SETVIEW:
                    // These only mark the width as stale. It is recomputed once on the next paint,
                    // so a batch of inserts is measured once.
                    mColumnWidthUpdateRequired = true;
                    break;
                case (LVM)WM_PAINT:
                    // Done before base.WndProc so the new width is in place for the paint being
                    // handled.
                    if (mColumnWidthUpdateRequired || mLastView != View) {
                        mLastView = View;
                        mColumnWidthUpdateRequired = false;
                        UpdateColumnWidth();
                    }
                    if (mAutoSizeColumns && !mAutoSizeCompleted) {
                        SizeColumnsToFit();
                    }
                    break;
            }
            // Every message, including the ones above, still reaches the base ListView.
            base.WndProc(ref m);
        }

        /// <summary>
        /// In List view the first column's width sets the spacing of all items. It is set to the
        /// widest item: text width + small icon width + 10 pixels, e.g. 90 + 16 + 10 = 116. An
        /// empty list gives 0.
        /// </summary>
        private void UpdateColumnWidth() {
            // Can only call in list view mode...

            if (View == View.List) {
                int iWidth = 0;

                Graphics g = this.CreateGraphics();

                for (int i = 0; i < Items.Count; i++) {
                    ListViewItem li = Items[i];

                    if ((object)li != null) {
                        int imageWidth = this.SmallImageList != null ? this.SmallImageList.ImageSize.Width : 0;
                        int iTextWidth = (int)g.MeasureString(li.Text, Font).Width + imageWidth + 10;
                        iWidth = Math.Max(iWidth, iTextWidth);
                    }
                }

                g.Dispose();

                if (mListWidth != iWidth) {
                    SetColumnWidth(0, iWidth);
                }

            } else {
                // Leaving List view resets the cached width.
                mListWidth = -1;
            }
        }

        #endregion

    }

}
