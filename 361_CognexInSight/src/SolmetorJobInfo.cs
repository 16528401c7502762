#region Using directives

using System;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.Resources;
using System.Drawing;

#endregion Using directives

namespace Cognex.InSight
{
	#region class SolmetorJobInfo

	/// <summary>
	/// This class is used to maintain information about a job.
	/// </summary>
	[Serializable]
	[Guid("4543CF46-1C5A-42ac-BCB0-423A43AC0D37")]
	public sealed class SolmetorJobInfo : MarshalByRefObject, ISolmetorSheet
	{
		#region Private Fields

		internal static string TraceSwitchName = "JobInfo";
		private readonly TraceSwitch mSwitch = new TraceSwitch(TraceSwitchName, string.Empty);

		private const string CustomViewRange = "CVR";
		private const string CustomViewBounds = "CVB";
		private const string CustomViewImageBounds = "CVIC";

		internal const string TempFilePrefix = "~isetmp";

		//: Temporary job filename prefix defines in ets_excep.h
		private string mActiveJobFile = "";					//: Filename of Current active job unless uploaded from memory card or load from file
		private bool mCustomConditionalRefresh = false;		//: False to display dialog on all spreadsheets when refresh is clicked
		private SolmetorCellLocation mCustomConditionalRefreshLocation;
		private bool mCustomDisplayImage;
		private bool mCustomDisplayGraphics;
		private bool mCustomDisplayOverlay;

		private SolmetorView mNormalView;										//: Bounds associated with the full-sheet view
		private SolmetorView mCustomView;										//: Bounds associated with the custom view
		private bool mIsCustomView = false;									//: True if we are currently looking at the custom view
		private bool mInitToCustomView = false;								//: True if custom view is active before we open a job

		private int mNumRows;
		private int mNumCols;
		private int mJobId = 0;												// Id that is incremented for every job change.  Server uses it to know when to clear results

		//: Row/Column dimensions for the main, top-level view
		private int[] mRowHeights;					//: row heights in pixels
		private int[] mColumnWidths;				//: column widths in pixels
		private const int RowPixelsPerUnit = 20;	//: number of pixels per row unit
		private const int ColumnPixelsPerUnit = 6;	//: number of pixels per column unit
		private const int ColumnPixelsExtra = 4;	//: extra pixel count per column
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const int DefaultRowPixels = SolmetorJobInfo.RowPixelsPerUnit;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const int DefaultColumnPixels = 10 * SolmetorJobInfo.ColumnPixelsPerUnit + SolmetorJobInfo.ColumnPixelsExtra;

		//: Row/Column dimensions for custom views
		private readonly Dictionary<SolmetorCellLocation,int[][]> mDialogRowColumnSizes = new Dictionary<SolmetorCellLocation,int[][]>();

		private const int MaxDialogRows = 20;
		private const int MaxDialogColumns = 10;
		private const int RowArray = 0;
		private const int ColumnArray = 1;

		private const string RowColumnSizeKey = "S";
		private const string DialogRowSizesKey = "RS";
		private const string DialogColumnSizesKey = "CS";

		private bool mCachedNewRowOrColumnSizeRequest;

		private SolmetorProcessorConstants mProcessorConsts;
		[NonSerialized]
		private readonly SolmetorIspClient mIsp;
		private SolmetorSheetContext mSheetContext;
		private SolmetorSheetInfo[] mSheetInfo = new SolmetorSheetInfo[0];
		private bool mSheetContextStale = true;

		#endregion Private Fields

		#region Constructor

		#region SolmetorJobInfo internal constructor

		/// <summary>
		/// Constructs the SolmetorJobInfo object given the asscociated SOLMETOR Processor
		/// </summary>
		/// <param name="isp">Client of the processor used to send updates if supplied</param>
		internal SolmetorJobInfo(SolmetorIspClient isp)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo(isp)");
			mIsp = isp;
		}

		#endregion

		#region SolmetorJobInfo copy constructor

		/// <summary>
		/// Construct a copy of another SolmetorJobInfo
		/// </summary>
		/// <param name="jobInfo"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorJobInfo(SolmetorJobInfo jobInfo)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo(jobInfo)");
			mActiveJobFile = jobInfo.mActiveJobFile;
			mCustomConditionalRefresh = jobInfo.mCustomConditionalRefresh;
			mCustomConditionalRefreshLocation = jobInfo.mCustomConditionalRefreshLocation;
			mCustomDisplayImage = jobInfo.mCustomDisplayImage;
			mCustomDisplayGraphics = jobInfo.mCustomDisplayGraphics;
			mCustomDisplayOverlay = jobInfo.mCustomDisplayOverlay;
			mNormalView = new SolmetorView(jobInfo.mNormalView);
			mCustomView = new SolmetorView(jobInfo.mCustomView);
			mIsCustomView = jobInfo.mIsCustomView;
			mProcessorConsts = jobInfo.mProcessorConsts;
			mNumRows = jobInfo.mNumRows;
			mNumCols = jobInfo.mNumCols;
			mJobId = jobInfo.mJobId;

			if (jobInfo.mRowHeights != null)
				mRowHeights = (int[])jobInfo.mRowHeights.Clone();
			if( jobInfo.mColumnWidths != null )
				mColumnWidths = (int[])jobInfo.mColumnWidths.Clone();

			foreach (KeyValuePair<SolmetorCellLocation, int[][]> kvp in jobInfo.mDialogRowColumnSizes)
			{
				// Clone copies only the outer array, so the inner row and column arrays are shared
				// with the source. The setters always store a new outer array instead of writing
				// into existing ones, and the getters hand out clones.
				mDialogRowColumnSizes[kvp.Key] = (int[][])kvp.Value.Clone();
			}

			// Sheets are copied one by one so the copy does not share sheet state with the source.
			mSheetInfo = new SolmetorSheetInfo[jobInfo.SheetInfo.Length];
			for (int i=0; i<jobInfo.SheetInfo.Length; ++i)
			{
				mSheetInfo[i] = new SolmetorSheetInfo(jobInfo.SheetInfo[i]);
			}
		}

		#endregion

		/// <summary>Called when a new job is created.</summary>
		internal void Initialize()
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "Initialize");
			mNormalView = new SolmetorView(false, mIsp, SolmetorSheetDefinition.Default);
			mCustomView = new SolmetorView(true, mIsp, SolmetorSheetDefinition.Default);
		}

		#endregion Constructor

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorJobInfo(SolmetorView customView, SolmetorView normalView, SolmetorProcessorConstants processorConstants)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo(customView,normalView,procConst)");

			mNormalView = normalView;
			mCustomView = customView;
			mProcessorConsts = processorConstants;
		}

		internal ISolmetorSheet GetSheet(int sheetIndex)
		{
			if (SheetInfo != null && sheetIndex >= 0 && sheetIndex < SheetInfo.Length)
			{
				return SheetInfo[sheetIndex];
			}
			else
			{
				// Any index outside the sheet array, including when there are no sheets, maps to
				// this object's own view state.
				return this;
			}
		}

		internal SolmetorCellRange[] GetCustomViewRanges()
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "GetCustomViewRanges");
			List<SolmetorCellRange> customViews = new List<SolmetorCellRange>();

			for (int i = 0; i < NumberOfSheets; i++)
			{
				ISolmetorSheet sheet = GetSheet(i);
				if (sheet != null)
				{
					if( sheet.CustomView.IsDefined )
					{
						customViews.Add(sheet.CustomView.ActiveRange);
					}
				}
			}

			return customViews.ToArray();
		}


		/// <summary>
		/// Determines if there are any custom views that are defined
		/// </summary>
		public bool HasCustomView
		{
			get
			{
				Trace.WriteLineIf(mSwitch.TraceVerbose, "HasCustomView");
				bool defined = false;
				
				for( int i = 0; i < this.NumberOfSheets; i++ )
				{
					ISolmetorSheet sheet = GetSheet(i);
					if (sheet != null)
					{
						if( sheet.CustomView.IsDefined )
						{
							defined = true;
							break;
						}
					}
				}

				return defined;
			}
		}

		/// <summary>
		/// Gets an ID that represents each job 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public int JobId
		{
			get { return mJobId; }
		}

		/// <summary>
		/// Get the filename of the active job file on the sensor
		/// </summary>
		/// <remarks>
		/// The value is returned as a filespec, which may include the full path to a file on the sensor's file system,
		/// if the job was loaded from the sensor's file system.
		/// If the job was loaded from the host's file system or uploaded from the host's memory, only the filename
		/// will be returned.
		/// If no job is loaded (e.g. the sensor just powered up), an empty string will be returned.
		/// The full path will not be returned, since the host does not know anything about the sensor file system.
		/// </remarks>
		public string ActiveJobFile
		{
			get
			{
				// ".job" by itself is reported as no job file.
				if (mActiveJobFile == ".job" )
				{
					return "";
				}
				else
				{
					return mActiveJobFile;
				}
			}
		}

		/// <summary>
		/// Accessor to determine the state of the Custom View conditional refresh state
		/// </summary>
		public bool CustomViewConditionalRefresh
		{
			get
			{
				return mCustomConditionalRefresh;
			}
			set
			{
				Trace.WriteLineIf(mSwitch.TraceVerbose, "set CustomViewConditionalRefresh " + value.ToString());
				if (mCustomConditionalRefresh != value)
				{
					mCustomConditionalRefresh = value;
					if (IsConnected)
					{
						try
						{
							mIsp.SendJobInfoUpdate( true );
						}
						catch (SolmetorException)
						{
							throw;
						}
						catch (Exception ex)
						{
							throw new SolmetorNetworkException(ex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Accessor for the location of the Custom View conditional refresh
		/// </summary>
		public SolmetorCellLocation CustomViewConditionalRefreshLocation
		{
			get
			{
				return mCustomConditionalRefreshLocation;
			}
			set
			{
				Trace.WriteLineIf(mSwitch.TraceVerbose, "set CustomViewConditionalRefreshLocation " + value.ToString());
				if (mCustomConditionalRefreshLocation != value)
				{
					if (IsConnected)
					{
						// Bounds are checked only when connected; offline, any location is stored
						// as given.
						if (value.Row >= 0 &&
							value.Row < mProcessorConsts.SpreadsheetTotalRows &&
							value.Column >= 0 &&
							value.Column < mProcessorConsts.SpreadsheetColumns)
						{
							mCustomConditionalRefreshLocation = value;
							try
							{
								mIsp.SendJobInfoUpdate( true );
							}
							catch (SolmetorException)
							{
								throw;
							}
							catch (Exception ex)
							{
								throw new SolmetorNetworkException(ex);
							}
						}
						else
						{
							// Nothing is stored or sent when the location is out of range.
							throw new ArgumentOutOfRangeException();
						}
					}
					else
					{
						// Update locally assuming the same spreadsheet sizes as the default spreadsheet.
						mCustomConditionalRefreshLocation = value;
					}
				}
			}
		}

		/// <summary>
		/// Sets the location that causes a conditional refresh of the custom view
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		public void SetCustomViewConditionalRefreshLocation(int row, int col)
		{
			this.CustomViewConditionalRefreshLocation = new SolmetorCellLocation(row, col);
		}


		/// <summary>
		/// Returns the number of rows in the spreadsheet
		/// </summary>
		public int NumRows
		{
			get
			{
				return mNumRows;
			}
		}

		/// <summary>
		/// Returns the number of columns in a spreadsheet
		/// </summary>
		public int NumColumns
		{
			get
			{
				return mNumCols;
			}
		}

		/// <summary>
		/// Gets the row heights in pixels.
		/// </summary>
		/// <param name="activeRange">the range to retrieve the row heights for.</param>
		/// <returns>An integer array of row heights in pixels.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public int[] GetRowHeights(SolmetorCellRange activeRange)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "GetRowHeights " + activeRange.ToString(SheetToStringOptions.Name, false, false, false, false));
			if( this.SheetInfo != null && activeRange.Sheet.Index >= 0 && activeRange.Sheet.Index < this.SheetInfo.Length )
			{
				return SheetInfo[activeRange.Sheet.Index].GetRowHeights( activeRange );
			}

			// Rows at or beyond SpreadsheetRows belong to dialogs, whose sizes are kept per dialog
			// location.
			if( activeRange.Row < mProcessorConsts.SpreadsheetRows )
			{
				if (activeRange.Row < 0  || activeRange.Rows < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				
				int[] heights = new int[activeRange.Rows];
				// Rows past the stored array are reported at the default height of 20 pixels.
				int i = Math.Min(activeRange.Rows, mRowHeights.Length - activeRange.Row);
				Array.Copy(mRowHeights, activeRange.Row, heights, 0, i);
				while (i < heights.Length)
					heights[i++] = RowPixelsPerUnit;
				return heights;
			}
			else
			{
				return GetDialogRowHeights(activeRange.Location);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public bool RowColumnSizesConstrained
		{
			get
			{
				// Without job tags, sizes reach the sensor only as whole units through the binary
				// block.
				return ( ! mProcessorConsts.IsJobTagSupported );
			}
		}

		/// <summary>
		/// Change the sizes of the rows.  The row sizes can only be changed if background image 
		/// is disabled.
		/// </summary>
		/// <param name="activeRange"></param>
		/// <param name="rowHeights"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public void SetRowHeights(SolmetorCellRange activeRange, int[] rowHeights)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SetRowHeights " + activeRange.ToString(SheetToStringOptions.Name, false, false, false, false));

			if (this.SheetInfo != null && activeRange.Sheet.Index >= 0 && activeRange.Sheet.Index < this.SheetInfo.Length)
			{
				SheetInfo[activeRange.Sheet.Index].SetRowHeights( activeRange, rowHeights );
				return;
			}

			if( rowHeights == null )
			{
				throw new ArgumentNullException();
			}
			// Copied so that later changes by the caller cannot reach the stored sizes.
			rowHeights = (int[])rowHeights.Clone();
			bool topLevel = false;
			if( activeRange.Row < mProcessorConsts.SpreadsheetRows)
			{
				if (activeRange.Row < 0 || activeRange.Rows < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				// Values past the end of the top-level array are dropped. A range shorter than the
				// array changes only its own rows.
				int i = Math.Min(mRowHeights.Length - activeRange.Row, activeRange.Rows);
				Array.Copy(rowHeights, 0, mRowHeights, activeRange.Row, i);
				topLevel = true;
			}
			else
			{
				// We are in a dialog.
				try
				{
					SolmetorCellLocation location = ProcessorConstants.DialogLocationFromLocation( activeRange.Location );
					int[] sizes = GetDialogRowHeights(location);
					// The offset is relative to the dialog's first row. A range that runs past the
					// 20 dialog rows throws here and is rethrown as an ArgumentException.
					rowHeights.CopyTo(sizes, activeRange.Row - location.Row);
					SetDialogRowHeights(location, sizes);
				}
				catch (Exception ex)
				{
					string errStr = string.Format(Resources.InSight.JobInfoRowHeightException, RowPixelsPerUnit.ToString(CultureInfo.InvariantCulture));
					throw new ArgumentException(errStr,"rowHeights", ex);
				}
			}

			try
			{
				SendNewRowOrColumnSizes( topLevel );
			}
			catch (SolmetorInSightLockedException)
			{
   				// Delay sending job info because sensor is locked, so that work
				// happening in the background goes on even when the tunnel opens.
				mCachedNewRowOrColumnSizeRequest = true;
			}
		}

		/// <summary>
		/// Retrieves the column widths.
		/// </summary>
		/// <param name="activeRange">the range to retrieve the column widths for.</param>
		/// <returns>An integer array of column heights in pixels.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public int[] GetColumnWidths(SolmetorCellRange activeRange)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "GetColumnWidths " + activeRange.ToString(SheetToStringOptions.Name, false, false, false, false));

			if( this.SheetInfo != null && activeRange.Sheet.Index >= 0 && activeRange.Sheet.Index < this.SheetInfo.Length )
			{
				return SheetInfo[activeRange.Sheet.Index].GetColumnWidths( activeRange );
			}

			if( activeRange.Row < mProcessorConsts.SpreadsheetRows )
			{
				if (activeRange.Column < 0 || activeRange.Columns < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				int[] widths = new int[activeRange.Columns];
				// Columns past the stored array are reported at DefaultColumnPixels.
				int i = Math.Min(activeRange.Columns, mColumnWidths.Length - activeRange.Column);
				Array.Copy(mColumnWidths, activeRange.Column, widths, 0, i);
				while (i < widths.Length)
					widths[i++] = DefaultColumnPixels;
				return widths;
			}
			else
			{
				return GetDialogColumnWidths(activeRange.Location);
			}
		}

		/// <summary>
		/// Change the sizes of the columns.  The column sizes can only be changed if background image 
		/// is disabled.
		/// </summary>
		/// <param name="activeRange"></param>
		/// <param name="columnWidths"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public void SetColumnWidths(SolmetorCellRange activeRange, int[] columnWidths)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SetColumnWidths " + activeRange.ToString(SheetToStringOptions.Name, false, false, false, false));

			if (this.SheetInfo != null && activeRange.Sheet.Index >= 0 && activeRange.Sheet.Index < this.SheetInfo.Length)
			{
				SheetInfo[activeRange.Sheet.Index].SetColumnWidths( activeRange, columnWidths );
				return;
			}

			if( columnWidths == null )
			{
				throw new ArgumentNullException();
			}
			columnWidths = (int[])columnWidths.Clone();
			bool topLevel = false;
			if( activeRange.Row < mProcessorConsts.SpreadsheetRows)
			{
				if (activeRange.Column < 0 || activeRange.Columns < 0)
				{
					throw new ArgumentOutOfRangeException("activeRange");
				}
				int i = Math.Min(mColumnWidths.Length - activeRange.Column, activeRange.Columns);
				Array.Copy(columnWidths, 0, mColumnWidths, activeRange.Column, i);
				topLevel = true;
			}
			else
			{
				// We are in a dialog.
				try
				{
					SolmetorCellLocation location = ProcessorConstants.DialogLocationFromLocation( activeRange.Location );
					int[] sizes = GetDialogColumnWidths(location);
					// Same as for rows, with an offset from the dialog's first column and a limit
					// of 10 dialog columns.
					columnWidths.CopyTo(sizes, activeRange.Column - location.Column);
					SetDialogColumnWidths(location, sizes);
				}
				catch (Exception ex)
				{
					string errStr = string.Format(Resources.InSight.JobInfoColumnWidthException, MaxDialogColumns.ToString(CultureInfo.InvariantCulture));
					throw new ArgumentException(errStr, "columnWidths", ex);
				}
			}
			try
			{
				SendNewRowOrColumnSizes( topLevel );
			}
			catch (SolmetorInSightLockedException)
			{
   				// Delay sending job info because sensor is locked, so that work
				// happening in the background goes on even when the tunnel opens.
				mCachedNewRowOrColumnSizeRequest = true;
			}
		}

		/// <summary>
		/// Both arrays must be non-null.
		/// </summary>
		private static bool AreEqual(int[] a, int[] b)
		{
			if (a.Length != b.Length)
			{
				return false;
			}
			for (int i = 0; i < a.Length; ++i)
			{
				if (a[i] != b[i])
				{
					return false;
				}
			}

			return true;
		}

		public bool AnyCustomViews
		{
			get
			{
				Trace.WriteLineIf(mSwitch.TraceVerbose, "AnyCustomViews");

				bool retval = false;
				for (int i = 0; i < NumberOfSheets; i++ )
				{
					ISolmetorSheet sheet = GetSheet(i);
					if (sheet != null && sheet.IsCustomView)
					{
						retval = true;
						break;
					}
				}

				return retval;
			}
		}

		public bool IsInCustomView(SolmetorCellLocation loc)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "IsInCustomView");

			bool isInView = false;
			for (int i = 0; i < NumberOfSheets; i++ )
			{
				ISolmetorSheet sheet = GetSheet(i);
				if (sheet != null)
				{
					if (sheet.CustomView.IsDefined && sheet.CustomView.ActiveRange.Contains(loc))
					{
						isInView = true;
						break;
					}
				}
			}
			return isInView;
		}

		public void SwitchAllCurrentViews(bool customView)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SwitchAllCurrentViews");

			for (int i = 0; i < NumberOfSheets; i++ )
			{
				ISolmetorSheet sheet = GetSheet(i);
				if (sheet != null)
				{
					sheet.SwitchCurrentView(customView);
				}
			}
		}

		internal void InitToCustomView( bool value )
		{
			// Also sets the current view, so the job opens in the view chosen here.
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SetIsCustomView " + value.ToString());
			mInitToCustomView = value;
			mIsCustomView = value;
		}

		/// <summary>
		/// Gets a value that indicates whether Insight Explorer displays multiple sheets (program pages).
		/// </summary>
		public bool SupportsSheets
		{
			get
			{
				return this.SheetInfo.Length > 0;
			}
		}

		/// <summary>
		/// Gets the number of sheets (program pages) in the spreadsheet.
		/// </summary>
		public int NumberOfSheets
		{
			get
			{
				// A job without sheet info still counts as one sheet; GetSheet then returns this
				// object.
				return Math.Max(1, this.SheetInfo.Length);
			}
		}

		internal SolmetorSheetInfo[] SheetInfo
		{
			get
			{
				return mSheetInfo;
			}
		}

		/// <summary>
		/// Stores the sheet info that the sensor sent for one sheet at its index; a higher index
		/// extends the sheets.
		/// </summary>
		internal void SetSheetInfo(SolmetorSheetInfo sheetInfo)
		{
			if (sheetInfo.SheetIndex >= mSheetInfo.Length)
			{
				Array.Resize(ref mSheetInfo, sheetInfo.SheetIndex + 1);
			}
			mSheetInfo[sheetInfo.SheetIndex] = sheetInfo;
			mSheetContextStale = true;
		}

		public SolmetorSheetContext SheetContext
		{
			get
			{
				if (mSheetContextStale)
				{
					// Built on first use and then reused; the -1 is passed as given.
					mSheetContext = new SolmetorSheetContext( mSheetInfo, -1 );
					mSheetContextStale = false;
				}
				return mSheetContext;
			}
		}

		private void SheetInfo_CurrentViewChanged(object sender, EventArgs e)
		{
			if (this.IsConnected)
			{
				// Switch views on the sensor.
				try
				{
					mIsp.CacheJobInfo();
					// The job info is cached before the switch is requested.
					mIsp.SwitchCurrentView(this.AnyCustomViews, true);
				}
				catch ( SolmetorException )
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new SolmetorNetworkException(ex);
				}
			}
		}

		public static void WriteCustomViewToTag(SolmetorTag tag, SolmetorView view, Matrix transform)
		{
			// Check transform reference in case there are no rows and columns in the job
			if( transform != null )
			{
				Rectangle viewBoundingRectangle = view.Bounds;
				Point[] p = new Point[2] { new Point(viewBoundingRectangle.X, viewBoundingRectangle.Y),
							new Point( viewBoundingRectangle.Right, viewBoundingRectangle.Bottom) };
				transform.TransformPoints( p );

				// The transform may flip axes, swapping the corners, so the rectangle is rebuilt
				// from the smaller coordinates and the absolute sizes.
				Rectangle boundingRectangle = new Rectangle( Math.Min( p[0].X, p[1].X ),
					Math.Min( p[0].Y, p[1].Y ), Math.Abs( p[0].X - p[1].X), Math.Abs( p[0].Y - p[1].Y ) );
				WriteRectangle(tag, CustomViewImageBounds, boundingRectangle);
			}

			// Write the rest.
			tag[CustomViewRange] = view.ActiveRange.ToString(SheetToStringOptions.Index, false, false, false, false);
			WriteRectangle(tag, CustomViewBounds, view.Bounds);
		}

		/// <summary>
		/// Reads a rectangle from a tag by key. [left,top,right,bottom]
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static Rectangle ReadRectangle(SolmetorTag tag, string key)
		{
			Rectangle rect = Rectangle.Empty;
			if (tag.Contains(key))
			{
				int[] c = (int[])tag[key];
				// Stored as left, top, right, bottom; width and height are recovered by
				// subtraction. A missing key gives Rectangle.Empty.
				rect = new Rectangle(c[0], c[1], c[2] - c[0], c[3] - c[1]);
			}
			return rect;
		}

		/// <summary>
		/// Writes a rectangle into a tag [left,top,right,bottom]
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="key"></param>
		/// <param name="rect"></param>
		public static void WriteRectangle(SolmetorTag tag, string key, Rectangle rect)
		{
			Point[] p = new Point[2] { new Point(rect.X, rect.Y), new Point(rect.Right, rect.Bottom) };
			// Stores corners rather than sizes, in the order ReadRectangle expects.
			int[] c = new int[4] { p[0].X, p[0].Y, p[1].X, p[1].Y };
			tag[key] = c;
		}

		#region internal Methods

		/// <summary>
		/// Called to change the job Id when the job changes.
		/// </summary>
		internal void ChangeJobId()
		{
			// The server compares this ID to know when to clear results, so it must change on
			// every job change.
			mJobId++;
		}

		internal SolmetorProcessorConstants ProcessorConstants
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


		///<summary>
		/// Set the name of the job file. Temporary file names are stored as an empty string.
		/// </summary>
		internal void SetActiveJobFile(string activeJobFile)
		{
			// Temporary names and names starting with "." are stored as empty, so a temporary
			// upload never shows as the active job.
			if (activeJobFile.StartsWith(TempFilePrefix) || activeJobFile.StartsWith("."))
			{
				activeJobFile = "";
			}

			if (mActiveJobFile != activeJobFile)
			{
				mActiveJobFile = activeJobFile;
			}
		}


		#region Serialization Helpers

		internal void WriteBinary(IspWriter bw)
		{
			// The main reason to have separate custom view mode and normal mode data
			// is to keep track of two code generation, so we can operate in either mode
			// with equal ease.  In the first implementation, this means two conditional
			// refresh points, since we're going to need to refresh the serial connection
			// in either mode.  The rest of this just tracks which view is active.

			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo.WriteBinary");

			// Write a flags word.  For the first flag, 0. (used to be JI_NORMAL_VIEW)
			bw.Write((short)0);

            // Fixed 256-character field; ReadBinary reads the same width.
            bw.Write(mActiveJobFile, 256);

            int sheetInt = SolmetorCellLocation.CombineSheetColumn( mCustomConditionalRefreshLocation.Sheet.Index, mCustomConditionalRefreshLocation.Column );
            // Packs the refresh cell into one word: the combined sheet/column value in the high
            // half, the row in the low 16 bits. For example, row 5 with a combined value of 3
            // gives 0x00030005. The row must fit in 16 bits or it spills into the sheet/column
            // half.
            int tmp = sheetInt << 16 | mCustomConditionalRefreshLocation.Row;
			if (mCustomConditionalRefresh)
			{
				// The sign bit carries the conditional-refresh flag, so the combined sheet/column
				// value must stay below 0x8000 to leave that bit free. ReadBinary masks the bit
				// off before splitting.
				tmp |= int.MinValue;
			}
			bw.Write(tmp);

			bw.Write(mCustomDisplayImage ? 1 : 0);
			bw.Write(mCustomDisplayGraphics ? 1 : 0);
			bw.Write(mCustomDisplayOverlay ? 1 : 0);

			// Write normal view
			mNormalView.WriteBinary(bw);
			// Write custom view
			mCustomView.WriteBinary(bw);

			bw.Write(mNumRows);
			bw.Write(mNumCols);

			int i;
			// The scaling mode here must be "ceiling"
			// This will yield 83.3333 to 84 which converts to 20.0475 to 20.056 which yields 20 when we
			// use ceiling over on the InSight CE.
			for (i = 0; i < mNumRows; i++)
				bw.Write((short)Math.Ceiling(PixelsToRowUnits(mRowHeights[i])));
			for (i = 0; i < mNumCols; i++)
				bw.Write((short)Math.Ceiling(PixelsToColumnUnits(mColumnWidths[i])));
		}

		internal void ReadBinary(IspReader br, SolmetorRowColumnTagCollection rowTags, SolmetorRowColumnTagCollection columnTags)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo.ReadBinary");

            // Must match the 256-character field written by WriteBinary.
            mActiveJobFile = br.ReadString( 256 );
            if( mActiveJobFile.StartsWith( TempFilePrefix ) || mActiveJobFile.StartsWith( "." ) )
            {
	            // Messy. If we uploaded the parser, the parser jobinfo will contain the name of the temp file
            	// that the client uploaded, even though "file load" will have cached the original name in the IspClient.
    	        // The bottom line is not to lose the original file name.
            	if( mActiveJobFile == ".job" && mIsp.CachedFileName != null )
            	{
            		mActiveJobFile = mIsp.CachedFileName;
            	}
            	else
            	{
	                mActiveJobFile = "";
	            }
            }

			int tmp = br.ReadInt32();

			// Reverses WriteBinary: the sign bit is the flag and is cleared before the fields are
			// split. Otherwise the shift by 16 would carry it into the sheet/column value.
			mCustomConditionalRefresh = ((tmp & int.MinValue) != 0);
			tmp &= int.MaxValue;

		    mCustomConditionalRefreshLocation.Row = tmp & 0xFFFF;
	        int sheetIndex;
	        int column;
	        // The sheet name is not part of the binary form, so only the index comes back and the
	        // name is left empty.
	        SolmetorCellLocation.SplitSheetColumn( tmp >> 16, out sheetIndex, out column );
	        mCustomConditionalRefreshLocation.Column = column;
	        mCustomConditionalRefreshLocation.Sheet = new SolmetorSheetDefinition(sheetIndex, string.Empty);

			mCustomDisplayImage = (br.ReadInt32() != 0);
			mCustomDisplayGraphics = (br.ReadInt32() != 0);
			mCustomDisplayOverlay = (br.ReadInt32() != 0);

			mNormalView.ReadBinary(br);
			mCustomView.ReadBinary(br);

			mNumRows = br.ReadInt32();
			mNumCols = br.ReadInt32();

			mRowHeights = new int[mNumRows];
			mColumnWidths = new int[mNumCols];

	        // Dialog sizes come only from cell tags in ReadTags, so stale entries from the
	        // previous job are dropped here.
	        mDialogRowColumnSizes.Clear();

		    int i;
			// Sizes from the row tags and column tags replace these below
			for (i = 0; i < mNumRows; i++)
				mRowHeights[i] = RowUnitsToPixels(br.ReadInt16());
			for (i = 0; i < mNumCols; i++)
				mColumnWidths[i] = ColumnUnitsToPixels(br.ReadInt16());

            // Must run after the unit-based sizes are read, so that exact pixel sizes from the
            // tags override the rounded ones.
            ExtractPixelSizes( rowTags, mRowHeights );
            ExtractPixelSizes( columnTags, mColumnWidths );
	    }

		/// <summary>
		/// Write job tags to the jobTags that will be sent to the sensor.
		/// </summary>
		internal void WriteTags()
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo.WriteTags");

			if (mIsp == null || mIsp.Results == null)
			{
				// Don't bother trying to send if we are not connected.
				return;
			}

			// Equals RowPixelsPerUnit; sizes equal to it are treated as default and are not sent.
			const int DefaultRowHeight = 20;

			// Format the sizes into row/column tags.
			SolmetorRowColumnTagCollection rowTags = StorePixelSizes( mIsp.Results.RowTags, mRowHeights, DefaultRowHeight );
			SolmetorRowColumnTagCollection columnTags = StorePixelSizes( mIsp.Results.ColumnTags, mColumnWidths, DefaultColumnPixels );

			// Format the dialog row/column sizes into tags.
			SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection();
			foreach( KeyValuePair<SolmetorCellLocation, int[][]> kvp in mDialogRowColumnSizes )
			{
				SolmetorCellLocation location = kvp.Key;
				SolmetorCellTag tag = mIsp.Results.CellTags.ExtractCellTag( location );
				int[][] sizes = kvp.Value;
				// The whole dialog size pair is attached to the cell tag at the dialog's location
				// and sent along with the row and column tags.
				tag[DialogRowSizesKey] = sizes[RowArray];
				tag[DialogColumnSizesKey] = sizes[ColumnArray];
				cellTags.Add( tag );
			}
			mIsp.TagHandler.SendTagsAndGetNewResults( null, null, cellTags, rowTags, columnTags, false );
		}

		// Formats pixel sizes so that they only send the sizes that are different from the default.
		private SolmetorRowColumnTagCollection StorePixelSizes(SolmetorRowColumnTagCollection tags, int[] sizes, int defaultSize)
		{
			SolmetorRowColumnTagCollection outputTags = new SolmetorRowColumnTagCollection(tags.mIsRow);
			int index = 0;
			foreach (SolmetorRowColumnTag tag in tags)
			{
				// Fills any gap before this tag with empty one-entry tags. The result holds
				// exactly one tag per index, so the size at position i lands in tag i.
				while (index < tag.First && index < sizes.Length)
				{
					// Create new tag for row/column(s) we didn't have yet.
					SolmetorRowColumnTag newTag = new SolmetorRowColumnTag(tags.mIsRow, SolmetorSheetDefinition.Default, index, 1);
					outputTags.Add(newTag);
					index += 1;
				}

				// Copy the tag row/column from the spreadsheet.
				while (index >= tag.First && index <= tag.Last)
				{
					SolmetorRowColumnTag newTag = new SolmetorRowColumnTag( tag );
					newTag.mFirst = index;
					newTag.mTotal = 1;
					outputTags.Add(newTag);
					index += 1;
				}
			}

			// Indexes beyond the last existing tag still need a tag of their own.
			for ( ; index < sizes.Length; index++)
			{
				SolmetorRowColumnTag newTag = new SolmetorRowColumnTag(tags.mIsRow, SolmetorSheetDefinition.Default, index, 1);
				outputTags.Add(newTag);

			}

			Debug.Assert(outputTags.Count == sizes.Length);

			// Update the default areas.
			for (index = 0; index < sizes.Length; index++)
			{
				SolmetorRowColumnTag tag = outputTags[index];
				// Only non-default sizes are sent. Removing the key makes the sensor fall back to
				// its default for that row or column.
				if (sizes[index] == defaultSize)
				{
					// Spreadsheet's value is same as default, so remove the value from the tag.
					tag.Remove( RowColumnSizeKey );
				}
				else
				{
					// Spreadsheet's value is different from default so send the value in the tag.
					tag[RowColumnSizeKey] = sizes[index];
				}
			}
	        return outputTags;
		}

		internal void ReadTags(SolmetorSheetTagCollection sheetTags, SolmetorRowColumnTagCollection rowTags, SolmetorRowColumnTagCollection columnTags, SolmetorCellTagCollection cellTags)
		{
	        Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo.ReadTags");
            if (this.SheetInfo != null && this.SheetInfo.Length > 0)
            {
            	// With sheets, sizes live in each SolmetorSheetInfo and this object's own arrays and
            	// dialog map are left untouched.
            	foreach (SolmetorSheetInfo sheet in this.SheetInfo)
            	{
            		sheet.ReadTags(sheetTags, rowTags, columnTags, cellTags, this.SheetContext);
            	}
            }
            else
            {
            	// Extract sizes, replacing defaults if neeed.
            	ExtractPixelSizes(rowTags, mRowHeights);
            	ExtractPixelSizes(columnTags, mColumnWidths);

	            // Extract sizes from the cell tags within the dialog ranges.
		        mDialogRowColumnSizes.Clear();
		        foreach (SolmetorCellTag tag in cellTags)
		        {
		            object rowObj = tag[DialogRowSizesKey];
		            if (rowObj == null || !(rowObj is int[]))
		                continue;
		            object colObj = tag[DialogColumnSizesKey];
		            if (colObj == null || !(colObj is int[]))
		                continue;
		
		            // Inclusive bounds: LastRow and LastColumn are part of the range.
		            for (int row = tag.CellRange.Row; row <= tag.CellRange.LastRow; ++row)
		            {
		                for (int col = tag.CellRange.Column; col <= tag.CellRange.LastColumn; ++col)
		                {
		                    // Each cell of the tag's range gets its own copy, so changing one
		                    // dialog's sizes leaves the others alone.
		                    mDialogRowColumnSizes[new SolmetorCellLocation(row, col)] = new int[][] { (int[])((int[])rowObj).Clone(), (int[])((int[])colObj).Clone() };
		                }
		            }
		        }
            }
		}

        private void ExtractPixelSizes( SolmetorRowColumnTagCollection tags, int[] sizes )
        {
            foreach( SolmetorRowColumnTag tag in tags )
            {
                object obj = tag[RowColumnSizeKey];
                // Only integer values apply. Every index from First to Last must be within the
                // sizes array, or the write throws.
                if (obj is int)
                {
                    for (int i = tag.First; i <= tag.Last; ++i)
                    {
                        sizes[i] = (int)obj;
                    }
                }
            }
        }

		#endregion Serialization Helpers

		/// <summary>
		/// Check whether anything from the JobInfo block has actually changed.
		/// This is important so that we can skip sending job info to the sensor if
		/// all it was used for was to pass a result shuttle, which has its own tag
		/// passing.
		/// </summary>
		
		internal bool IsChangedFrom(SolmetorJobInfo other)
		{
			if (ReferenceEquals(this, other))
			{
				return false;
			}
			// object.Equals handles a null on either side.
			if (!object.Equals(other.mActiveJobFile, mActiveJobFile)) // It's a string and can be null!
			{
				return true;
			}
			if (other.mCustomConditionalRefresh != mCustomConditionalRefresh)
			{
				return true;
			}
			if (!other.mCustomConditionalRefreshLocation.Equals(mCustomConditionalRefreshLocation))
			{
				return true;
			}
			if (other.mCustomDisplayImage != mCustomDisplayImage)
			{
				return true;
			}
			if (other.mCustomDisplayGraphics != mCustomDisplayGraphics)
			{
				return true;
			}
			if (other.mCustomDisplayOverlay != mCustomDisplayOverlay)
			{
				return true;
			}
			// Don't bother comparing mCustomView and mNormalView: because they contain
			// sheet references they'll never be the same.  There is no particularly good
			// reason to send them to the server, so don't bother.
			// Ignore mInitToCustomView, since that is only a startup setting.
			if (other.mNumRows != mNumRows)
			{
				return true;
			}
			if (other.mNumCols != mNumCols)
			{
				return true;
			}
			if( ! SolmetorJobInfo.AreEqual( other.mRowHeights, mRowHeights ) )
			{
				return true;
			}
			if (!AreEqual(other.mColumnWidths, mColumnWidths))
			{
				return true;
			}
			// Processor constants count as changed unless they are the very same object.
			if (!ReferenceEquals(other.mProcessorConsts, mProcessorConsts))
			{
				return true;
			}

			return false;
		}

		internal bool CustomViewWithNoResults
		{
			get
			{
				// True only when the custom view is active and shows no image, graphics or
				// overlay.
				return mIsCustomView && (! mCustomDisplayImage && !mCustomDisplayGraphics && !mCustomDisplayOverlay);
			}
		}

		private void SendJobInfoToSensor()
		{
            // Send update to processor if it's not null
			if( IsConnected )
			{
				try
				{
					mIsp.SendJobInfoUpdate( true );
				}
				catch (SolmetorException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new SolmetorNetworkException(ex);
				}
			}
		}

		internal void HandleCachedRequest()
		{
			// Are there any requests cached that need attention?
			if (mCachedNewRowOrColumnSizeRequest)
			{
				// The flag is cleared only after the send returns, so a failed send keeps the
				// request pending.
				SendNewRowOrColumnSizes(true);
				mCachedNewRowOrColumnSizeRequest = false;
			}
		}

		private void SendNewRowOrColumnSizes( bool newJobInfo )
		{
			if (IsConnected)
			{
				// Runs before anything is written, so a busy sensor stops the update before any
				// tags are sent.
				mIsp.CheckBusy();

				try
				{
					// Sensors without job tag support get only the job info block, which carries
					// sizes in whole units.
					if (mProcessorConsts.IsJobTagSupported)
					{
						WriteTags();
					}
					mIsp.SendJobInfoUpdate( newJobInfo );
				}
				catch (SolmetorException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new SolmetorNetworkException(ex);
				}
			}
		}

		#region Dialog-specific row and column pixel sizes

		/// <summary>
		/// The arrays stored in this.mDialogRowColumnSizes are two dimensional, with the first dimension
		/// being RowArray or ColumnArray.
		/// </summary>
		private int[][] DefaultDialogRowColumnSizes
		{
			get
			{
				int[][] sizes = new int[2][];
				sizes[RowArray] = new int[MaxDialogRows];
				sizes[ColumnArray] = new int[MaxDialogColumns];

				for (int dialogRow = 0; dialogRow < MaxDialogRows; ++dialogRow)
				{
					sizes[RowArray][dialogRow] = RowPixelsPerUnit;
				}
				for (int dialogCol = 0; dialogCol < MaxDialogColumns; ++dialogCol)
				{
					sizes[ColumnArray][dialogCol] = DefaultColumnPixels;
				}

				return sizes;
			}
		}

		/// <summary>
		/// Get row/column pixel sizes of the dialog.  If the dialog does not have individual row/column
		/// sizes, the defaults are returned.
		/// </summary>
		/// <param name="location">The spreadsheet location of the dialog to get row/column size information from.</param>
		/// <returns>The arrays of row/column sizes of the specified dialog.</returns>
		private int[][] GetDialogRowColumnSizes(SolmetorCellLocation location)
		{
			int[][] pixelSizes = null;

			// Get the latest dialog location.
			if (!mDialogRowColumnSizes.TryGetValue(location, out pixelSizes))
			{
				// Falls back to the dialog's own location when the cell has no entry of its own.
				location = this.ProcessorConstants.DialogLocationFromLocation( location );
				mDialogRowColumnSizes.TryGetValue(location, out pixelSizes);
			}
			if (pixelSizes == null)
			{
				// A new default pair is built on each call, so the caller can change it without
				// affecting later lookups.
				pixelSizes = this.DefaultDialogRowColumnSizes;
			}

			return pixelSizes;
		}

		/// <summary>
		/// Get row pixel sizes of the dialog.
		/// </summary>
		/// <param name="dialogLocation">The spreadsheet location of the dialog.</param>
		/// <returns>A cloned int[] of row pixel sizes for the specified dialog opened at the specified spreadsheet coordinate.</returns>
		private int[] GetDialogRowHeights(SolmetorCellLocation dialogLocation)
		{
			int[][] pixelSizes = this.GetDialogRowColumnSizes(dialogLocation);
			return (int[])pixelSizes[RowArray].Clone();
		}

		/// <summary>
		/// Set the row pixel sizes in the dialog.
		/// </summary>
		/// <param name="dialogLocation">The dialog spreadsheet location.</param>
		/// <param name="rowHeights">An int[] of row pixel sizes.</param>
		private void SetDialogRowHeights(SolmetorCellLocation dialogLocation, int[] rowHeights)
		{
				// Keeps the dialog's current column widths, so setting rows does not reset
				// columns.
				int[][] pixelSizes = new int[2][];
				pixelSizes[RowArray] = rowHeights;
				pixelSizes[ColumnArray] = this.GetDialogColumnWidths(dialogLocation);
						mDialogRowColumnSizes[dialogLocation] = pixelSizes;
		}

		/// <summary>
		/// Get column pixel sizes of the dialog.
		/// </summary>
		/// <param name="location">The spreadsheet location of the dialog.</param>
		/// <returns>A cloned int[] of column pixel sizes for the specified dialog opened at the specified spreadsheet coordinate.</returns>
		private int[] GetDialogColumnWidths(SolmetorCellLocation location)
		{
			int[][] pixelSizes = this.GetDialogRowColumnSizes(location);
			return (int[])pixelSizes[ColumnArray].Clone();
		}

		/// <summary>
		/// Set the column pixel sizes in the dialog.
		/// </summary>
		/// <param name="dialogLocation">The dialog spreadsheet location.</param>
		/// <param name="columnWidths">An int[] of column pixel sizes.</param>
		private void SetDialogColumnWidths(SolmetorCellLocation dialogLocation, int[] columnWidths)
		{
				// Keeps the dialog's current row heights, so setting columns does not reset rows.
				int[][] pixelSizes = new int[2][];
				pixelSizes[RowArray] = this.GetDialogRowHeights(dialogLocation);
				pixelSizes[ColumnArray] = columnWidths;
						mDialogRowColumnSizes[dialogLocation] = pixelSizes;
		}
		
		#endregion

		#endregion internal Methods

		/// <summary>
		/// Converts column units (as used in the InSight spreadsheet display)
		/// into pixel units
		/// </summary>
		/// <param name="units"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static int ColumnUnitsToPixels(int units)
		{
			if (units >= 0)
				return units * ColumnPixelsPerUnit + ColumnPixelsExtra;
			return units * ColumnPixelsPerUnit - ColumnPixelsExtra;
		}

		/// <summary>
		/// Converts pixels into column units (as used in the InSight spreadsheet display)
		/// </summary>
		/// <param name="pixels"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static float PixelsToColumnUnits(int pixels)
		{
			if (pixels >= 0)
				return (Math.Max(0, pixels - ColumnPixelsExtra)) / (float)ColumnPixelsPerUnit;
			// That should be rounded toward zero for the negative parts:
			// -num / denom == -(num/denom) but -num % denom != -(num % denom)
			return (Math.Min(0, pixels + ColumnPixelsExtra)) / (float)ColumnPixelsPerUnit;
		}

		/// <summary>
		/// Converts row units into pixels
		/// </summary>
		/// <param name="units"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static int RowUnitsToPixels(int units)
		{
			return units * RowPixelsPerUnit;
		}

		/// <summary>
		/// Converts pixels into row units
		/// </summary>
		/// <param name="pixels"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static float PixelsToRowUnits(int pixels)
		{
			// For example, 20 pixels is 1.0 unit and 30 pixels is 1.5.
			return pixels / (float)RowPixelsPerUnit;
		}

		#region ISolmetorSheet Members

		SolmetorView ISolmetorSheet.NormalView
		{
			get
			{
				return mNormalView;
			}
		}

		SolmetorView ISolmetorSheet.CustomView
		{
			get
			{
				return mCustomView;
			}
		}

		SolmetorView ISolmetorSheet.CurrentView
		{
			get
			{
				return mIsCustomView ? mCustomView : mNormalView;
			}
		}

		bool ISolmetorSheet.IsCustomView
		{
			get
			{
				return mIsCustomView;
			}
		}

		void ISolmetorSheet.SwitchCurrentView( bool customView )
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo.SwitchCurrentView");

			if( mIsCustomView != customView )
			{
				mIsCustomView = customView;
				// Raised only on an actual change, so setting the same view sends nothing.
				SheetInfo_CurrentViewChanged( this, EventArgs.Empty );
			}
		}


		bool ISolmetorSheet.SupportsDisplayElements
		{
			get
			{
				return true;
			}
		}

		bool ISolmetorSheet.CustomViewDisplayImage
		{
			get
			{
				return this.mCustomDisplayImage;
			}
			set
			{
				if (this.mCustomDisplayImage != value)
				{
					this.mCustomDisplayImage = value;
					this.SendJobInfoToSensor();
				}
			}
		}

		bool ISolmetorSheet.CustomViewDisplayGraphics
		{
			get
			{
				return this.mCustomDisplayGraphics;
			}
			set
			{
				if (this.mCustomDisplayGraphics != value)
				{
					this.mCustomDisplayGraphics = value;
					this.SendJobInfoToSensor();
				}
			}
		}

		bool ISolmetorSheet.CustomViewDisplayOverlay
		{
			get
			{
				return this.mCustomDisplayOverlay;
			}
			set
			{
				if (this.mCustomDisplayOverlay != value)
				{
					this.mCustomDisplayOverlay = value;
					this.SendJobInfoToSensor();
				}
			}
		}

		void ISolmetorSheet.WriteCustomView(Matrix transform, bool displayImage, bool displayGraphics, bool displayOverlay)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo.WriteCustomView");

			SolmetorJobTag jobTag = this.mIsp.Results.JobTag;
			// The view tag is sent first; the display flags are then set locally and sent in the
			// job info update.
			WriteCustomViewToTag(jobTag, this.mCustomView, transform);
			this.mIsp.TagHandler.SendTagsAndGetNewResults( jobTag, null, null, null, null, false );

			this.mCustomDisplayImage = displayImage;
			this.mCustomDisplayGraphics = displayGraphics;
			this.mCustomDisplayOverlay = displayOverlay;
			this.SendJobInfoToSensor();
		}

		void ISolmetorSheet.SetCustomView(SolmetorCellRange activeRange, SolmetorCellRange visibleCells, SolmetorCellLocation location)
		{
			Trace.WriteLineIf(mSwitch.TraceVerbose, "SolmetorJobInfo.SetCustomView");

			// Set the new view.
			mCustomView.UpdateView(activeRange, visibleCells, location);
			SendJobInfoToSensor();
		}

		#endregion

		internal bool CachedNewRowOrColumnSizeRequest
		{
			get { return mCachedNewRowOrColumnSizeRequest; }
		}

		private bool IsConnected
		{
			get
			{
				// Needs a connected client; no sending is attempted otherwise.
				return mIsp != null && mIsp.State != SolmetorInSightState.NotConnected;
			}
		}
	}

	#endregion class SolmetorJobInfo
}
