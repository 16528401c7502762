/*
 * Holds one sheet's layout state: sheet-level row heights and column widths, per-cell dialog grid
 * sizes, and a normal and a custom view, one of which is current. Sizes are defaulted lazily.
 * ReadTags reads them back from tag collections, and WriteTags turns them into row, column, sheet
 * and cell tags sent through the SolmetorIspClient's tag handler. Setters clone and store their
 * input, then try to send it; if that throws SolmetorInSightLockedException, the send is
 * remembered and replayed by HandleCachedRequest. The row and column counts must be set, by
 * ReadBinary or Update, before RowHeights or ColumnWidths is first read, because those arrays are
 * sized from the counts only once.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Data.Implementation;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
	[Serializable]
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorSheetInfo : MarshalByRefObject, ISolmetorSheet
	{
		/// <summary>
		/// Key under which WriteTags stores the custom view's active range as text in this sheet's
		/// tag, and which ReadTags parses back.
		/// </summary>
		private const string CustomViewRange = "CVR";
		/// <summary>
		/// Sheet tag key for the custom view's bounds rectangle, written by WriteTags and read by
		/// ReadTags.
		/// </summary>
		private const string CustomViewBounds = "CVB";
		private const string CustomViewImageBounds = "CVIC";

		/// <summary>
		/// Backing delegate for CurrentViewChanged; NonSerialized keeps subscribers out of a
		/// serialized copy.
		/// </summary>
		[NonSerialized]
		private EventHandler mCurrentViewChanged;

		#region private fields
		/// <summary>
		/// Client that tags and sheet updates go through. It is null for instances made by the copy
		/// or view constructors, which makes IsConnected false and makes WriteTags and
		/// WriteSheetTags return at once.
		/// </summary>
		[NonSerialized]
		private readonly SolmetorIspClient mIsp;
		/// <summary>
		/// Stays -1 until it is set. Initialize gives the views a default active range only when
		/// the index is zero or more, and until then SheetName falls back to "Sheet -1".
		/// </summary>
		private int mSheetIndex = -1;
		private SolmetorSheetDefinition mSheetDefinition;
		private string mSheetName = "";
		internal const string TempFilePrefix = "~isetmp";
		private readonly bool mCustomConditionalRefresh;
		private readonly SolmetorCellLocation mCustomConditionalRefreshLocation;
		private bool mCustomDisplayImage = true, mCustomDisplayGraphics = true,
			mCustomDisplayOverlay = true;
		private SolmetorView mNormalView;
		private SolmetorView mCustomView;
		/// <summary>
		/// Chooses which view CurrentView returns; false means the normal view.
		/// </summary>
		private bool mIsCustomView;
		private int mNumRows;
		private int mNumCols;
		/// <summary>
		/// Sheet-level pixel sizes, created lazily by RowHeights and ColumnWidths and filled with
		/// defaults.
		/// </summary>
		private int[] mRowHeights;
		private int[] mColumnWidths;
		/// <summary>
		/// Keyed by SolmetorCellLocation; each value is an int[2][] with row sizes at RowArray
		/// (MaxDialogRows entries) and column sizes at ColumnArray (MaxDialogColumns entries).
		/// </summary>
		private readonly Hashtable mDialogRowColumnSizes = new Hashtable();
		/// <summary>
		/// Set when a size change could not be sent because the send threw the locked exception;
		/// HandleCachedRequest resends and clears it.
		/// </summary>
		private bool mCachedNewRowOrColumnSizeRequest;
        #endregion
		static readonly TraceSwitch mSwitch =
			new TraceSwitch(SolmetorJobInfo.TraceSwitchName, string.Empty);

        // For conversion between scaled units and pixels
        private const int RowPixelsPerUnit = 20;
		/// <summary>
		/// Pixels = units * 6 + 4 for non-negative units, so 10 column units come to 64 pixels.
		/// </summary>
		private const int ColumnPixelsPerUnit = 6;
		private const int ColumnPixelsExtra = 4;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public const int DefaultRowPixels = RowPixelsPerUnit;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public const int DefaultColumnPixels = 64;

		/// <summary>
		/// Dialog grids hold exactly 20 rows and 10 columns; SetRowHeights and SetColumnWidths
		/// reject other lengths for dialog locations.
		/// </summary>
		private const int MaxDialogRows = 20;
		private const int MaxDialogColumns = 10;
		/// <summary>
		/// Indexes into each int[2][] value of mDialogRowColumnSizes.
		/// </summary>
		private const int RowArray = 0;
		private const int ColumnArray = 1;
		/// <summary>
		/// Key on row and column tags that holds a non-default pixel size; StorePixelSizes removes
		/// it for default sizes.
		/// </summary>
		private const string RowColumnSizeKey = "S";
		/// <summary>
		/// Cell tag keys that hold a dialog's row-height and column-width arrays.
		/// </summary>
		private const string DialogRowSizesKey = "RS";
		private const string DialogColumnSizesKey = "CS";

		#region consructors
		/// <summary>
		/// Leaves the sheet definition and both views null; Initialize must run before the views
		/// are used.
		/// </summary>
		internal SolmetorSheetInfo (SolmetorIspClient isp)
		{
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                "SolmetorSheetInfo(isp)");
			mIsp = isp;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorSheetInfo (SolmetorSheetInfo sheetInfo)
		{
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                "SolmetorSheetInfo(sheetInfo)");
			// Copies all layout state except the client, which stays null, so the copy never sends
			// anything. Views are duplicated through their own copy constructor, while the sheet
			// definition is shared by reference.
			mSheetName = sheetInfo.mSheetName;
			mCustomConditionalRefresh = sheetInfo.mCustomConditionalRefresh;
			mCustomConditionalRefreshLocation = sheetInfo.mCustomConditionalRefreshLocation;
			mCustomDisplayImage = sheetInfo.mCustomDisplayImage ;
			mCustomDisplayGraphics = sheetInfo.mCustomDisplayGraphics ;
			mCustomDisplayOverlay = sheetInfo.mCustomDisplayOverlay;
			mNormalView = new SolmetorView(sheetInfo.mNormalView) ;
			mCustomView = new SolmetorView(sheetInfo.mCustomView); 
			mIsCustomView = sheetInfo.mIsCustomView;
			mNumRows = sheetInfo.mNumRows;
			mNumCols = sheetInfo.mNumCols;
			mSheetIndex = sheetInfo.mSheetIndex;
			mSheetDefinition = sheetInfo.mSheetDefinition;
			if (sheetInfo.mRowHeights != null)
			{
				mRowHeights = (int[]) sheetInfo.RowHeights.Clone ();
			}
			if (sheetInfo.mColumnWidths !=null)
			{
				mColumnWidths = (int[]) sheetInfo.mColumnWidths.Clone ();
			}
			foreach (DictionaryEntry kvp in sheetInfo.mDialogRowColumnSizes)
			{ 
				// Clone of the jagged array copies only the outer pair, so the inner arrays stay
				// shared with the source; the setters replace inner arrays whole rather than
				// writing into them.
				mDialogRowColumnSizes [kvp.Key] = ((int[][])kvp.Value).Clone (); 
			}
		}

		/// <summary>
		/// Builds the sheet definition from the current index and name, then both views on it. Call
		/// this after the index, name and counts are in place, since the default active range is
		/// built from NumRows and NumColumns.
		/// </summary>
		internal void Initialize ()
		{
			Trace.WriteLineIf (mSwitch.TraceVerbose, "Initialize");
			mSheetDefinition = new SolmetorSheetDefinition (mSheetIndex, mSheetName);
			mNormalView = new SolmetorView (false, mIsp, SheetDefinition);
			mCustomView = new SolmetorView (true, mIsp, SheetDefinition);
			if (SheetIndex >= 0)
			{
				SolmetorCellRange cr = new SolmetorCellRange (SheetDefinition, 0, 0, 
					NumRows, NumColumns);
				mNormalView.DefaultActiveRange = cr;
				mCustomView.DefaultActiveRange = cr;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal SolmetorSheetInfo (SolmetorView customView, SolmetorView normalView)
		{
			// Sets only the two views; the sheet definition and the client stay null.
			Trace.WriteLineIf (mSwitch.TraceVerbose, "SolmetorSheetInfo(customView,normalView)");
			mNormalView = normalView;
			mCustomView = customView;
		}
		#endregion

		public event EventHandler CurrentViewChanged
		{
			add
			{
				mCurrentViewChanged += value;
			}
			remove
			{
				mCurrentViewChanged -= value;
			}
		}

		private void OnCurrentViewChanged ()
		{
			// Copying the delegate to a local before the null check means an unsubscribe on
			// another thread between the check and the call cannot cause a null invocation.
			EventHandler chgdHndlr = mCurrentViewChanged;
			if (chgdHndlr != null)
			{
				chgdHndlr (this, EventArgs.Empty);
			}
		}

		#region ICVSSheet Members
		public string SheetName
		{
			get
			{
				// Falls back to "Sheet " plus the index when no name is stored, so index 2 gives
				// "Sheet 2".
				return (!String.IsNullOrEmpty(mSheetName)) 
					? mSheetName : "Sheet " + mSheetIndex;
			}
		}

		public int SheetIndex
		{
			get
			{
				return mSheetIndex;
			}
			set
			{
				// Stores only the index; the sheet definition and views built by Initialize are
				// not rebuilt.
				if (mSheetIndex != value)
				{
					mSheetIndex = value;
				}
			}
		}

        public SolmetorSheetDefinition SheetDefinition
        {
            get
            {
                return mSheetDefinition;
            }
        }

		public int NumRows
		{
			get
			{
				return mNumRows;
			}
		}

		public int NumColumns
		{
			get
			{
				return mNumCols;
			}
		}
		#endregion

		internal void Update(SolmetorSheetInfo si)
		{
			// Copies the name and counts only. It reads si.SheetName, so a fallback such as "Sheet
			// 2" becomes the stored name here. Size arrays that already exist are not resized.
			mSheetName = si.SheetName;
			mNumRows = si.NumRows;
			mNumCols = si.NumColumns;
		}

		internal void HandleCachedRequest()
		{
			// Replays a send that failed with the locked exception. It always passes true, so the
			// sheet info update goes out even when the cached change was to a dialog grid.
			if (mCachedNewRowOrColumnSizeRequest)
			{
				SendNewRowOrColumnSizes (true);
				mCachedNewRowOrColumnSizeRequest = false;
			}
		}

		internal void SetIsCustomView(bool value)
		{
			// Unlike ISolmetorSheet.SwitchCurrentView, this does not raise CurrentViewChanged.
			mIsCustomView = value;
		}

		public int[] RowHeights
		{
			get
			{
				// The array is created on first read with NumRows entries of DefaultRowPixels and
				// then kept. The returned array is the live storage, so callers that write into it
				// change the sheet's heights directly.
				if (mRowHeights == null)
				{
					mRowHeights = new int[NumRows];
					for (int i = 0; i < mRowHeights.Length; i++)
					{
						mRowHeights[i] = DefaultRowPixels;
					}
				}
				return mRowHeights;
			}
		}

		public int [] ColumnWidths
		{
			get
			{
				// Created on first read with NumColumns entries of DefaultColumnPixels; the
				// returned array is the live storage.
				if (mColumnWidths == null)
				{
					mColumnWidths = new int [NumColumns];
					for (int i = 0; i < mColumnWidths.Length; i++)
					{
						mColumnWidths[i] = DefaultColumnPixels;
					}
				}
				return mColumnWidths;
			}
		}

		#region SolmetorSheetInfo Interface for LabelGrabber Dialogs
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public int [] GetRowHeights(SolmetorCellRange activeRange)
		{
			// A range whose starting row lies inside the sheet reads the sheet-level heights; any
			// other range is treated as a dialog grid keyed by its location. Example: with 10
			// rows, Row 8 and Rows 5 copy heights 8 and 9 and pad the last three entries with 20.
			Trace.WriteLineIf(mSwitch.TraceVerbose, "GetRowHeights " +
				activeRange.ToString (SheetToStringOptions.Name, false, false, false, false ));
			if (activeRange.Row < NumRows)
			{
				if (activeRange.Row < 0 || activeRange.Rows < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				int[] rheights = new int[activeRange.Rows];
				int last = Math.Min(activeRange.Rows, RowHeights.Length - 
					activeRange.Row);
				Array.Copy(RowHeights, activeRange.Row, rheights, 0, last);
				while (last < rheights.Length)
				{
					rheights[last++] = DefaultRowPixels;
				}
				return rheights;
			}
			// A dialog location with no stored sizes gets 20 default heights.
			int[][] rowsCols = (int[][]) mDialogRowColumnSizes[activeRange.Location];
			if (rowsCols != null)
			{
				return (int []) rowsCols[RowArray].Clone();
			}
			else
			{
				int [] rheights = new int[20];
				for (int i = 0; i < 20; i ++)
					rheights[i] = DefaultRowPixels;
				return rheights;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void SetRowHeights (SolmetorCellRange activeRange, int [] rowHeights)
		{
			// In-sheet ranges copy into the live RowHeights from the range's first row, at most to
			// the sheet's end; rowHeights must then hold at least that many entries or Array.Copy
			// throws. Dialog locations need exactly MaxDialogRows entries.
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SetRowHeights " +
				activeRange.ToString (SheetToStringOptions.Name, false, false, false, false ));
			if (rowHeights == null)
			{
				throw new ArgumentNullException ();
			}
			// Cloning keeps later changes to the caller's array from reaching the stored sizes.
			rowHeights = (int[]) rowHeights.Clone();
			// Only in-sheet changes ask SendNewRowOrColumnSizes to send the sheet info update as
			// well.
			bool update = false;
			if (activeRange.Row < NumRows)
			{
				if (activeRange.Row < 0 || activeRange.Rows < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				int count = Math.Min (RowHeights.Length - activeRange.Row, activeRange.Rows);
				Array.Copy (rowHeights, 0, RowHeights, activeRange.Row, count);
				update = true;
			}
			else
			{
				if (rowHeights.Length != MaxDialogRows)
				{
					throw new ArgumentException (
						string.Format (Resources.InSight.JobInfoRowHeightException,
						MaxDialogRows.ToString(System.Globalization.CultureInfo.InvariantCulture)
						), "rowHeights");
				}
				int[][] rowsCols = (int[][]) mDialogRowColumnSizes[activeRange.Location];
				if (rowsCols == null)
				{
					// A new dialog entry gets default column widths, so both halves of the pair
					// are non-null for WriteTags and GetColumnWidths.
					rowsCols = new int[2][];
					rowsCols[ColumnArray] = new int[MaxDialogColumns];
					for (int i = 0; i < MaxDialogColumns; i ++)
					{
						rowsCols[ColumnArray][i] = DefaultColumnPixels;
					}
					mDialogRowColumnSizes[activeRange.Location] = rowsCols;
				}
				rowsCols[RowArray] = rowHeights;
			}
			try
			{
				SendNewRowOrColumnSizes (update);
			}
			catch (SolmetorInSightLockedException)
			{
				// The change is already stored locally; only the send is deferred, to be replayed
				// by HandleCachedRequest.
				mCachedNewRowOrColumnSizeRequest = true;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public int [] GetColumnWidths(SolmetorCellRange activeRange)
		{
			// Works like GetRowHeights, but the in-sheet or dialog choice is still made on the
			// range's row, while copying uses its column and column count. Example: with 8
			// columns, Column 6 and Columns 4 copy widths 6 and 7 and pad two entries with 64.
			Trace.WriteLineIf(mSwitch.TraceVerbose, "GetColumnWidths " +
				activeRange.ToString (SheetToStringOptions.Name, false, false, false, false ));
			if (activeRange.Row < NumRows)
			{
				if (activeRange.Column < 0 || activeRange.Columns < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				int [] cwidths = new int [activeRange.Columns];
				int last = Math.Min (activeRange.Columns, ColumnWidths.Length - 
					activeRange.Column);
				Array.Copy (ColumnWidths, activeRange.Column, cwidths, 0, last);
				while (last < cwidths.Length)
				{
					cwidths [last++] = DefaultColumnPixels;
				}
				return cwidths;
			}
			int[][] rowsCols = (int[][]) mDialogRowColumnSizes[activeRange.Location];
			if (rowsCols != null)
			{
				return (int[]) rowsCols[ColumnArray].Clone();
			}
			else
			{
				int [] cwidths = new int[MaxDialogColumns];
				for (int i = 0; i < MaxDialogColumns; i ++)
					cwidths[i] = DefaultColumnPixels;
				return cwidths;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void SetColumnWidths(SolmetorCellRange activeRange, int[] columnWidths)
		{
			// Mirrors SetRowHeights for columns; the in-sheet test again uses the range's row, and
			// dialog locations need exactly MaxDialogColumns entries.
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SetColumnWidths " +
				activeRange.ToString (SheetToStringOptions.Name, false, false, false, false ));
			if (columnWidths == null)
			{
				throw new ArgumentNullException ();
			}
			columnWidths = (int[]) columnWidths.Clone();
			bool update = false;
			if (activeRange.Row < NumRows)
			{
				if (activeRange.Column < 0 || activeRange.Columns < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				int count = Math.Min (ColumnWidths.Length - activeRange.Column, 
					activeRange.Columns);
				Array.Copy (columnWidths, 0, ColumnWidths, activeRange.Column, count);
				update = true;
			}
			else
			{
				if (columnWidths.Length != MaxDialogColumns)
				{
					throw new ArgumentException (
						string.Format (Resources.InSight.JobInfoColumnWidthException,
						MaxDialogColumns.ToString(System.Globalization.CultureInfo.InvariantCulture)
						), "columnWidths");
				}
				int[][] rowsCols = (int[][]) mDialogRowColumnSizes[activeRange.Location];
				if (rowsCols == null)
				{
					// A new dialog entry gets default row heights, so the row half is never null.
					rowsCols = new int[2][];
					rowsCols[RowArray] = new int[MaxDialogRows];
					for (int i = 0; i < MaxDialogRows; i ++)
					{
						rowsCols[RowArray][i] = DefaultRowPixels;
					}
					mDialogRowColumnSizes[activeRange.Location] = rowsCols;
				}
				rowsCols[ColumnArray] = columnWidths;
			}
			try
			{
				SendNewRowOrColumnSizes (update);
			}
			catch (SolmetorInSightLockedException)
			{
				mCachedNewRowOrColumnSizeRequest = true;
			}
		}
		#endregion

		internal void WriteTags ()
		{
			// Turns all size state into tags and sends them in one call: row and column tags from
			// StorePixelSizes, this sheet's tag with the custom view range and bounds, and one
			// cell tag per dialog location. Existing tags are reused, so other keys they carry are
			// kept.
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                string.Format("SolmetorSheetInfo({0}).WriteTags",SheetIndex));
			if (mIsp == null || mIsp.Results == null) // SolmetorCamera files don't have results
			{return;}
			// Write LabelGrabberTags
			SolmetorRowColumnTagCollection rTags = StorePixelSizes (
				mIsp.Results.RowTags, RowHeights, DefaultRowPixels);
			SolmetorRowColumnTagCollection cTags = StorePixelSizes (
				mIsp.Results.ColumnTags, ColumnWidths, DefaultColumnPixels);

			// Write custom range tags
			SolmetorSheetTagCollection sTags = new SolmetorSheetTagCollection ();
			// Reuses the sheet's current tag when the results hold one; otherwise a new empty tag
			// is made for this sheet.
			SolmetorSheetTag st = mIsp.Results.SheetTags.GetTag (SheetIndex);
			if (st == null)
			{
				st = new SolmetorSheetTag (SheetDefinition, null);
			}
			if (st != null)
			{
				st[CustomViewRange] = mCustomView.ActiveRange.ToString 
					(SheetToStringOptions.Name, false, false, false, false);
                SolmetorJobInfo.WriteRectangle(st, CustomViewBounds, mCustomView.Bounds);
				sTags.Add (st);
			}

			SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection ();
			foreach (DictionaryEntry kvPair in mDialogRowColumnSizes)
			{
				// Write label grabber tags
				SolmetorCellLocation cl = (SolmetorCellLocation) kvPair.Key;
				// Extracts tags for a one-cell range and takes the first entry as that location's
				// tag.
				SolmetorCellTag ct = 
					mIsp.Results.CellTags.ExtractCellTags (new SolmetorCellRange(cl), true)[0];
				int[][] rowsCols = (int[][]) kvPair.Value;
				ct[DialogRowSizesKey] = rowsCols[RowArray];
				ct[DialogColumnSizesKey] = rowsCols[ColumnArray];
				cellTags.Add (ct);
			}

			mIsp.TagHandler.SendTagsAndGetNewResults(null, sTags, cellTags, 
                rTags, cTags, false);
		}

		private SolmetorRowColumnTagCollection StorePixelSizes (SolmetorRowColumnTagCollection tags, 
			int[] sizes, int defaultSize)
		{
			// Produces one tag for each index from 0 to sizes.Length - 1. Tags already present for
			// this sheet are split into single-index copies so their other keys survive, gaps get
			// fresh tags, and tags for other sheets are dropped. Each add is paired with i++ from
			// 0, so res[k] always describes index k, which lets the last loop index res by
			// position. Example: five sizes and one tag covering 1..2 give a new tag at 0, copies
			// at 1 and 2, and new tags at 3 and 4.
			SolmetorRowColumnTagCollection res = 
				new SolmetorRowColumnTagCollection (tags.mIsRow);

			int i = 0;
			foreach (SolmetorRowColumnTag tag in tags)
			{
				if (tag.Sheet.Index == SheetDefinition.Index)
				{
					// Fills gaps before this tag without going past the last size index; a tag
					// that lies wholly before i adds nothing.
					while (i < tag.First && i < sizes.Length)
					{
						SolmetorRowColumnTag ct = new SolmetorRowColumnTag (tags.mIsRow, 
							SheetDefinition, i, 1);
						res.Add (ct);
						i++;
					}
					while (i >= tag.First && i <= tag.Last)
					{
						SolmetorRowColumnTag ct = new SolmetorRowColumnTag (tag);
						ct.mFirst = i;
						ct.mTotal = 1;
						res.Add (ct);
						i++;
					}
				}
			}
			while (i < sizes.Length)
			{
				SolmetorRowColumnTag ct = new SolmetorRowColumnTag (tags.mIsRow, 
					SheetDefinition, i, 1);
				res.Add (ct);
				i++;
			}
			// Default sizes drop the key, so only changed entries carry a size: a 30-pixel row
			// stores 30, while a 20-pixel row stores nothing.
			for (i = 0; i < sizes.Length; i++)
			{
				SolmetorRowColumnTag ct = res [i];
				if (sizes[i] == defaultSize)
				{
					ct.Remove (RowColumnSizeKey);
				}
				else
				{
					ct [RowColumnSizeKey] = sizes[i];
				}
			}
			return res;
		}

		private void ExtractPixelSizes (SolmetorRowColumnTagCollection tags, int[] sizes)
		{
			// Writes each tag's int size over its whole First..Last range, whichever sheet the tag
			// belongs to. Tags without an int size leave entries untouched, and tag ranges must
			// lie within sizes.
			foreach (SolmetorRowColumnTag tag in tags)
			{
					object val = tag [RowColumnSizeKey];
					if (val is int)
					{
						for (int i = tag.First; i <= tag.Last; i++)
						{
							sizes[i] = (int) val; 
						}
					}
			}
		}

		private void SendNewRowOrColumnSizes (bool sendSheetInfo)
		{
			// Does nothing when not connected, so changes stay local. CheckBusy runs outside the
			// try, so its exceptions are not wrapped.
			if (IsConnected)
			{
				mIsp.CheckBusy ();
				try
				{
					WriteTags ();
					mIsp.SendSheetInfoUpdate (sendSheetInfo, this);
				}
				catch (SolmetorException)
				{
					// Solmetor exceptions pass through unchanged so callers can still catch the locked
					// case; anything else is wrapped as a network error.
					throw;
				}
				catch (Exception ex)
				{
					throw new SolmetorNetworkException (ex);
				}
			}
		}

		private bool IsConnected
		{
			get
			{
				// Needs both a client and a state other than NotConnected.
				return mIsp != null && mIsp.State != SolmetorInSightState.NotConnected;
			}
		}

		private bool AreEqual (int[] a, int[] b)
		{
            // Both arrays must be non-null; the callers pass RowHeights and ColumnWidths, which
            // are created on read.
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
		}	

		#region ISolmetorSheet Members

		SolmetorView ISolmetorSheet.NormalView
		{
			get 
			{
				return (SolmetorView) mNormalView;
			}
		}

		SolmetorView ISolmetorSheet.CustomView
		{
			get 
			{
				return (SolmetorView) mCustomView;
			}
		}

		SolmetorView ISolmetorSheet.CurrentView
		{
			get 
			{
				// Chosen by mIsCustomView; it starts as the normal view.
				if (!mIsCustomView)
				{
					return (SolmetorView) mNormalView;
				}
				else
				{
					return (SolmetorView) mCustomView;
				}
			}
		}

		bool ISolmetorSheet.SupportsDisplayElements
		{
			get
			{
				return false;
			}
		}

		bool ISolmetorSheet.CustomViewDisplayImage
		{
			get
			{
				return mCustomDisplayImage;
			}
			set
			{
				// These flags are only stored; setting them sends nothing, whereas WriteCustomView
				// sets them and then writes tags.
				if(mCustomDisplayImage != value)
				{
					mCustomDisplayImage = value;
				}
			}
		}

		bool ISolmetorSheet.CustomViewDisplayGraphics
		{
			get
			{
				return mCustomDisplayGraphics;
			}
			set
			{
				if(mCustomDisplayGraphics != value)
				{
					mCustomDisplayGraphics = value;
				}
			}
		}

		bool ISolmetorSheet.CustomViewDisplayOverlay
		{
			get
			{
				return mCustomDisplayOverlay;
			}
			set
			{
				if(mCustomDisplayOverlay != value)
				{
					mCustomDisplayOverlay = value;
				}
			}
		}

		bool ISolmetorSheet.IsCustomView
		{
			get
			{
				return mIsCustomView;
			}
		}

		void ISolmetorSheet.SwitchCurrentView(bool customView)
		{
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                string.Format("SolmetorSheetInfo({0}).SwitchCurrentView({1})",
                SheetIndex, customView));
			// Raises CurrentViewChanged only when the value actually changes.
			if (mIsCustomView != customView)
			{
				mIsCustomView = customView;
				OnCurrentViewChanged ();
			}
		}

		void ISolmetorSheet.SetCustomView(
            SolmetorCellRange activeRange, SolmetorCellRange visibleCells, 
            SolmetorCellLocation location)
		{
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                string.Format("SolmetorSheetInfo({0}).SetCustomView",
                SheetIndex));
			// The custom view is updated locally first. Tags are written only when connected, with
			// a null transform, and failures other than SolmetorException are wrapped as network
			// errors.
			mCustomView.UpdateView (activeRange, visibleCells, location);
			if (IsConnected)
			{
				try
				{
					WriteSheetTags (null);
				}
				catch (SolmetorException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new SolmetorNetworkException (ex);
				}
			}
		}

		void ISolmetorSheet.WriteCustomView(Matrix transform, 
            bool displayImage, bool displayGraphics, bool displayOverlay)
		{
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                string.Format("SolmetorSheetInfo({0}).WriteCustomView",
                SheetIndex));
			// Stores the three display flags, then writes the sheet tag with the given transform.
			// Unlike SetCustomView it does not check IsConnected; WriteSheetTags itself returns
			// early when there is no client or no results.
			mCustomDisplayImage = displayImage;
			mCustomDisplayGraphics = displayGraphics;
			mCustomDisplayOverlay = displayOverlay;
            WriteSheetTags(transform);
		}
		#endregion

		#region Save-Load

		internal void WriteBinary (IspWriter bw)
		{
			// Writes a zero short as the flags field, then the counts, index and name, then each
			// row and column size as scaled units rounded up to a short. Example: a 30-pixel row
			// is 1.5 units and is stored as 2; a 64-pixel column is 10 units.
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                string.Format("SolmetorSheetInfo({0}).WriteBinary",
                SheetIndex));
			bw.Write ((short) 0); // No flags at the moment..
			bw.Write (mNumRows);
			bw.Write (mNumCols);
			bw.Write (mSheetIndex);
			// The same 64 is passed to ReadString in ReadBinary.
			bw.Write (mSheetName, DefaultColumnPixels);
			for (int i = 0; i < mNumRows; i ++)
			{
				bw.Write ((short) Math.Ceiling (PixelsToRowUnits(RowHeights[i])));
			}
			for (int i = 0; i < mNumCols; i ++)
			{
				bw.Write ((short) Math.Ceiling (PixelsToColumnUnits(ColumnWidths[i])));
			}
		}

		internal void ReadBinary (IspReader br)
		{
			// Reads the counts, index and name only; ReadTags restores the sizes from tags.
			Trace.WriteLineIf (mSwitch.TraceVerbose, 
                string.Format("SolmetorSheetInfo({0}).ReadBinary",
                SheetIndex));
			mNumRows = br.ReadInt32 ();
			mNumCols = br.ReadInt32 ();
			mSheetIndex = br.ReadInt32 ();
			mSheetName = br.ReadString (DefaultColumnPixels);
		}

		internal void ReadTags (SolmetorSheetTagCollection sheetTags, 
			SolmetorRowColumnTagCollection rowTags, SolmetorRowColumnTagCollection columnTags,
			SolmetorCellTagCollection cellTags, SolmetorSheetContext sheetContext)
		{
			// Used when the sheet tag or its keys are missing: the view's default range and an
			// empty rectangle.
			SolmetorCellRange range = mCustomView.DefaultActiveRange;
			Rectangle bounds = new Rectangle (0, 0, 0, 0);

			SolmetorSheetTag st = sheetTags.GetTag (SheetIndex);
            if (st != null)
            {
                if (st.Contains(CustomViewRange))
                {
                    string rangeText = st[CustomViewRange] as string;
                    if (rangeText != null)
                    {
                        range = SolmetorCellRange.TryParse(rangeText, sheetContext);
                    }
                }
                if (st.Contains(CustomViewBounds))
                {
                    bounds = SolmetorJobInfo.ReadRectangle(st, CustomViewBounds);
                }
                if (st.Contains(CustomViewImageBounds))
                {
                    Rectangle cb = SolmetorJobInfo.ReadRectangle(st, CustomViewImageBounds);
                }
            }
			// Rebuilds the custom view from this sheet's tag, then resets every sheet size to its
			// default before applying size tags, so any size missing from the tags returns to the
			// default. Tag ranges must lie within RowHeights and ColumnWidths, which are sized
			// from NumRows and NumColumns.
			mCustomView.ActiveRange = range;
			mCustomView.Bounds = bounds;

			// Label Grabber
			for (int i = 0; i < RowHeights.Length; i ++)
			{
				RowHeights[i] = DefaultRowPixels;
			}
			foreach (SolmetorRowColumnTag tag in rowTags)
			{
				SolmetorSheetDefinition tagSheet = tag.Sheet;
				if (tagSheet.Index == SheetIndex)
				{
					object val = tag [RowColumnSizeKey];
					if (val is int)
					{
						for (int i = tag.First; i <= tag.Last; i++)
						{
							RowHeights[i] = (int) val; 
						}
					}
				}
			}
			for (int i = 0; i < ColumnWidths.Length; i ++)
			{
				ColumnWidths[i] = DefaultColumnPixels;
			}
			foreach (SolmetorRowColumnTag tag in columnTags)
			{
				SolmetorSheetDefinition tagSheet = tag.Sheet;
				if (tagSheet.Index == SheetIndex)
				{
					object val = tag [RowColumnSizeKey];
					if (val is int)
					{
						for (int i = tag.First; i <= tag.Last; i++)
						{
							ColumnWidths[i] = (int) val; 
						}
					}
				}
			}
			// Dialog sizes are replaced wholesale from the cell tags, and only tags carrying both
			// arrays are used.
			mDialogRowColumnSizes.Clear ();
			foreach (SolmetorCellTag tag in cellTags)
			{
				SolmetorSheetDefinition tagSheet = tag.CellRange.Sheet;
				if (tagSheet.Index == SheetIndex)
				{
					int[] rowHeights = tag [DialogRowSizesKey] as int [];
					if (rowHeights != null)
					{
						int[] cwidths = tag [DialogColumnSizesKey] as int[];
						if (cwidths != null)
						{
							// A cell tag that covers several cells gives each cell its own copies
							// of the arrays, so a 2 by 3 range creates six entries.
							for (int r = tag.CellRange.Row; r <= tag.CellRange.LastRow ; r++)
							{
								for (int c = tag.CellRange.Column; c <= tag.CellRange.LastColumn ; c ++)
								{
									mDialogRowColumnSizes[new SolmetorCellLocation (r, c)] = 
										new int[2][] { (int[]) rowHeights.Clone(), (int[]) cwidths.Clone() };
								}
							}
						}
					}
				}
			}
		}

		internal bool IsChangedFrom (SolmetorSheetInfo other)
		{
			// The same instance never counts as changed. The comparison covers the index, name,
			// refresh settings, display flags, counts and sheet sizes; the views and dialog sizes
			// are not compared. Reading RowHeights and ColumnWidths may create the default arrays
			// on either object.
			if(ReferenceEquals(this, other))
			{
				return false;
			}
			SolmetorCellLocation l = other.mCustomConditionalRefreshLocation;
			return (
				!Equals (other.mSheetIndex, mSheetIndex) ||
				!Equals (other.mSheetName, mSheetName) ||
				other.mCustomConditionalRefresh != mCustomConditionalRefresh ||
				!l.Equals (mCustomConditionalRefreshLocation) ||
				other.mCustomDisplayImage != mCustomDisplayImage ||
				other.mCustomDisplayGraphics != mCustomDisplayGraphics ||
				other.mCustomDisplayOverlay != mCustomDisplayOverlay ||
				other.mNumRows != mNumRows ||
				other.mNumCols != mNumCols ||
				!AreEqual (other.RowHeights, RowHeights) ||
				!AreEqual (other.ColumnWidths, ColumnWidths));
		}

		internal bool CustomViewWithNoResults
		{
			get
			{
				// True only when the custom view is current and shows none of image, graphics and
				// overlay.
				return mIsCustomView &&
					(!mCustomDisplayImage && !mCustomDisplayGraphics &&
					!mCustomDisplayOverlay);
			}
		}
		#endregion

        private void WriteSheetTags(Matrix transform)
        {
            // Writes only this sheet's tag, carrying the custom view and the transform; no row,
            // column or cell tags are sent.
            if (mIsp == null || mIsp.Results == null) // SolmetorCamera files don't have results
            {return;}
            SolmetorSheetTagCollection sheetTags = new SolmetorSheetTagCollection();
            SolmetorSheetTag st = mIsp.Results.SheetTags.GetTag(SheetIndex);
			if (st == null)
			{
				st = new SolmetorSheetTag (SheetDefinition, null);
			}
            if (st != null)
            {
                SolmetorJobInfo.WriteCustomViewToTag(st, mCustomView, transform);
                sheetTags.Add(st);
            }

            mIsp.TagHandler.SendTagsAndGetNewResults(null, sheetTags, null, null, null, 
                true);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int ColumnUnitsToPixels(int units)
		{
			// Example: 10 units give 64 pixels and -10 give -64; the extra 4 pixels push away from
			// zero for both signs.
			if (units >= 0)
			{
				return units * ColumnPixelsPerUnit + ColumnPixelsExtra;
}
			else
			{
				return units * ColumnPixelsPerUnit - ColumnPixelsExtra;
			}
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static float PixelsToColumnUnits(int pixels)
		{
			// Inverse of ColumnUnitsToPixels, clamped at zero: 64 pixels give 10.0, 3 pixels give
			// 0, and -64 give -10.0.
			if (pixels >= 0)
			{
				return (Math.Max (0, pixels - ColumnPixelsExtra)) / (float) ColumnPixelsPerUnit;
			}
			else
			{
				return (Math.Min (0, pixels + ColumnPixelsExtra)) / (float) ColumnPixelsPerUnit;
			}

		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int RowUnitsToPixels(int units)
		{
			// 20 pixels per unit, with no offset.
			return units * RowPixelsPerUnit;
		}

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static float PixelsToRowUnits(int pixels)
		{
			// Example: 30 pixels give 1.5, which WriteBinary rounds up to 2.
			return (pixels) / (float) RowPixelsPerUnit;
		}

		/// <summary>
		/// Lets callers see whether a deferred send is still pending.
		/// </summary>
		internal bool CachedNewRowOrColumnSizeRequest
		{
			get
			{
				return mCachedNewRowOrColumnSizeRequest;
			}

		}

	}
}
