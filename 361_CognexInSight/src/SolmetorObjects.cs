using System;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;

using System.Resources;
using Cognex.InSight;

using Cognex.InSight.Internal;
using Cognex.InSight.Resources;

namespace Cognex.InSight
{
#region SolmetorView
/// <summary>
/// Represents the current view of the vision system's spreadsheet.
/// </summary>
/// <seealso cref="SolmetorInSight"/>
[Serializable]
[Guid("6173688F-71E8-4a4f-B683-411F107FAEEB")]
public sealed class SolmetorView : MarshalByRefObject
{

#region runtime fields (private SolmetorView)


private readonly bool mCustomView;
private int mFlags;

private SolmetorCellRange mDefaultActiveRange = SolmetorCellRange.Empty;
/// <summary>
/// The client is not serialized, so a deserialized view has a null mIsp and behaves as
/// disconnected.
/// </summary>
[NonSerialized]
private readonly SolmetorIspClient mIsp;
private readonly SolmetorSheetDefinition mSheet;

private SolmetorCellLocation mCurrentLocation;
private SolmetorCellRange mActiveRange;
private SolmetorCellRange mVisibleCells = new SolmetorCellRange(0, 0, 0, 0);
private Rectangle mBounds;


#endregion runtime fields (private SolmetorView)

#region runtime methods (internal SolmetorView)

internal SolmetorView(bool customView, SolmetorIspClient isp, SolmetorSheetDefinition sheetDef)
{
    mCustomView = customView;
    mIsp = isp;
    mSheet = sheetDef;
    mCurrentLocation.Sheet = sheetDef;
    mActiveRange.Sheet = sheetDef;
}

/// <summary>
/// The copy gets no client, so it never sends anything. CurrentLocation, DefaultActiveRange and
/// ActiveRange are read through their getters, which may first reset invalid ranges on the source
/// view.
/// </summary>
internal SolmetorView(SolmetorView view)
{
    mCustomView = view.mCustomView;
    mFlags = view.mFlags;
    mSheet = view.mSheet;
    mCurrentLocation = view.CurrentLocation;
    mDefaultActiveRange = view.DefaultActiveRange;

    mActiveRange = view.ActiveRange;
    mVisibleCells = view.mVisibleCells;
    mBounds = view.mBounds;
}

/// <seealso cref="SolmetorView.ActiveRange"/>
[EditorBrowsable(EditorBrowsableState.Never)]
internal SolmetorView(bool customView, SolmetorIspClient isp, SolmetorCellRange activeRange)
{
    mCustomView = customView;
    mIsp = isp;
    // Assigning through the setter rather than the field makes a connected client validate the
    // range and send a job info update. The setter runs before mSheet is set, so it must not
    // depend on mSheet.
    ActiveRange = activeRange;     // Call the setter to validate ActiveRange
    mSheet = activeRange.Sheet;
}

/// <summary>
/// Gets whether the view is a custom view.
/// </summary>
public bool IsCustomView
{
    get
    {
        return mCustomView;
    }
}

private bool IsConnected
{
    get
    {
        // A missing client or a client that is not connected both count as disconnected. Every
        // send and range check depends on this.
        return (mIsp != null) && (mIsp.State != SolmetorInSightState.NotConnected);
    }
}

#endregion runtime methods (internal SolmetorView)

#region runtime methods (public SolmetorView)

/// <summary>
/// Gets and sets the current cell location of the view.
/// </summary>
/// <seealso cref="SolmetorView.SetCurrentAndVisibleCells(SolmetorCellLocation, SolmetorCellRange)"/>
public SolmetorCellLocation CurrentLocation
{
    get
    {
        return mCurrentLocation;
    }
    set
    {
        // An unchanged location sends nothing to the device.
        if (!mCurrentLocation.Equals(value))
        {
            SetCurrentLocation(value);
        }
    }
}

private void SetCurrentLocation(SolmetorCellLocation loc)
{
    // Offline, the location is stored without any range check or send.
    if (this.IsConnected)
    {
        // Make sure that we don't request a current location
        // outside the existing spreadsheet range.
        if (mIsp.ProcessorConstants == null
            || (loc.Row >= 0
            && loc.Row < mIsp.ProcessorConstants.SpreadsheetTotalRows)
            && (loc.Column >= 0
            && loc.Column < mIsp.ProcessorConstants.SpreadsheetColumns))
        {
            mCurrentLocation = loc;
            SetCurrentView();
        }
        else
        {
            throw new ArgumentOutOfRangeException(Resources.InSight.ViewCurrentLocationException, loc, Resources.InSight.ViewCurrentLocationExceptionMessage);
        }
    }
    else
    {
        mCurrentLocation = loc;
    }
}

/// <summary>
/// Gets the visible cells within the view. 
/// Visible cells is the portion of spreadsheet displayed on the GUI.
/// </summary>
/// <seealso cref="SolmetorView.SetCurrentAndVisibleCells(SolmetorCellLocation, SolmetorCellRange)"/>
public SolmetorCellRange VisibleCells
{
    get
    {
        return mVisibleCells;
    }
}

/// <summary>
/// Gets and sets the default active range of cells for the view.
/// </summary>
internal SolmetorCellRange DefaultActiveRange
{
    get
    {
        if (IsConnected && !IsActiveRangeValid(mDefaultActiveRange))
        {
            // The default covers SpreadsheetRows rows from the origin, not SpreadsheetTotalRows.
            // It is rebuilt only while connected.
            mDefaultActiveRange = new SolmetorCellRange(mSheet, 0, 0, mIsp.ProcessorConstants.SpreadsheetRows, mIsp.ProcessorConstants.SpreadsheetColumns);
        }
        return mDefaultActiveRange;
    }
    set
    {
        mDefaultActiveRange = value;
    }
}

/// <summary>
/// Gets and sets current active range of cells for the view.
/// </summary>
public SolmetorCellRange ActiveRange
{
    get
    {
        // An invalid stored range falls back to the default on read, so callers never see an
        // out-of-sheet range while connected.
        if (IsConnected && !IsActiveRangeValid(mActiveRange))
        {
            mActiveRange = DefaultActiveRange;
        }
        return mActiveRange;
    }
    set
    {
        if (this.IsConnected)
        {
            // While connected, an invalid range throws and leaves the view unchanged. Offline, any
            // range is stored without checks.
            if (!IsActiveRangeValid(value))
            {
                throw new ArgumentOutOfRangeException(Resources.InSight.ViewActiveRangeException, value, Resources.InSight.ViewActiveRangeExceptionMessage);
            }
            else if (mActiveRange != value)
            {
                mActiveRange = value;

                try
                {
                    mIsp.SendJobInfoUpdate(true);
                }
                catch (SolmetorException) { throw; }
                catch (Exception ex)
                {
                    throw new SolmetorNetworkException(ex);
                }
            }
        }
        else
        {
            mActiveRange = value;
        }
    }
}

private bool IsActiveRangeValid(SolmetorCellRange range)
{
    // A range is valid only if it is non-empty and inside the stored default. This reads the
    // field, so it does not trigger the default's rebuild.
    return !range.IsEmpty && this.mDefaultActiveRange.Contains(range);
}

/// <summary>
/// Gets whether the view is defined. A custom view is defined when its
/// active range differs from the default active range.
/// </summary>
public bool IsDefined
{
    get
    {
        // A non-custom view always counts as defined. A custom view counts only once its active
        // range moves off the default.
        return mCustomView ? !ActiveRange.Equals(DefaultActiveRange) : true;
    }
}

/// <summary>
/// Shifts the current location and the active range of the view after a
/// range of cells is inserted or deleted.
/// </summary>
/// <param name="range">
/// The <see cref="SolmetorCellRange"/> that was inserted or deleted.
/// </param>
/// <param name="insert">
/// Either <b>true</b> if the range of cells is inserted; or <b>false</b> if
/// the range of cells is deleted.
/// </param>
/// <returns>
/// <b>true</b> if the view is shifted.
/// </returns>
public bool Shift(SolmetorCellRange range, bool insert)
{
    bool shifted = false;
    if (insert)
    {
        shifted = ShiftInsert(range);
    }
    else
    {
        shifted = ShiftDelete(range);
    }
    return shifted;
}

private bool ShiftInsert(SolmetorCellRange range)
{
    bool shifted = false;
    // range within to the right and left
    if (range.Column <= ActiveRange.Column
        && range.LastColumn >= ActiveRange.LastColumn)
    {
        // Range is above or at the top row.
        if (range.Row <= ActiveRange.Row)
        {
            mActiveRange.Row += range.Rows;
            mCurrentLocation.Row += range.Rows;
            shifted = true;
        }
    }
    else if (range.Row <= ActiveRange.Row &&
        range.LastRow >= ActiveRange.LastRow)
    {
        // Range within above and below rows.
        if (range.Column <= ActiveRange.Column)
        {
            mActiveRange.Column += range.Columns;
            mCurrentLocation.Column += range.Columns;
            shifted = true;
        }
    }
    return shifted;
}

private bool ShiftDelete(SolmetorCellRange inRange)
{
    SolmetorCellRange range = inRange;
    bool shifted = false;

    // the active range is not contained completely within the range
    if (!range.Contains(ActiveRange))
    {
        // Range within to the right and left.
        if (range.Column <= ActiveRange.Column &&
            range.LastColumn >= ActiveRange.LastColumn)
        {
            // Range is below.
            if (range.Row > ActiveRange.Row)
            {
            }
            // Range is above.
            else if (range.LastRow < ActiveRange.Row)
            {
                mActiveRange.Row -= range.Rows;
                mCurrentLocation.Row -= range.Rows;
                shifted = true;
            }
            // Range overlaps the top of the current range.
            else if (range.LastRow < ActiveRange.LastRow)
            {
                // The snapshot is taken before anything shifts, so the containment test below sees
                // the pre-delete current location.
                SolmetorView savedView = new SolmetorView(this);
                // This is the number of deleted rows that lie above the active range. Example:
                // deleting rows 2 to 5 (Rows = 4) when the active range starts at row 4 overlaps 5
                // - 4 + 1 = 2 rows, so rows = 4 - 2 = 2.
                int rows = range.Rows - (range.LastRow - ActiveRange.Row + 1);
                // Shift active range up.
                mActiveRange.Row -= rows;
                // If the current location was inside the range,
                // snap current location range edge.
                if (range.Contains(savedView.CurrentLocation))
                {
                    mCurrentLocation.Row = mActiveRange.Row;
                }
                else
                {
                    mCurrentLocation.Row -= rows;
                }
                shifted = true;
            }
        }
        // Range within above and below rows, starting left of the range
        else if (range.Row <= ActiveRange.Row &&
            range.LastRow >= ActiveRange.LastRow &&
            range.Column <= ActiveRange.Column)
        {
            // Range is left.
            if (range.LastColumn < ActiveRange.Column)
            {
                mActiveRange.Column -= range.Columns;
                mCurrentLocation.Column -= range.Columns;
                shifted = true;
            }
            // Range overlaps the left side of the current range.
            else if (range.LastColumn < ActiveRange.LastColumn)
            {
                // The snapshot is taken before anything shifts, so the containment test below sees
                // the pre-delete current location.
                SolmetorView savedView = new SolmetorView(this);
                // This is the number of deleted columns that lie left of the active range.
                // Example: deleting columns 1 to 3 (Columns = 3) when the active range starts at
                // column 2 overlaps 3 - 2 + 1 = 2 columns, so columns = 3 - 2 = 1.
                int columns = range.Columns - (range.LastColumn - ActiveRange.Column + 1);
                // Shift active range left.
                mActiveRange.Column -= columns;
                // If the current location was inside the range,
                // snap current location range edge.
                if (range.Contains(savedView.CurrentLocation))
                {
                    mCurrentLocation.Column = mActiveRange.Column;
                }
                else
                {
                    mCurrentLocation.Column -= columns;
                }
                shifted = true;
            }
        }
    }

    return shifted;
}


/// <summary>
/// Gets or sets the location and boundaries of the viewable area of the view.
/// </summary>
/// <returns>
/// The system rectangle that defines the location and boundaries of the
/// viewable area of the sheet.
/// </returns>
public Rectangle Bounds
{
    get
    {
        return mBounds;
    }
    set
    {
        // Only a real change triggers a job info update. Offline, the value is just stored.
        if (value != Bounds)
        {
            mBounds = value;

            if (this.IsConnected)
            {
                try
                {
                    mIsp.SendJobInfoUpdate(true);
                }
                catch (SolmetorException) { throw; }
                catch (Exception ex)
                {
                    throw new SolmetorNetworkException(ex);
                }
            }
        }
    }
}

/// <summary>
/// Sets the <see cref="SolmetorView.CurrentLocation"/> and the
/// <see cref="SolmetorView.VisibleCells"/> properties in one transaction with the
/// vision system.
/// </summary>
/// <param name="location">
/// The new current location for the view.
/// </param>
/// <param name="visibleCells">
/// The new visible cells for this view.
/// </param>
[ComVisible(false)]
public void SetCurrentAndVisibleCells(SolmetorCellLocation location, SolmetorCellRange visibleCells)
{
    // Visible cells are stored first so that the send triggered by CurrentLocation carries them.
    // If the location is unchanged, no send happens and only the local visible cells change.
    mVisibleCells = visibleCells;
    this.CurrentLocation = location;
}

/// <summary>
/// Sets the <see cref="SolmetorView.CurrentLocation"/> and the
/// <see cref="SolmetorView.VisibleCells"/> properties in one transaction with the
/// vision system.
/// </summary>
/// <param name="row">
/// The row of the new current location.
/// </param>
/// <param name="col">
/// The column of the new current location.
/// </param>
/// <param name="visibleRow">
/// Row to start the visible range.
/// </param>
/// <param name="visibleColumn">
/// Column to start the visible range.
/// </param>
/// <param name="visibleRows">
/// Number of rows to put in the viewable range.
/// </param>
/// <param name="visibleColumns">
/// Number of columns to put in the viewable range.
/// </param>
public void SetCurrentAndVisibleCells(int row, int col,
    int visibleRow, int visibleColumn, int visibleRows, int visibleColumns)
{
    this.SetCurrentAndVisibleCells(new SolmetorCellLocation(row, col),
        new SolmetorCellRange(visibleRow, visibleColumn, visibleRows,
        visibleColumns));
}

#endregion runtime methods (public SolmetorView)

#region runtime methods (internal SolmetorView <-> NetworkServer Interop)

/// <summary>
/// This overwrites the state directly, with no validation and no send. That suits state that comes
/// from the device, since nothing is echoed back.
/// </summary>
internal void UpdateView(SolmetorCellRange activeRange, SolmetorCellRange visibleCells,
    SolmetorCellLocation location)
{
    mActiveRange = activeRange;
    mVisibleCells = visibleCells;
    mCurrentLocation = location;
}

internal void ReadBinary(IspReader br)
{
    mFlags = br.ReadInt32();
    mActiveRange.Sheet = mSheet;
    mActiveRange.Row = br.ReadInt32();
    mActiveRange.Column = br.ReadInt32();
    mActiveRange.LastRow = br.ReadInt32();
    mActiveRange.LastColumn = br.ReadInt32();
    // The range is read as first and last row and column, then passed through Normalize before
    // use. The field order here must stay the same as in WriteBinary.
    mActiveRange = SolmetorCellRange.Normalize(mActiveRange);
    mCurrentLocation.Sheet = mSheet;
    mCurrentLocation.Row = br.ReadInt32();
    mCurrentLocation.Column = br.ReadInt32();

    mVisibleCells.Row = br.ReadInt32();
    mVisibleCells.Column = br.ReadInt32();
    mVisibleCells.LastRow = br.ReadInt32();
    mVisibleCells.LastColumn = br.ReadInt32();
    mVisibleCells = SolmetorCellRange.Normalize(mVisibleCells);
    // Bounds are read Y, X, Height, Width, which is not Rectangle's usual X-first order.
    // WriteBinary writes the same order.
    mBounds.Y = br.ReadInt32();
    mBounds.X = br.ReadInt32();
    mBounds.Height = br.ReadInt32();
    mBounds.Width = br.ReadInt32();
}

internal void WriteBinary(IspWriter bw)
{
    bw.Write(mFlags);
    // This field order is the wire layout that ReadBinary expects. The sheet is not written; the
    // reader supplies it from mSheet.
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

#endregion runtime methods (internal SolmetorView <-> NetworkServer Interop)

#region runtime methods (private SolmetorView <-> NetworkServer Interop)

private void SetCurrentView()
{
    try
    {                
        // This sends the whole view, including the visible cells and bounds.
        mIsp.SendSetCurrentView(this);                   
    }
    catch (SolmetorException) { throw; }
    catch (Exception ex)
    {
        throw new SolmetorNetworkException(ex);
    }
}

#endregion runtime methods (private SolmetorView <-> NetworkServer Interop)
}

#endregion SolmetorView

#region SolmetorStateChangedEventArgs



/// <summary>
/// Provides data for the <see cref="SolmetorInSight.StateChanged"/> event.
/// </summary>
/// <seealso cref="SolmetorInSight"/>
[Serializable, Guid("3AA628EF-0058-41fd-B65F-8572581C50C2"), ComVisible(true)]
public class SolmetorStateChangedEventArgs : EventArgs
{

#region runtime fields (private SolmetorStateChangedEventArgs)

private readonly SolmetorInSightState mState;
private readonly SolmetorInSightStateChangedReason mReason;
/// <summary>
/// The cookie ties the event to the connection that raised it.
/// </summary>
private readonly int mConnectionCookie;

#endregion runtime fields (private SolmetorStateChangedEventArgs)

#region runtime methods (internal SolmetorStateChangedEventArgs)

internal SolmetorStateChangedEventArgs(SolmetorInSightState state,
    SolmetorInSightStateChangedReason reason, int connectionCookie)
{
    mState = state;
    mReason = reason;
    mConnectionCookie = connectionCookie;
}

/// <summary>
/// Gets the state of the vision system.
/// </summary>
/// <seealso cref="SolmetorInSight.State"/>
public SolmetorInSightState State
{
    get
    {
        return mState;
    }
}

/// <summary>
/// Gets the reason on why a <see cref="SolmetorInSight.StateChanged"/> event was
/// triggered.
/// </summary>
public SolmetorInSightStateChangedReason Reason
{
    get
    {
        return mReason;
    }
}

internal int ConnectionCookie
{
    get
    {
        return mConnectionCookie;
    }
}

#endregion runtime methods (internal SolmetorStateChangedEventArgs)
}

#endregion SolmetorStateChangedEventArgs

#region SolmetorConnectCompletedEventArgs



/// <summary>
/// Provides data for the <see cref="SolmetorInSight.ConnectCompleted"/> event.
/// </summary>
/// <seealso cref="SolmetorInSight"/>
[Serializable, Guid("37E628EF-0058-41fd-B65F-0072581810C2"), ComVisible(true)]
public class SolmetorConnectCompletedEventArgs : EventArgs
{

#region runtime fields (private SolmetorConnectCompletedEventArgs)

private readonly Exception mException;

#endregion runtime fields (private SolmetorConnectCompletedEventArgs)

#region runtime methods (internal SolmetorConnectCompletedEventArgs)


/// <summary>
/// Initializes a new instance of the <b>SolmetorConnectCompletedEventArgs</b>
/// class with the exception that occurred during the connection.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public SolmetorConnectCompletedEventArgs(Exception exception)
{
    mException = exception;
}

/// <summary>
/// Gets the exception object that occurred during the connection.
/// </summary>
[ComVisible(false)]
public Exception Exception
{
    get
    {
        return mException;
    }
}

/// <summary>
/// Gets the error number for the <see cref="ErrorMessage"/> of the same
/// event.
/// </summary>
public int ErrorNumber
{
    get
    {
        if (mException == null)
        {
            // No exception means no error, reported as 0.
            return 0;
        }
        // This is the HRESULT of the exception, as COM clients see it.
        return Marshal.GetHRForException(mException);
    }
}

/// <summary>
/// Gets the error message for the <see cref="ErrorNumber"/> of the same
/// event.
/// </summary>
public string ErrorMessage
{
    get
    {
        if (mException == null)
        {
            // Without an exception the message is empty rather than null.
            return String.Empty;
        }
        return mException.Message;
    }
}

#endregion runtime methods (internal SolmetorConnectCompletedEventArgs)

}

#endregion SolmetorConnectCompletedEventArgs

#region SolmetorInSightMessageEventArgs

/// <summary>
/// Provides data for the <see cref="SolmetorInSight.Message"/> event.
/// </summary>
/// <seealso cref="SolmetorInSight"/>
[Serializable, Guid("F63DD11C-BD8A-40e5-8CE3-D91CC3F28174"), ComVisible(true)]
public class SolmetorInSightMessageEventArgs : EventArgs
{

#region runtime fields (private SolmetorInSightMessageEventArgs)

private readonly SolmetorInSightMessageId mMessageId;
private readonly string mMessage;

#endregion runtime fields (private SolmetorInSightMessageEventArgs)

#region runtime methods (internal SolmetorInSightMessageEventArgs)

internal SolmetorInSightMessageEventArgs(SolmetorInSightMessageId messageId,
    string message)
{
    mMessageId = messageId;
    mMessage = message;
}

/// <summary>
/// Gets the message id that was received by this event.
/// </summary>
/// <seealso cref="SolmetorInSightMessageId"/>
public SolmetorInSightMessageId MessageId
{
    get
    {
        return mMessageId;
    }
}

/// <summary>
/// Gets the text of the message.
/// </summary>
public string Message
{
    get
    {
        return mMessage;
    }
}

#endregion runtime methods (internal SolmetorInSightMessageEventArgs)

}

#endregion SolmetorInSightMessageEventArgs

#region SolmetorLoadCompletedEventArgs



/// <summary>
/// Provides data for the <see cref="SolmetorInSight.LoadCompleted"/> event.
/// </summary>
/// <seealso cref="SolmetorInSight"/>
[Serializable, Guid("D2FE47AC-9E9B-45ae-A7B0-4FF492394487"), ComVisible(true)]
public class SolmetorLoadCompletedEventArgs : EventArgs
{

#region runtime fields (private SolmetorLoadCompletedEventArgs)

private readonly bool mSucceeded;
private readonly bool mJobLoaded;
private readonly bool mJobCreated;
/// <summary>
/// The cookie ties the load notification to the connection that started it.
/// </summary>
private readonly int mConnectionCookie;

#endregion runtime fields (private SolmetorLoadCompletedEventArgs)

#region runtime methods (internal SolmetorLoadCompletedEventArgs)

internal SolmetorLoadCompletedEventArgs(bool succeeded, bool jobLoaded,
    bool jobCreated, int connectionCookie)
{
    mSucceeded = succeeded;
    mJobLoaded = jobLoaded;
    mJobCreated = jobCreated;
    mConnectionCookie = connectionCookie;
}

/// <summary>
/// Gets whether the load succeeded.
/// </summary>
public bool Succeeded
{
    get
    {
        return mSucceeded;
    }
}

/// <summary>
/// Gets whether a job was loaded into the vision system.
/// </summary>
public bool JobLoaded
{
    get
    {
        return mJobLoaded;
    }
}

/// <summary>
/// Gets whether a new job was created.
/// </summary>
/// <seealso cref= "SolmetorInSight.LoadCompleted"/>
public bool JobCreated
{
    get
    {
        return mJobCreated;
    }
}

internal int ConnectionCookie
{
    get
    {
        return mConnectionCookie;
    }
}

#endregion runtime methods (internal SolmetorLoadCompletedEventArgs)
}

#endregion SolmetorLoadCompletedEventArgs

#region SolmetorSaveCompletedEventArgs



/// <summary>
/// Provides data for the <see cref="SolmetorInSight.SaveCompleted"/> event.
/// </summary>
/// <seealso cref="SolmetorInSight"/>
[Serializable, Guid("1CCFAFDB-0356-46f4-BD4F-605F01169199"), ComVisible(true)]
public class SolmetorSaveCompletedEventArgs : EventArgs
{

#region runtime fields (private SolmetorSaveCompletedEventArgs)

private readonly bool mSucceeded;

#endregion runtime fields (private SolmetorSaveCompletedEventArgs)

#region runtime methods (internal SolmetorSaveCompletedEventArgs)

internal SolmetorSaveCompletedEventArgs(bool succeeded)
{
    mSucceeded = succeeded;
}

/// <summary>
/// Gets whether the save succeeded.
/// </summary>
public bool Succeeded
{
    get
    {
        return mSucceeded;
    }
}

#endregion runtime methods (internal SolmetorSaveCompletedEventArgs)

}

#endregion SolmetorSaveCompletedEventArgs

#region SolmetorInternalEventArgs


/// <summary>
/// Provides the connection cookie for internal events.
/// </summary>
/// <seealso cref="SolmetorInSight"/>
[Serializable]
internal class SolmetorInternalEventArgs : EventArgs
{

#region runtime fields (private SolmetorInternalEventArgs)

private readonly int mConnectionCookie;

#endregion runtime fields (private SolmetorInternalEventArgs)

#region runtime methods (internal SolmetorInternalEventArgs)

internal SolmetorInternalEventArgs(int connectionCookie)
{
    // The only payload is the cookie of the connection that raised the event.
    mConnectionCookie = connectionCookie;
}

internal int ConnectionCookie
{
    get
    {
        return mConnectionCookie;
    }
}

#endregion runtime methods (internal SolmetorInternalEventArgs)

}

#endregion SolmetorInternalEventArgs

} //namespace Cognex.InSight
