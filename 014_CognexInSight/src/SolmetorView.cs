namespace Cognex.InSight
{
	using System;
	using System.Runtime.InteropServices;

	using System.ComponentModel;
	using System.Drawing;

	using Cognex.InSight.Internal;


	/// <summary>
	/// Holds information on the in-sight spreadsheet and application windows.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class stores the current location and visible cells (portion of the
	/// spreadsheet) that you are currently viewing.
	/// </para>
	/// <para>
	/// The views are one of two types: spreadsheet view and custom view.
	/// The spreadsheet view displays a portion of the spreadsheet based on the
	/// active range.
	/// </para>
	/// <para>
	/// Instances of this class cannot be created directly.
	/// </para>
	/// </remarks>
	[Serializable]
	[Guid("6173688F-71E8-4a4f-B683-411F107FAEEB")]
	public sealed class SolmetorView : MarshalByRefObject
	{
		bool IsConnected
		{
			get
			{
				return mIsp != null && mIsp.State != SolmetorInSightState.NotConnected;
			}
		}

		readonly bool mCustomView;

		int mFlags;
		SolmetorCellLocation mCurrentLocation;
		SolmetorCellRange mActiveRange;
		SolmetorCellRange mVisibleCells = new SolmetorCellRange(0, 0, 0, 0);
		Rectangle mBounds;
		bool mBlocked;
		bool mRequestSetCurrent;

		[NonSerialized]
		readonly SolmetorIspClient mIsp;


		// Internal View constructor.
		internal SolmetorView(bool customView, SolmetorIspClient isp)
		{
			mCustomView = customView;
			mIsp = isp;
		}


		// Copy constructor.
		internal SolmetorView(SolmetorView view)
		{
			mCustomView = view.mCustomView;
			mFlags = view.mFlags;
			mCurrentLocation = view.mCurrentLocation;
			mActiveRange = view.ActiveRange;
			mVisibleCells = view.mVisibleCells;
			mBounds = view.mBounds;
		}


		/// <summary>
		/// Initializes a new instance of the SolmetorView class.
		/// </summary>
		/// <param name="customView">
		/// True if the current tab mode is custom view;
		/// false if it is spreadsheet mode.
		/// </param>
		/// <param name="activeRange">
		/// Range of the visible spreadsheet cells.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorView(bool customView, SolmetorIspClient isp, SolmetorCellRange activeRange)
		{
			mCustomView = customView;
			mIsp = isp;
			// Goes through the property, so when connected an out-of-range active range throws
			// here.
			ActiveRange = activeRange;
		}


		/// <summary>
		/// Gets and sets the currently selected cell.
		/// </summary>
		public SolmetorCellLocation CurrentLocation
		{
			get
			{
				return mCurrentLocation;
			}
			set
			{
				if (IsConnected)
				{
					if (mCustomView != mIsp.JobInfo.IsCustomView)
					{
						throw new InvalidOperationException(Internal.Resources.Strings.ViewNotCurrent());
					}
					else if (mIsp.ProcessorConstants != null
						&& (value.Row < 0 || value.Row >= mIsp.ProcessorConstants.SpreadsheetTotalRows
						|| value.Column < 0 || value.Column >= mIsp.ProcessorConstants.SpreadsheetColumns))
					{
						throw new ArgumentOutOfRangeException();
					}
				}

				// Assigning the same location sends nothing to the device.
				if (mCurrentLocation != value)
				{
					mCurrentLocation = value;

					if (IsConnected)
					{
						SetCurrentView();
					}
				}
			}
		}


		/// <summary>
		/// Gets the visible range of cells in the spreadsheet. The location of the upper-left
		/// visible cell is in the Row and Column properties. The number of visible Rows
		/// and columns are in the Rows and Columns properties.
		/// </summary>
		public SolmetorCellRange VisibleCells
		{
			get
			{
				return mVisibleCells;
			}
		}


		/// <summary>
		/// Gets and sets the range of cells that will be displayed in the spreadsheet.
		/// </summary>
		public SolmetorCellRange ActiveRange
		{
			get
			{
				// A stored range that no longer fits the device's spreadsheet is replaced on read
				// by the full sheet starting at 0,0, so a connected getter always returns a range
				// that passes IsActiveRangeValid.
				if (IsConnected && !IsActiveRangeValid(mActiveRange))
				{
					mActiveRange = new SolmetorCellRange(0, 0,
						mIsp.ProcessorConstants.SpreadsheetRows,
						mIsp.ProcessorConstants.SpreadsheetColumns);
				}

				return mActiveRange;
			}
			set
			{
				if (IsConnected)
				{
					if (!IsActiveRangeValid(value))
					{
						throw new ArgumentOutOfRangeException();
					}
				}

				if (mActiveRange != value)
				{
					mActiveRange = value;

					if (IsConnected)
					{
						try
						{
							mIsp.SendJobInfoUpdate(true);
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
		/// A range is valid only when it holds at least one row and one column and lies wholly
		/// inside the sheet; for example, with 400 rows a range starting at row 390 may hold at
		/// most 10 rows. Assumes mIsp and its ProcessorConstants are not null.
		/// </summary>
		bool IsActiveRangeValid(SolmetorCellRange value)
		{
			return value.Row >= 0 &&
				value.Row < mIsp.ProcessorConstants.SpreadsheetRows &&
				value.Rows >= 1 &&
				value.Row + value.Rows <= mIsp.ProcessorConstants.SpreadsheetRows &&
				value.Column >= 0 &&
				value.Column < mIsp.ProcessorConstants.SpreadsheetColumns &&
				value.Columns >= 1 &&
				value.Column + value.Columns <= mIsp.ProcessorConstants.SpreadsheetColumns;
		}


		/// <summary>
		/// Gets and sets the position and size of the view changer window.
		/// </summary>
		/// <example>
		/// <code>
		/// SolmetorView view = ...;
		/// view.Bounds = new Rectangle(100, 200, 640, 480);
		/// </code>
		/// </example>
		public Rectangle Bounds
		{
			get
			{
				return mBounds;
			}

			set
			{
				// The view check only happens when the bounds actually change, so setting the same
				// value on a view that is not current does not throw.
				if (value != Bounds)
				{
					if (IsConnected && mCustomView != mIsp.JobInfo.IsCustomView)
					{
						throw new InvalidOperationException(Internal.Resources.Strings.ViewNotCurrent());
					}

					mBounds = value;

					if (IsConnected)
					{
						try
						{
							mIsp.SendJobInfoUpdate(true);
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
		/// Sets the current location and visible cells for this view.
		/// </summary>
		[ComVisible(false)]
		public void SetCurrentAndVisibleCells(SolmetorCellLocation location, SolmetorCellRange visibleCells)
		{
			// If we are blocked, cache the call and send it out
			// after releasing the block.
			mBlocked = true;

			try
			{
				CurrentLocation = location;

				if (IsConnected)
				{
					if (mCustomView != mIsp.JobInfo.IsCustomView)
					{
						throw new InvalidOperationException(Internal.Resources.Strings.ViewNotCurrent());
					}
					// Value types- very fast to compare.
					else if (mVisibleCells != visibleCells)
					{
						mVisibleCells = visibleCells;

						SetCurrentView();
					}
				}
				else
				{
					mVisibleCells = visibleCells;
				}
			}
			finally
			{
				// Cleared in finally so an exception from the location setter or the view check
				// does not leave later SetCurrentView calls deferred forever.
				mBlocked = false;
			}

			// The location setter and the visible-cell change may each have asked for a send while
			// blocked; the deferred request is sent once here, after the finally block has cleared
			// mBlocked so that SetCurrentView actually sends.
			if (IsConnected && mRequestSetCurrent)
			{
				SetCurrentView();
				mRequestSetCurrent = false;
			}
		}


		/// <overloads>
		/// Sets the current location and the visible spreadsheet cell range that is displayed
		/// in the spreadsheet view here is an overload using individual values.
		/// </overloads>
		/// <param name="row">Current location row.</param>
		/// <param name="col">Current location column.</param>
		/// <param name="visibleRow">Visible cell range upper-left cell row.</param>
		/// <param name="visibleColumn">Visible cell range upper-left cell column.</param>
		/// <param name="visibleRows">Number of visible rows.</param>
		/// <param name="visibleColumns">Number of visible columns.</param>
		public void SetCurrentAndVisibleCells(int row, int col,
			int visibleRow, int visibleColumn, int visibleRows, int visibleColumns)
		{
			SetCurrentAndVisibleCells(
				new SolmetorCellLocation(row, col),
				new SolmetorCellRange(visibleRow, visibleColumn, visibleRows, visibleColumns));
		}


		internal void UpdateView(SolmetorCellRange activeRange, SolmetorCellRange visibleCells, SolmetorCellLocation location)
		{
			mActiveRange = activeRange;
			mVisibleCells = visibleCells;
			mCurrentLocation = location;
		}


		internal void ReadBinary(IspReader br)
		{
			mFlags = br.ReadInt32();

			mActiveRange.Row = br.ReadInt32();
			mActiveRange.Column = br.ReadInt32();
			mActiveRange.LastRow = br.ReadInt32();
			mActiveRange.LastColumn = br.ReadInt32();
			// The ranges are transmitted as first and last cell, so they are converted back into
			// the start-and-count form the properties expose.
			mActiveRange = SolmetorCellRange.Normalize(mActiveRange);

			mCurrentLocation.Row = br.ReadInt32();
			mCurrentLocation.Column = br.ReadInt32();

			mVisibleCells.Row = br.ReadInt32();
			mVisibleCells.Column = br.ReadInt32();
			mVisibleCells.LastRow = br.ReadInt32();
			mVisibleCells.LastColumn = br.ReadInt32();
			mVisibleCells = SolmetorCellRange.Normalize(mVisibleCells);

			// Bounds are read in Y, X, Height, Width order; WriteBinary must keep the same field
			// order and count or the stream falls out of step.
			mBounds.Y = br.ReadInt32();
			mBounds.X = br.ReadInt32();
			mBounds.Height = br.ReadInt32();
			mBounds.Width = br.ReadInt32();
		}


		internal void WriteBinary(IspWriter bw)
		{
			bw.Write(mFlags);

			bw.Write(mActiveRange.Row);
			bw.Write(mActiveRange.Column);
			bw.Write(mActiveRange.LastRow);
			bw.Write(mActiveRange.LastColumn);

			bw.Write(mCurrentLocation.Row);
			bw.Write(mCurrentLocation.Column);

			bw.Write(mVisibleCells.Row);
			bw.Write(mVisibleCells.Column);
			bw.Write(mVisibleCells.LastRow);
			bw.Write(mVisibleCells.LastColumn);

			bw.Write(mBounds.Y);
			bw.Write(mBounds.X);
			bw.Write(mBounds.Height);
			bw.Write(mBounds.Width);
		}


		/// <summary>
		/// Sends the view to the device unless a SetCurrentAndVisibleCells call is in progress; in
		/// that case it only records the request, so one call that changes both location and
		/// visible cells produces a single send after the block is released.
		/// </summary>
		void SetCurrentView()
		{
			if (mBlocked)
			{
				mRequestSetCurrent = true;
				return;
			}

			try
			{
				mIsp.SendSetCurrentView(this);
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
