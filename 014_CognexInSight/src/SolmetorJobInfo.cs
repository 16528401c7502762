/*
 * Keeps the client-side copy of a sensor job's settings: the job file name, the custom-view
 * refresh and display flags, the normal and custom views, the main spreadsheet row heights and
 * column widths, and per-dialog row and column sizes. Settings arrive through ReadBinary, from a
 * binary job packet, and through ReadTags, from row, column and cell tags, and they leave through
 * WriteBinary and WriteTags. Public setters change a field, send a job info update through the
 * client when connected, and then raise Changed; size changes that hit a locked sensor are cached
 * and replayed later by HandleCachedRequest. Sizes are held in pixels and carried in pixels in
 * tags, and are converted to row and column units only in the binary packet. Initialize must
 * create the views before ReadBinary or WriteBinary runs, and ReadBinary must allocate the size
 * arrays before the size accessors or ReadTags are used.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;

namespace Cognex.InSight
{
	/// <summary>
	/// Represents the settings of the job loaded on a sensor.
	/// </summary>
	[Serializable, Guid("4543CF46-1C5A-42ac-BCB0-423A43AC0D37")]
    public sealed class SolmetorJobInfo : MarshalByRefObject
	{
		/// <summary>
		/// SetActiveJobFile and ReadBinary treat names starting with this prefix, or with
		/// Strings.NL("."), as having no saved job file.
		/// </summary>
		internal const string TempFilePrefix = "~isetmp";
		/// <summary>
		/// Device size units: a row unit is 20 pixels, and a column unit is 6 pixels with 4 extra
		/// pixels added once per column, so column conversions are not plain scaling.
		/// </summary>
		private const int RowPixelsPerUnit = 20;
		private const int ColumnPixelsPerUnit = 6;
		private const int ColumnPixelsExtra = 4;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public const int DefaultRowPixels = RowPixelsPerUnit;

		/// <summary>
		/// Width used for columns with no stored size: 10 * 6 + 4 = 64 pixels, which is what
		/// ColumnUnitsToPixels gives for 10 units.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const int DefaultColumnPixels = 10 * ColumnPixelsPerUnit + ColumnPixelsExtra;

		/// <summary>
		/// Fixed lengths of the row-height and column-width arrays kept for each dialog; the dialog
		/// paths of SetRowHeights and SetColumnWidths fail when the copied range runs past these
		/// lengths.
		/// </summary>
		private const int MaxDialogRows = 20;
		private const int MaxDialogColumns = 10;
		/// <summary>
		/// Indices into the two-element int[][] stored for each dialog location: slot 0 holds row
		/// heights and slot 1 holds column widths.
		/// </summary>
		private const int RowArray = 0;
		private const int ColumnArray = 1;
		/// <summary>
		/// Tag keys: S holds a single row or column size in pixels, and RS and CS hold the dialog
		/// row and column size arrays.
		/// </summary>
		private const string RowColumnSizeKey = "S";
		private const string DialogRowSizesKey = "RS";
		private const string DialogColumnSizesKey = "CS";

		/// <summary>
		/// attached to some event that occurs this object changes.
		/// </summary>
		[NonSerialized]
		private EventHandler mChanged;
		/// <summary>
		/// Custom-view settings that WriteBinary packs into the job setup packet; each public
		/// setter changes one, pushes the update when connected, then raises Changed.
		/// </summary>
		bool mCustomConditionalRefresh = false;
		private SolmetorCellLocation mCustomConditionalRefreshLocation = new SolmetorCellLocation(0, 0);
		bool mCustomDisplayImage = false;
		bool mCustomDisplayGraphics = false;
		bool mCustomDisplayOverlay = false;
		/// <summary>
		/// Name of the loaded job file; temporary or dot-prefixed names are blanked before they are
		/// stored.
		/// </summary>
		private string mActiveJobFile = "";
		SolmetorView mNormalView;
		SolmetorView mCustomView;
		bool mIsCustomView = false;
		/// <summary>
		/// Row and column counts from the last ReadBinary; WriteBinary writes this many sizes, so
		/// the size arrays must be at least this long.
		/// </summary>
		int mNumRows;
		int mNumCols;
		/// <summary>
		/// Incremented only by ChangeJobId; the copy constructor copies it as is.
		/// </summary>
		private int mJobId;

		/// <summary>
		/// Pixel sizes of the main spreadsheet rows and columns, allocated by ReadBinary; the range
		/// getters and setters index them directly, so they assume ReadBinary has run.
		/// </summary>
		private int[] mRowHeights;
		private int[] mColumnWidths;

		/// <summary>
		/// Per-dialog row and column sizes in pixels, keyed by cell location; ReadTags adds an
		/// entry for every cell a dialog tag covers, while the setters key entries by the dialog's
		/// own location.
		/// </summary>
		readonly private Dictionary<SolmetorCellLocation, int[][]> mDialogRowColumnSizes
			= new Dictionary<SolmetorCellLocation, int[][]>();

		/// <summary>
		/// Set when a size change met a locked sensor; HandleCachedRequest resends the sizes and
		/// clears it.
		/// </summary>
		private bool mCachedNewRowOrColumnSizeRequest = false;
		private Sensor.SolmetorProcessorConstants mProcessorConsts;

		/// <summary>
		/// Not serialized and readonly, so only the first constructor sets it; instances built any
		/// other way stay unconnected.
		/// </summary>
		[NonSerialized]
        readonly private Internal.SolmetorIspClient mIsp;

		/// <summary>
		/// Constructor for SolmetorJobInfo.
		/// </summary>
		internal SolmetorJobInfo(Internal.SolmetorIspClient isp)
		{
			// The views stay null until Initialize creates them, so Initialize must run before
			// ReadBinary, WriteBinary or any access to the views.
			mIsp = isp;
		}

		/// <summary>
		/// Constructor for SolmetorJobInfo.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorJobInfo(SolmetorJobInfo jobInfo)
		{
			mActiveJobFile = jobInfo.mActiveJobFile;
			mCustomConditionalRefresh = jobInfo.mCustomConditionalRefresh;
			mCustomConditionalRefreshLocation = jobInfo.mCustomConditionalRefreshLocation;
			mCustomDisplayImage = jobInfo.mCustomDisplayImage;
			mCustomDisplayGraphics = jobInfo.mCustomDisplayGraphics;
			mCustomDisplayOverlay = jobInfo.mCustomDisplayOverlay;
			// Views are copied through SolmetorView's copy constructor; the copy gets no client,
			// so its setters change only local fields, and Changed handlers are not carried over.
			mNormalView = new SolmetorView(jobInfo.mNormalView);
			mCustomView = new SolmetorView(jobInfo.mCustomView);
			mIsCustomView = jobInfo.mIsCustomView;
			this.mProcessorConsts = jobInfo.mProcessorConsts;
			mNumRows = jobInfo.mNumRows;
			mNumCols = jobInfo.mNumCols;
			this.mJobId = jobInfo.mJobId;
			// Size arrays are cloned only when present, so copying a source that never read binary
			// data yields a copy with null size arrays.
			if (jobInfo.mRowHeights != null)
			{
                this.mRowHeights = (int[])jobInfo.mRowHeights.Clone();
			}
			if (jobInfo.mColumnWidths != null)
			{
                this.mColumnWidths = (int[])jobInfo.mColumnWidths.Clone();
			}
			// Clone on the jagged value copies only the outer array, so the copy shares the inner
			// row and column arrays with the source; the dialog setters here replace whole entries
			// rather than writing into those arrays.
			foreach (KeyValuePair<SolmetorCellLocation, int[][]> kvp in jobInfo.mDialogRowColumnSizes)
			{
				mDialogRowColumnSizes[kvp.Key] = (int[][]) kvp.Value.Clone();
			}
		}

        internal void Initialize()
        {
            // Creates fresh normal and custom views bound to the client, replacing any earlier
            // views.
            mNormalView = new SolmetorView(false, mIsp);
            mCustomView = new SolmetorView(true, mIsp);
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorJobInfo(SolmetorView customView, SolmetorView normalView, Sensor.SolmetorProcessorConstants processorConstants)
		{
			// Built without a client, so IsConnected is false and setters change only local state;
			// the size arrays stay null until ReadBinary runs.
			this.mNormalView = normalView;
			this.mCustomView = customView;
			this.mProcessorConsts = processorConstants;
		}


        /// <summary>
        /// The job counter for the current job. It increments whenever the job changes.
        /// </summary>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public int JobId
        {
            get { return mJobId; }
        }


		/// <summary>
		/// Generic interface to an event that notifies a client of changes to an object.
		/// </summary>
		public event EventHandler Changed
		{
			add { mChanged += value; }
			remove { mChanged -= value; }
		}

		/// <summary>
		/// Method called when the job has been changed.
		/// </summary>
		private void OnChanged()
		{
			// Setters call this only after their send to the sensor has returned, so a failed send
			// raises no Changed.
			if(mChanged != null)
				mChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// file containing the job information.
		/// </summary>
		public String ActiveJobFile
		{
			get 
			{
				// A stored name equal to Strings.NL(".job") is reported as Strings.NL("").
				if (mActiveJobFile == Internal.Resources.Strings.NL(".job"))
				{
					return Internal.Resources.Strings.NL("");
				}
	
				return mActiveJobFile;
			}
		}

		/// <summary>
		/// If the custom view's conditional refresh setting is turned on and this parameter is set to true, the custom view will be refreshed whenever any cell in the job file changes.
		/// </summary>
		public bool CustomViewConditionalRefresh
		{
			get
			{
				return mCustomConditionalRefresh;
			}
			set
			{
				// Only a real change does anything; the field is updated before the send, so if
				// the send throws, the new value stays set locally and Changed is not raised.
				if(mCustomConditionalRefresh != value)
				{
					mCustomConditionalRefresh = value;
					if(IsConnected)
					{
						// SolmetorException passes through unchanged, and any other failure from
						// the client is wrapped in SolmetorNetworkException; the other setters
						// follow the same pattern.
						try
						{
							mIsp.SendJobInfoUpdate(true);
						}
						catch(SolmetorException)
						{
							throw;
						}
						catch(Exception ex)
						{
							throw new SolmetorNetworkException(ex);
						}
					}
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Restricts custom view tracking to only the job cell when the CustomViewConditionalRefresh is set to true. If this cell is equal to zero, then the custom view will update whenever any cell changes. The default is 0; 0.
		/// </summary>
		public SolmetorCellLocation CustomViewConditionalRefreshLocation
		{
			get
			{
				return mCustomConditionalRefreshLocation;
			}
			set
			{
				// Setting an equal value has no effect at all.
				if(mCustomConditionalRefreshLocation!=value)
				{
					if(IsConnected)
					{
						// Bounds are checked only while connected, against SpreadsheetTotalRows
						// and SpreadsheetColumns; a row equal to SpreadsheetTotalRows throws
						// ArgumentOutOfRangeException and leaves the stored location unchanged.
						if(value.Row >= 0 && value.Row < mProcessorConsts.SpreadsheetTotalRows && value.Column >= 0 && value.Column < mProcessorConsts.SpreadsheetColumns)
						{
							mCustomConditionalRefreshLocation = value;
							try
							{
								mIsp.SendJobInfoUpdate(true);
							}
							catch(SolmetorException)
							{
								throw;
							}
							catch(Exception ex)
							{
								throw new SolmetorNetworkException(ex);
							}
						}
						else
						{
							throw new ArgumentOutOfRangeException();
						}
					}
					else
					{
						// While offline the value is stored without any range check.
						mCustomConditionalRefreshLocation = value;
					}
					OnChanged();
				}
			}
		}

        /// <summary>
        /// Sets the custom view's conditional refresh location to a cell address. 
        /// </summary>
        /// <param name="row">Row value that provides input for a row setting(s).</param>
        /// <param name="col">Column value that provides input for a column setting(s).</param>
        public void SetCustomViewConditionalRefreshLocation(int row, int col)
        {
            CustomViewConditionalRefreshLocation = new SolmetorCellLocation(row, col);
        }

		/// <summary>
		/// Setting this parameter to true causes the custom view to display image data.
		/// </summary>
		public bool CustomViewDisplayImage
		{
			get
			{
				return mCustomDisplayImage;
			}
			set
			{
				if(mCustomDisplayImage != value)
				{
					mCustomDisplayImage = value;
					if(IsConnected)
					{
						try
						{
							mIsp.SendJobInfoUpdate(true);
						}
						catch(SolmetorException)
						{
							throw;
						}
						catch(Exception ex)
						{
							throw new SolmetorNetworkException(ex);
						}
					}
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Setting this parameter to true causes the custom view to display graphic data.
		/// </summary>
		public bool CustomViewDisplayGraphics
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
					if(IsConnected)
					{
						try
						{
							mIsp.SendJobInfoUpdate(true);
						}
						catch(SolmetorException)
						{
							throw;
						}
						catch(Exception ex)
						{
							throw new SolmetorNetworkException(ex);
						}
					}
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Setting this parameter to true causes the custom view to display overlay data.
		/// </summary>
		public bool CustomViewDisplayOverlay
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
					if(IsConnected)
					{
						try
						{
							mIsp.SendJobInfoUpdate(true);
						}
						catch(SolmetorException)
						{
							throw;
						}
						catch(Exception ex)
						{
							throw new SolmetorNetworkException(ex);
						}
					}
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The total number of spreadsheet rows available on the InSight. The total number of rows in the spreadsheet.
		/// </summary>
		public int NumRows
		{
			get
			{
				return mNumRows;
			}
		}

		/// <summary>
		/// The total number of spreadsheet columns available on the InSight.
		/// </summary>
		public int NumColumns
		{
			get
			{
				return mNumCols;
			}
		}

        /// <summary>
        /// Gets the heights (in display pixel units) of the spreadsheet rows in the given range.
        /// </summary>
        /// <param name="activeRange">Provides a range within the spreadsheet.</param>
        /// <returns>The pixel sizes.</returns>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public int[] GetRowHeights(SolmetorCellRange activeRange)
		{
			// Ranges starting on a row below SpreadsheetRows belong to the main sheet; any range
			// starting at or past it is treated as a dialog and answered from the dialog size
			// table.
			if (activeRange.Row < mProcessorConsts.SpreadsheetRows)
			{
				if (activeRange.Row < 0 || activeRange.Rows < 0)
				{
					throw new ArgumentOutOfRangeException(Internal.Resources.Strings.NL("activeRange"));
				}
				int[] rowHeights = new int[activeRange.Rows];
				// Only the part that exists in mRowHeights is copied, and the rest is padded with
				// 20 pixels; for example, Row 2 and Rows 5 against 5 stored heights copies 3
				// heights and fills 2.
				int copyCount = Math.Min(activeRange.Rows, mRowHeights.Length - activeRange.Row);
				Array.Copy(mRowHeights, activeRange.Row, rowHeights, 0, copyCount);
				while (copyCount < rowHeights.Length)
				{
					rowHeights[copyCount++] = DefaultRowPixels;
				}
				return rowHeights;
			}
			else
			{
				// Returns the whole 20-entry dialog array whatever row count was requested, as a
				// clone of the stored or default values.
				return GetDialogRowHeights(activeRange.Location);
			}
        }

        /// <summary>
        /// Gets whether row and column sizes are fixed, which is the case when job tags aren't supported.
        /// </summary>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool RowColumnSizesConstrained
        {
            // Without job tag support, SendNewRowOrColumnSizes skips WriteTags, so sizes cannot be
            // stored in tags.
            get { return !mProcessorConsts.IsJobTagSupported; }
        }

        /// <summary>
        /// Sets the heights (in pixel units) of the spreadsheet rows in the given range.
        /// </summary>
        /// <param name="activeRange">Provides a range within the spreadsheet.</param>
        /// <param name="rowHeights">Provides an array of height measurements.</param>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetRowHeights(SolmetorCellRange activeRange, int[] rowHeights)
		{
			if (rowHeights == null)
			{
				throw new ArgumentNullException();
			}
			rowHeights = (int[]) rowHeights.Clone();
			// Stays false on the dialog path, so that path sends the job info update with
			// newJobInfo false.
			bool sendRowTags = false;
			if (activeRange.Row < mProcessorConsts.SpreadsheetRows)
			{
				if (activeRange.Row < 0 || activeRange.Rows < 0)
				{
					throw new ArgumentOutOfRangeException(Internal.Resources.Strings.NL("activeRange"));
				}
				// Heights past the end of mRowHeights are dropped; a rowHeights array shorter than
				// Rows makes Array.Copy throw.
				int copyCount = Math.Min(mRowHeights.Length - activeRange.Row, activeRange.Rows);
				Array.Copy(rowHeights, 0, mRowHeights, activeRange.Row, copyCount);
				sendRowTags = true;
			}
			else
			{
				try
				{
					// Maps the range start to its dialog's location, reads that dialog's 20
					// heights, lays the new ones over them at the offset inside the dialog and
					// stores the result; an offset of 18 with 5 heights runs past the 20 slots, so
					// CopyTo throws.
					SolmetorCellLocation dialogLocation = ProcessorConstants.DialogLocationFromLocation(activeRange.Location);
					int[] dialogRowHeights = GetDialogRowHeights(dialogLocation);
					rowHeights.CopyTo(dialogRowHeights, activeRange.Row - dialogLocation.Row);
					SetDialogRowHeights(dialogLocation, dialogRowHeights);
				}
				catch (Exception ex)
				{
                    // Any failure on the dialog path, including a bad offset, is rethrown as an
                    // ArgumentException that carries the original exception.
                    string message = Internal.Resources.Strings.JobInfoRowHeightException(DefaultRowPixels.ToString(CultureInfo.InvariantCulture));
					throw new ArgumentException(message, ex);
				}
			}

			// A locked sensor defers the send by caching the request, and Changed is then raised
			// by HandleCachedRequest instead of here.
			try
			{
				SendNewRowOrColumnSizes(sendRowTags);
			}
			catch (SolmetorInSightLockedException)
			{
				mCachedNewRowOrColumnSizeRequest = true;
				return;
			}
			OnChanged();
		}

        /// <summary>
        /// Gets the widths (in pixel units) of the spreadsheet columns in the given range.
        /// </summary>
        /// <param name="activeRange">Defines a range within the spreadsheet.</param>
        /// <returns>The pixel sizes.</returns>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public int[] GetColumnWidths(SolmetorCellRange activeRange)
		{
			// As with heights, the range's row decides between the dialog and the main sheet;
			// column bounds are checked only on the main sheet path.
			if (activeRange.Row < mProcessorConsts.SpreadsheetRows)
			{
				if (activeRange.Column < 0 || activeRange.Columns < 0)
				{
					throw new ArgumentOutOfRangeException(Internal.Resources.Strings.NL("activeRange"));
				}
				int[] columnWidths =  new int[activeRange.Columns];
				// For example, Column 8 and Columns 4 against 10 stored widths copies 2 widths and
				// fills 2 with 64 pixels.
				int copyCount = Math.Min(activeRange.Columns, mColumnWidths.Length - activeRange.Column);
				Array.Copy(mColumnWidths, activeRange.Column, columnWidths, 0, copyCount);
				while (copyCount < columnWidths.Length)
				{
					columnWidths[copyCount++] = DefaultColumnPixels;
				}
				return columnWidths;
			}
			else
			{
				return GetDialogColumnWidths(activeRange.Location);
			}
        }

        /// <summary>
        /// Sets the widths (in pixel units) of the spreadsheet columns in the given range.
        /// </summary>
        /// <param name="activeRange">Defines a range within the spreadsheet.</param>
        /// <param name="columnWidths">Provides an array of column width measurements.</param>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public void SetColumnWidths(SolmetorCellRange activeRange, int[] columnWidths)
		{
			if (columnWidths == null)
			{
				throw new ArgumentNullException();
			}
			columnWidths = (int[]) columnWidths.Clone();
			bool sendColumnTags = false;
			if (activeRange.Row < mProcessorConsts.SpreadsheetRows)
			{
				if (activeRange.Column < 0 || activeRange.Columns < 0)
				{
					throw new ArgumentOutOfRangeException(Internal.Resources.Strings.NL("activeRange"));
				}
				int copyCount = Math.Min(mColumnWidths.Length - activeRange.Column, activeRange.Columns);
				Array.Copy(columnWidths, 0, mColumnWidths, activeRange.Column, copyCount);
				sendColumnTags = true;
			}
			else
			{
				try
				{
					// Same overlay as the row path, but inside the dialog's 10 widths, with
					// failures wrapped as ArgumentException.
					SolmetorCellLocation dialogLocation = ProcessorConstants.DialogLocationFromLocation(activeRange.Location);
					int[] dialogColumnWidths = GetDialogColumnWidths(dialogLocation);
					// The offset uses columns, not rows.
					columnWidths.CopyTo(dialogColumnWidths, activeRange.Column - dialogLocation.Column);
					SetDialogColumnWidths(dialogLocation, dialogColumnWidths);
				}
				catch (Exception ex)
				{
                    string message = Internal.Resources.Strings.JobInfoColumnWidthException(MaxDialogColumns.ToString(CultureInfo.InvariantCulture));
					throw new ArgumentException(message, ex);
				}
			}
			try
			{
				SendNewRowOrColumnSizes(sendColumnTags);
			}
			catch (SolmetorInSightLockedException)
			{
				mCachedNewRowOrColumnSizeRequest = true;
				return;
			}
			
			OnChanged();
		}

		/// <summary>
		/// Retrieves the normal view (full view of the frame grabber's current display image, including graphics and overlays) configurations.
		/// </summary>
		public SolmetorView NormalView
		{ 
			get 
			{
				return mNormalView;
			}
		}

		/// <summary>
		/// Retrieves the custom view (a view of the data based upon cell location within the spreadsheet) configurations.
		/// </summary>
		public SolmetorView CustomView
		{ 
			get 
			{
				return mCustomView;
			}
		}

		/// <summary>
		/// Retrieves the CurrentView configuration (either the custom view or the normal view).
		/// </summary>
		public SolmetorView CurrentView
		{ 
			get 
			{
				// Chosen from the flag on every read, so it follows both SwitchCurrentView and
				// SetIsCustomView.
				if(!IsCustomView)
					return mNormalView;
				else
					return mCustomView;
			}
		}

		/// <summary>
		/// Determines if the frame grabber view style is normal or custom. True if custom; false if normal.
		/// </summary>
		public bool IsCustomView
		{
			get
			{
				return mIsCustomView;
			}
		}

        /// <summary>
        /// Changes only the local flag, with no send to the sensor and no Changed event.
        /// </summary>
        internal void SetIsCustomView(bool value)
        {
            mIsCustomView = value;
        }

		public void SwitchCurrentView(bool customView)
		{
			if(mIsCustomView != customView)
			{
				mIsCustomView = customView;
				// When connected, the client caches the job info before it is asked to switch
				// views; the flag is already set locally if either call throws.
				if(IsConnected)
				{
					try
					{
						mIsp.CacheJobInfo();
						mIsp.SwitchCurrentView(customView, true);
					}
					catch(SolmetorException)
					{
						throw;
					}
					catch(Exception ex)
					{
						throw new SolmetorNetworkException(ex);
					}
				}
				OnChanged();
			}
		}

		internal void ChangeJobId()
		{
			// Only this method increments JobId, and nothing in this class resets it.
			mJobId++;
		}

		internal void SetCustomView(SolmetorCellRange activeRange, SolmetorCellRange visibleCells, SolmetorCellLocation location, bool sendJobInfo)
		{
			// The custom view is updated in every case; sendJobInfo only decides whether the
			// sensor is told and Changed is raised.
			CustomView.UpdateView(activeRange, visibleCells, location);
			if (sendJobInfo)
			{
				if(IsConnected)
				{
					try
					{
						mIsp.SendJobInfoUpdate(true);
					}
					catch(SolmetorException)
					{
						throw;
					}
					catch(Exception ex)
					{
						throw new SolmetorNetworkException(ex);
					}
				}
				OnChanged();
			}
		}

		internal Sensor.SolmetorProcessorConstants ProcessorConstants
		{
			get 
			{
				return mProcessorConsts;
			}
            set
            {
                mProcessorConsts = value;
            }
		}

		internal void SetActiveJobFile(string activeJobFile)
		{
			// Temporary and dot-prefixed names become Strings.NL(""), and Changed fires only when
			// the stored name actually changes.
			if (activeJobFile.StartsWith(TempFilePrefix) || activeJobFile.StartsWith(Internal.Resources.Strings.NL(".")))
			{
				activeJobFile = Internal.Resources.Strings.NL("");
			}
			if (mActiveJobFile != activeJobFile)
			{
				mActiveJobFile = activeJobFile;
				OnChanged();
			}
		}

		internal void WriteBinary(Internal.IspWriter bw)
		{
			
			// Layout: a short 0, the name in a 256-wide field, the packed conditional refresh
			// word, three display flags as ints, both views, the row and column counts, then one
			// short per row and per column in device units.
			bw.Write((short) 0);
			bw.Write(mActiveJobFile, 256);

			// Write job setup packet.
			int conditional = mCustomConditionalRefreshLocation.Column << 16 | mCustomConditionalRefreshLocation.Row;
			if (mCustomConditionalRefresh)
			{
				conditional |= unchecked((int)0x80000000);
			}
				
			bw.Write(conditional);
			bw.Write(mCustomDisplayImage ? 1 : 0);
			bw.Write(mCustomDisplayGraphics ? 1 : 0);
			bw.Write(mCustomDisplayOverlay ? 1 : 0);

			mNormalView.WriteBinary(bw);
			mCustomView.WriteBinary(bw);
 
			bw.Write(mNumRows);
			bw.Write(mNumCols);
			for (int i = 0; i < mNumRows; i++)
			{
				// Pixels are rounded up to whole units, so a 30-pixel row is sent as 2 units and
				// reads back as 40 pixels.
				bw.Write((short)(Math.Ceiling(PixelsToRowUnits(mRowHeights[i]))));
			}
			for (int i = 0; i < mNumCols; i++)
			{
				// For example, 67 pixels gives (67 - 4) / 6 = 10.5, sent as 11, which
				// ColumnUnitsToPixels turns back into 70.
				bw.Write((short)(Math.Ceiling(PixelsToColumnUnits(mColumnWidths[i]))));
			}
		}

		internal void ReadBinary(Internal.IspReader br)
		{
			// Temporary or dot-prefixed names are blanked, except that exactly ".job" is replaced
			// by the client's cached file name when it has one.
			mActiveJobFile = br.ReadString(256);
			if (mActiveJobFile.StartsWith(TempFilePrefix) || mActiveJobFile.StartsWith(Internal.Resources.Strings.NL(".")))
			{
				if (mActiveJobFile == (".job") && mIsp.CachedFileName != null)
				{
					mActiveJobFile = mIsp.CachedFileName;
				}
				else
				{
					mActiveJobFile = Internal.Resources.Strings.NL("");
				}
			}
			int conditional = br.ReadInt32();
			// Unpacks the word that WriteBinary builds: the top bit is the refresh flag, the low
			// 16 bits are the row and bits 16 to 30 are the column, and the column mask drops the
			// flag bit before the shift.
			mCustomConditionalRefresh = (conditional & 0x80000000) != 0;
			mCustomConditionalRefreshLocation.Row = conditional & 0x0000ffff;
			mCustomConditionalRefreshLocation.Column = (conditional & 0x7fff0000) >> 16;
			mCustomDisplayImage = br.ReadInt32() !=0;
			mCustomDisplayGraphics = br.ReadInt32() !=0;
			mCustomDisplayOverlay = br.ReadInt32() !=0;
			// Views are read into the existing instances, so Initialize must have created them
			// first.
			mNormalView.ReadBinary(br);
			mCustomView.ReadBinary(br);
			mNumRows = br.ReadInt32();
			mNumCols = br.ReadInt32();
			// New arrays sized by the counts just read replace the old sizes; ReadBinary raises no
			// Changed.
			mRowHeights = new int[mNumRows];
			mColumnWidths = new int[mNumCols];
			mDialogRowColumnSizes.Clear();  // avoid entries that isp may not have for non-dialogs
			for (int r = 0; r < mNumRows; r++)
			{
				// Row units map straight to pixels: 2 units become 40.
				mRowHeights[r] =  RowUnitsToPixels(br.ReadInt16());
			}
			for (int c = 0; c < mNumCols; c++)
			{
				// Column units add the 4 extra pixels: 10 units become 64.
				mColumnWidths[c] =  ColumnUnitsToPixels(br.ReadInt16());
			}
		}

        internal void WriteTags()
        {
            // Without a client or its results there are no existing tags to merge with, so nothing
            // is sent.
            if (mIsp == null || mIsp.Results == null)
            {
                return;
            }

            // Main-sheet sizes are merged into the client's current row and column tags, and each
            // dialog entry is written onto its cell tag under the RS and CS keys.
            Internal.SolmetorRowColumnTagCollection rowTags = StorePixelSizes(mIsp.Results.RowTags, mRowHeights, DefaultRowPixels);
            Internal.SolmetorRowColumnTagCollection columnTags = StorePixelSizes(mIsp.Results.ColumnTags, mColumnWidths, DefaultColumnPixels);
             Internal.SolmetorCellTagCollection cellTags = new Internal.SolmetorCellTagCollection();
            foreach (KeyValuePair<SolmetorCellLocation, int[][]> kvp in mDialogRowColumnSizes)
            {
                SolmetorCellLocation location = kvp.Key;
                Internal.SolmetorCellTag cellTag = mIsp.Results.CellTags.ExtractCellTag(location);
                int[][] sizes = kvp.Value;
                int[] dialogRowSizes = sizes[(int)RowArray];
                int[] dialogColumnSizes = sizes[(int)ColumnArray];
                cellTag[Internal.Resources.Strings.NL(DialogRowSizesKey)] = dialogRowSizes;
                cellTag[Internal.Resources.Strings.NL(DialogColumnSizesKey)] = dialogColumnSizes;
                cellTags.Add(cellTag);
            }

            // Cell, row and column tags go out in one call, with null as the first argument.
            mIsp.TagHandler.SendTagsAndGetNewResults(null, cellTags, rowTags, columnTags, false);
        }

        /// <summary>
        /// Produces one tag per index from 0 to sizes.Length - 1, in order, so the second pass can
        /// read newTags[i] as index i; this relies on the incoming tags being sorted by First.
        /// </summary>
        private Internal.SolmetorRowColumnTagCollection StorePixelSizes(Internal.SolmetorRowColumnTagCollection tags, int[] sizes, int defaultSize)
        {
            Internal.SolmetorRowColumnTagCollection newTags = new Internal.SolmetorRowColumnTagCollection(tags.mIsRow);
            int newIndex = 0;

            // merge these new sizes into the tags.      
            foreach (Internal.SolmetorRowColumnTag tag in tags)
            {
                // Indices before the next existing tag get new empty single-index tags.
                for (; newIndex < tag.First && newIndex < sizes.Length; newIndex++)
                {
                    Internal.SolmetorRowColumnTag newTag = new Internal.SolmetorRowColumnTag(tags.mIsRow, newIndex, 1);
                    newTags.Add(newTag);
                }
                // Each index an existing tag covers gets its own copy of that tag, narrowed to
                // that one index and keeping the tag's other values; a tag over 2..3 with five
                // sizes yields plain tags for 0 and 1, copies for 2 and 3, and a plain tag for 4.
                for (; newIndex >= tag.First && newIndex <= tag.Last; newIndex++)
                {
                    Internal.SolmetorRowColumnTag newTag = new Internal.SolmetorRowColumnTag(tag);
                    newTag.mFirst = newIndex;
                    newTag.mTotal = 1;
                    newTags.Add(newTag);
                }
            }
            // Indices after the last existing tag get empty tags.
            for (; newIndex < sizes.Length; newIndex++)
            {
                Internal.SolmetorRowColumnTag newTag = new Internal.SolmetorRowColumnTag(tags.mIsRow, newIndex, 1);
                newTags.Add(newTag);
            }

            newIndex = 0;
            for (; newIndex < sizes.Length; newIndex++)
            {
                Internal.SolmetorRowColumnTag tag = newTags[newIndex];
                // A size equal to the default is stored by leaving out the S key, so tags carry
                // only non-default sizes.
                if (sizes[newIndex] == defaultSize)
                {
                    tag.Remove(Internal.Resources.Strings.NL(RowColumnSizeKey));
                }
                else
                {
                    tag[Internal.Resources.Strings.NL(RowColumnSizeKey)] = sizes[newIndex];
                }
            }

            return newTags;
        }

        internal void ReadTags(Internal.SolmetorRowColumnTagCollection rowTags,
            Internal.SolmetorRowColumnTagCollection columnTags, Internal.SolmetorCellTagCollection cellTags)
        {
            // Only tags holding an int under S overwrite sizes, and every other entry keeps the
            // value ReadBinary set, so ReadBinary must run first to size the arrays.
            ExtractPixelSizes(rowTags, mRowHeights);
            ExtractPixelSizes(columnTags, mColumnWidths);
            // The dialog table is rebuilt from scratch: a cell tag counts only if it holds both RS
            // and CS arrays, and then every cell in its range gets its own cloned pair.
            mDialogRowColumnSizes.Clear();
            foreach (Internal.SolmetorCellTag cellTag in cellTags)
            {
                int[] dialogRowSizes = cellTag[DialogRowSizesKey] as int[];
                if (dialogRowSizes != null)
                {
                    int[] dialogColumnSizes = cellTag[DialogColumnSizesKey] as int[];
                    if (dialogColumnSizes != null)
                    {
                        for (int r = cellTag.CellRange.Row; r <= cellTag.CellRange.LastRow; r++)
                        {
                            for (int c = cellTag.CellRange.Column; c <= cellTag.CellRange.LastColumn; c++)
                            {
                                mDialogRowColumnSizes[new SolmetorCellLocation(r, c)] =
                                    new int[2][] { (int[])dialogRowSizes.Clone(), (int[])dialogColumnSizes.Clone() };
                            }
                        }
                    }
                }
            }
        }

        private void ExtractPixelSizes(Internal.SolmetorRowColumnTagCollection tags, int[] sizes)
        {
            foreach (Internal.SolmetorRowColumnTag tag in tags)
            {
                object size = tag[RowColumnSizeKey];
                if (size is int)
                {
                    // A tag spanning First..Last sets the same size for each index in that span.
                    for (int i = tag.First; i <= tag.Last; i++)
                    {
                        sizes[i] = (int)size;
                    }
                }
            }
        }

		internal bool IsChangedFrom(SolmetorJobInfo other)
		{
			if (object.ReferenceEquals(this, other))
			{
				// An object never differs from itself.
				return false;
			}
			else
			{
				SolmetorCellLocation otherCustomConditionalRefreshLocation = other.mCustomConditionalRefreshLocation;
				// Compares the job name, refresh settings, display flags, counts and both size
				// arrays by value, and the processor constants by reference; the views and dialog
				// sizes take no part, and AreEqual needs both size arrays to be non-null.
				return
					!object.Equals(other.mActiveJobFile, this.mActiveJobFile)
					|| other.mCustomConditionalRefresh != this.mCustomConditionalRefresh
					|| !otherCustomConditionalRefreshLocation.Equals(this.mCustomConditionalRefreshLocation)
					|| other.mCustomDisplayImage != this.mCustomDisplayImage
					|| other.mCustomDisplayGraphics != this.mCustomDisplayGraphics
					|| other.mCustomDisplayOverlay != this.mCustomDisplayOverlay
					|| other.mNumRows != this.mNumRows
					|| other.mNumCols != this.mNumCols
                    || !AreEqual(other.mRowHeights, this.mRowHeights)
                    || !AreEqual(other.mColumnWidths, this.mColumnWidths)
					|| !object.ReferenceEquals(other.mProcessorConsts, this.mProcessorConsts);
			}
		}

		internal bool CustomViewWithNoResults
		{
			get
			{
				// True when the custom view is current but none of image, graphics or overlay
				// display is turned on.
				return mIsCustomView && !mCustomDisplayImage && !mCustomDisplayGraphics && !mCustomDisplayOverlay;
			}
		}

		internal void HandleCachedRequest()
		{
			if (mCachedNewRowOrColumnSizeRequest)
			{
				// Resends with newJobInfo true whichever setter cached the request; the flag is
				// cleared only after the send returns, so a failing send leaves it set for another
				// try.
				SendNewRowOrColumnSizes(true);
				mCachedNewRowOrColumnSizeRequest = false;

				OnChanged();
			}
		}

		private void SendNewRowOrColumnSizes(bool newJobInfo)
		{
			if (IsConnected)
			{
				// CheckBusy runs before anything is written, and when job tags are supported the
				// tags go out before the job info update.
				mIsp.CheckBusy();
				try
				{
					if (mProcessorConsts.IsJobTagSupported)
					{
						WriteTags();
					}

					mIsp.SendJobInfoUpdate(newJobInfo);
				}
				catch(SolmetorException)
				{
					throw;
				}
				catch(Exception ex)
				{
					throw new SolmetorNetworkException(ex);
				}
			}
		}

		/// <summary>
		/// Builds new arrays on every read: 20 row heights of 20 pixels and 10 column widths of 64
		/// pixels.
		/// </summary>
		private int[][] DefaultDialogRowColumnSizes
		{
			get
			{
				int[][] dialogRowColumnSizes = new int[2][];
				dialogRowColumnSizes[RowArray] = new int[MaxDialogRows];
				dialogRowColumnSizes[ColumnArray] = new int[MaxDialogColumns];
				for (int row = 0; row < MaxDialogRows; row++)
				{
					dialogRowColumnSizes[RowArray][row] = DefaultRowPixels;
				}
				for (int column = 0; column < MaxDialogColumns; column++)
				{
					dialogRowColumnSizes[ColumnArray][column] = DefaultColumnPixels;
				}
				return dialogRowColumnSizes;
			}
		}

		private int[][] GetDialogRowColumnSizes(SolmetorCellLocation location)
		{
			int[][] dialogRowColumnSizes = null;
			// Looks up the exact location first, then the dialog location derived from it, and
			// falls back to the defaults; the stored arrays themselves are returned, so the
			// getters clone them before handing them out.
			if (!mDialogRowColumnSizes.TryGetValue(location, out dialogRowColumnSizes))
			{
				location = ProcessorConstants.DialogLocationFromLocation(location);
				mDialogRowColumnSizes.TryGetValue(location, out dialogRowColumnSizes);
			}
			if (dialogRowColumnSizes == null)
			{
				dialogRowColumnSizes = DefaultDialogRowColumnSizes;
			}
			return dialogRowColumnSizes;
		}

		private int[] GetDialogRowHeights(SolmetorCellLocation dialogLocation)
		{
			int[][] dialogRowColumnSizes = GetDialogRowColumnSizes(dialogLocation);
			return (int[])dialogRowColumnSizes[(int)RowArray].Clone();
		}

		private void SetDialogRowHeights(SolmetorCellLocation dialogLocation, int[] rowHeights)
		{
			// Pairs the new heights with a clone of the dialog's current widths and replaces the
			// whole entry, so stored inner arrays are never written in place.
			int[][] dialogRowColumnSizes = new int[2][];
			dialogRowColumnSizes[(int)RowArray] = rowHeights;
			dialogRowColumnSizes[(int)ColumnArray] = GetDialogColumnWidths(dialogLocation);
			mDialogRowColumnSizes[dialogLocation] = dialogRowColumnSizes;
		}

		private int[] GetDialogColumnWidths(SolmetorCellLocation location)
		{
			int[][] dialogRowColumnSizes = GetDialogRowColumnSizes(location);
			return (int[])dialogRowColumnSizes[(int)ColumnArray].Clone();
		}

		private void SetDialogColumnWidths(SolmetorCellLocation dialogLocation, int[] columnWidths)
		{
			// Mirror of SetDialogRowHeights: the widths are replaced and the current heights are
			// kept as a clone.
			int[][] dialogRowColumnSizes = new int[2][];
			dialogRowColumnSizes[(int)RowArray] = GetDialogRowHeights(dialogLocation);
			dialogRowColumnSizes[(int)ColumnArray] = columnWidths;
			mDialogRowColumnSizes[dialogLocation] = dialogRowColumnSizes;
		}

		/// <summary>
		/// Converts column width units to a pixel value.
		/// </summary>
		/// <param name="units">Width units.</param>
		/// <returns>Value in pixels.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int ColumnUnitsToPixels(int units)
		{

			// Negative units are mirrored: -2 units give -12 - 4 = -16 pixels.
			if (units <0)
			{
				return (units * ColumnPixelsPerUnit) - ColumnPixelsExtra;
			}
			else
			{
				return (units * ColumnPixelsPerUnit) + ColumnPixelsExtra;
			}
		}

		/// <summary>
		/// Converts pixels to column width units.
		/// </summary>
		/// <param name="pixels">Value in pixels.</param>
        /// <returns>Width units.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static float PixelsToColumnUnits(int pixels)
		{
			// Inverse of ColumnUnitsToPixels; pixel values within 4 of zero map to 0 units, so 3
			// and -3 both give 0, while -16 gives -2.
			if (pixels < 0)
			{
				return Math.Min(0, (pixels + ColumnPixelsExtra)) / (float)ColumnPixelsPerUnit;
			}
			else
			{
				return Math.Max(0, pixels - ColumnPixelsExtra) / (float)ColumnPixelsPerUnit;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int RowUnitsToPixels(int units)
		{
			// Rows have no extra pixels, so units scale by 20 in both directions: 1 unit is 20
			// pixels, and 30 pixels are 1.5 units.
			return units * DefaultRowPixels;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static float PixelsToRowUnits(int pixels)
		{
			return pixels / (float)RowPixelsPerUnit;
		}

		internal bool CachedNewRowOrColumnSizeRequest
		{
			get
			{
				return mCachedNewRowOrColumnSizeRequest;
			}
		}
		

        private bool IsConnected
        {
            // Connected means a client exists and its state is anything other than NotConnected.
            get { return mIsp != null && mIsp.State != SolmetorInSightState.NotConnected; }
        }

        private static bool AreEqual(int[] a, int[] b)
        {
            // Arrays of different length differ; otherwise elements are compared in order until
            // one pair differs.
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
    }

}
