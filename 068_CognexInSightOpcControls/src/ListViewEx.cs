using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// A ListView that adds supports for auto-sizing columns and double-buffering to the standard .NET ListView.
    /// </summary>
    public class ListViewEx : ListView
    {
        private enum LVS_EX : int
        {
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
		    LVS_EX_SIMPLESELECT = 0x00100000  // Also changes overlay rendering to top right for icon mode.
	    };

	    //////////////////////////////////////////////////////////////////////////
	    private enum LVM : int
	    {
		    LVM_FIRST = 0x1000,
		    LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54),
		    LVM_GETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 55),
		    LVM_SETCOLUMNWIDTH = (LVM_FIRST + 30),//(0x101EL)
		    LVM_DELETEITEM = (LVM_FIRST+8),//(0x1008)
		    LVM_DELETEALLITEMS = (LVM_FIRST+9),//(0x1009)
		    LVM_SETITEMTEXT = (LVM_FIRST+116),
		    LVM_SETITEM = (LVM_FIRST+76),
		    LVM_INSERTITEM = (LVM_FIRST+77),
		    LVM_SETVIEW = (LVM_FIRST+142),
		    LVM_GETHEADER = (LVM_FIRST + 31)
	    };

	    //////////////////////////////////////////////////////////////////////////
	    #region / Constants

	    /// <summary>
	    /// Specifies that column width will auto-size based on contents of the column.
	    /// </summary>
	    public const Int32 ColumnWidthAutoSize = -1;

	    //////////////////////////////////////////////////////////////////////////
	    /// <summary>
	    /// Specifies that column width will auto-size based on contents of the column header.
	    /// </summary>
	    public const Int32 ColumnWidthAutoSizeUseHeader = -2;

	    #endregion
	    //////////////////////////////////////////////////////////////////////////

	    #region / P/Invoke

        private enum HDF : int
        {
            HDF_SORTUP      = 0x0400,
            HDF_SORTDOWN    = 0x0200,
        };

        private enum HDI : int
        {
            HDI_FORMAT      = 0x0004,
        };

        private enum HDM : int
        {
            HDM_FIRST       = 0x1200,
            HDM_GETITEM     = (HDM_FIRST + 11),
            HDM_SETITEM     = (HDM_FIRST + 12),
        };

        [StructLayout(LayoutKind.Sequential)]
        private struct HDITEM
        {
            public int mask;
            public int cx;
            [MarshalAs(UnmanagedType.LPTStr)] public string pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public int iSubItem;
            public int iImage;
            public int iOrder;
        };

	    #region / P/Invoke member functions

	    //////////////////////////////////////////////////////////////////////////
	    [DllImport("user32.dll", SetLastError=false)]
	    private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wparam, Int32 lparam);

	    [DllImport("user32.dll", EntryPoint="SendMessage", SetLastError=false)]
	    private static extern IntPtr SendMessageHDITEM(IntPtr hWnd, Int32 Msg, Int32 wParam, ref HDITEM lpvItem);

	    #endregion
	    //////////////////////////////////////////////////////////////////////////
	    #endregion
	    //////////////////////////////////////////////////////////////////////////

	    #region / Public Member Functions

	    //////////////////////////////////////////////////////////////////////////
	    public void SetColumnWidth(int column, int width)
	    {
		    // Negative widths are passed through to the control, where ColumnWidthAutoSize and
		    // ColumnWidthAutoSizeUseHeader request automatic sizing.
		    SendMessage(Handle, (int)LVM.LVM_SETCOLUMNWIDTH, column, width);
	    }

	    //////////////////////////////////////////////////////////////////////////
	    #endregion
	    //////////////////////////////////////////////////////////////////////////
	    #region / Properties

	    //////////////////////////////////////////////////////////////////////////
	    /// <summary>
	    /// Gets or sets a value that indicates whether the column width auto-sizes based on contents of
	    /// the column.
	    /// </summary>
        public bool AutoSizeColumns
        {
		    get { return mAutoSizeColumns; }
		    set
		    {
			    // Turning auto-size on sizes the columns immediately only when a handle exists;
			    // otherwise the next paint does it.
			    if (value && !mAutoSizeColumns && IsHandleCreated)
				    SizeColumnsToFit();

			    mAutoSizeColumns = value;
		    }
        }

        /// <summary>
	    /// Resize columns until our columns auto-size in a space-correct method.
        /// </summary>
        public void SizeColumnsToFit() 
        {		
            // When sizing cannot run yet, auto-size is left requested and mAutoSizeCompleted stays
            // false, so a later paint retries.
            if (!IsHandleCreated || View != View.Details || Width == 0 || Columns.Count == 0) 
            {
                mAutoSizeColumns = true;
                return;
            }

            // Marked done before sizing, so the paint messages raised by resizing columns do not
            // run it again.
            mAutoSizeCompleted = true;
            BeginUpdate();

            int n = Columns.Count;
            // All columns but the last are collapsed first so their widths do not affect the
            // header-based sizing.
            for (int i = 0; i < n - 1; i++) 
                Columns[i].Width = 0;

            SetColumnWidth(n - 1, ColumnWidthAutoSizeUseHeader);
            int pixFill = Width - Columns[n - 1].Width;

            // Column 0 temporarily takes the last column's width so the header sizes below are
            // measured against a full-width layout.
            Columns[0].Width = Width - pixFill;

            int pixFilled = 0;
            for (int i = 1; i < n; i++) {
                SetColumnWidth(i, ColumnWidthAutoSizeUseHeader);
                pixFilled += Columns[i].Width;
            }

            // Column 0 gets the space left after the other columns and the spare width; with Width
            // 400, pixFilled 150 and pixFill 300 it gets -50.
            Columns[0].Width = Width - pixFilled - pixFill;
            EndUpdate();
        }

	    //////////////////////////////////////////////////////////////////////////
	    /// <summary>
	    /// Gets or sets a value indicating whether the control should redraw its surface using a secondary buffer
	    /// to reduce or prevent flicker.
	    /// </summary>
        public virtual bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

	    //////////////////////////////////////////////////////////////////////////
	    #endregion
	    //////////////////////////////////////////////////////////////////////////

	    // A member for our column header width special case
	    int mListWidth = -1;

        /// <summary>
        /// Starts true so the first paint computes the list-mode column width.
        /// </summary>
        bool mColumnWidthUpdateRequired = true;
        bool mAutoSizeColumns;
        bool mAutoSizeCompleted;
        View mLastView;

        private const int WM_PAINT = 15;//(0x000F)

	    #region / Override Member Functions

	    //////////////////////////////////////////////////////////////////////////
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            mLastView = View;
        }

	    //////////////////////////////////////////////////////////////////////////
        protected override void WndProc(ref Message m)
        {
            // Item and view changes only set a flag; the width is recomputed on the next paint
            // rather than once per change.
            switch ((LVM)m.Msg)
            {
                case LVM.LVM_DELETEITEM:
                case LVM.LVM_DELETEALLITEMS:
                case LVM.LVM_SETITEM:
                case LVM.LVM_INSERTITEM:
                case LVM.LVM_SETITEMTEXT:
                case LVM.LVM_SETVIEW:
                    mColumnWidthUpdateRequired = true;
                    break;

                case (LVM)WM_PAINT:
                    // Special case to update col width, for the list view.
                    if (mColumnWidthUpdateRequired || mLastView != View)
                    {
                        mLastView = View;
                        mColumnWidthUpdateRequired = false;
                        UpdateColumnWidth();
                    }

                    // Retries auto-sizing that could not run earlier, for example before the view
                    // was Details.
                    if (mAutoSizeColumns && !mAutoSizeCompleted)
                        SizeColumnsToFit();
                    break;
            }
            // Every message, including those handled above, still reaches the base list view.
            base.WndProc(ref m);
        }

	    //////////////////////////////////////////////////////////////////////////
	    #endregion
	    //////////////////////////////////////////////////////////////////////////

	    #region / Misc privates

	    //////////////////////////////////////////////////////////////////////////
        private void UpdateColumnWidth()
        {
            if (View == View.List)
            {
                int prefWidth = 0;
                Graphics g = CreateGraphics();
                foreach (ListViewItem item in Items)
	            {
		            if (item != null)
		            {
			            // Bounds.Width is not exactly right -- a little too short to show the following icon properly,
			            // so I add 10 pixels to remedy this
			            int itemWidth = (int)g.MeasureString(item.Text, Font).Width + (SmallImageList != null ? SmallImageList.ImageSize.Width : 0) + 10;
			            prefWidth = Math.Max(prefWidth, itemWidth);
		            }
                }
                g.Dispose();
                // mListWidth is never updated from prefWidth here, so any non-negative width is
                // sent each time.
                if (mListWidth != prefWidth)
                {
                    SetColumnWidth(0, prefWidth);
                }
            }
            else
            {
                mListWidth = -1;
            }
        }

	    //////////////////////////////////////////////////////////////////////////
        private void SetExStyles(LVS_EX exStyle, bool enable)
        {
		    LVS_EX lvstyles = (LVS_EX)(int)SendMessage(Handle, (int)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);

		    if (enable)
			    lvstyles |= exStyle;
		    else
			    lvstyles &= ~exStyle;

            // Reads the current extended styles and writes them back, so only the requested bits
            // change.
            SendMessage(Handle, (int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)lvstyles);
	    }

	    //////////////////////////////////////////////////////////////////////////
	    #endregion
	    //////////////////////////////////////////////////////////////////////////
        
        /// <summary>
        /// This method will set the sort effect on a header column (xp theme?)
        /// </summary>
        /// <param name="ColumnIndex"></param>
        /// <param name="Order"></param>
        public void SetSortIcon(int ColumnIndex, SortOrder Order)
        {
            // The sort arrow lives in the header control, so its handle is fetched once for all
            // columns.
            IntPtr hHeader = SendMessage(Handle, (int)LVM.LVM_GETHEADER, 0, 0);
	
	        for(int columnNumber = 0; columnNumber <= Columns.Count - 1; columnNumber++) 
		    {		
                HDITEM hdrItem = new HDITEM();

                // Only the format field is read and written, leaving text and width unchanged.
                hdrItem.mask = (int)HDI.HDI_FORMAT;

                //get the current format of the column header
                SendMessageHDITEM(hHeader, (int)HDM.HDM_GETITEM, columnNumber, ref hdrItem);

                // The two sort flags are exclusive; every other column, or all columns for
                // SortOrder.None, has both cleared.
                if(Order != SortOrder.None && columnNumber == ColumnIndex)
			    {
				    switch(Order)
				    {
					    case SortOrder.Ascending:
                            hdrItem.fmt &= ~((int)HDF.HDF_SORTDOWN);
                            hdrItem.fmt |= (int)HDF.HDF_SORTUP;
						    break;
					    case SortOrder.Descending:
                            hdrItem.fmt &= ~((int)HDF.HDF_SORTUP);
						    hdrItem.fmt |= (int)HDF.HDF_SORTDOWN;
						    break;
				    }
			    }
			    else
			    {
                    hdrItem.fmt &= ~((int)HDF.HDF_SORTDOWN | (int)HDF.HDF_SORTUP);
			    }
			
                 //update the format of the column header
                SendMessageHDITEM(hHeader, (int)HDM.HDM_SETITEM, columnNumber, ref hdrItem);
            }
        }

    }
}
