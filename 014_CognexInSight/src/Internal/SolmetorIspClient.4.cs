/*
 * Sends the client's requests to the sensor: new jobs, settings and user lists, spreadsheet cell
 * edits, view switches, clock and time-zone queries and tag refreshes, plus connecting and
 * disconnecting. Most requests follow one pattern. They call CheckConnected and CheckBusy, then
 * compose a typed message into the shared mWriter. After that they either call SendBuffer and
 * return, or pass the writer to a MsgWaiter, which blocks until a given reply type, a timeout or a
 * sensor message box. Cell edits first check the target cell as it stands in mPendingResult, and
 * many then refresh state through SendGetProcStatus, MakeNewResult or MakeNewPendingResult.
 * ConnectIsp creates mWriter and mSocket, and DisconnectIspClient disposes and nulls them under
 * the same _lockDisconnect.
 */
namespace Cognex.InSight.Internal
{
  using System;
  using System.Drawing;
  using System.Net;
  using System.Threading;
  using Cognex.Telvaren.Diagnostics;
  using Cognex.InSight.Sensor;
  using Cognex.InSight.Cell;
  using Cognex.InSight.Graphic;
  using Cognex.InSight.Internal.Resources;

  public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
  {
    #region ISP communication
    internal void
        SendJobInfoUpdate(
        bool sendJobInfoToInSight
        )
    {
      // Takes the snapshot of the job info before anything is sent, so mCachedJobInfo keeps the
      // state as it was before this update.
      this.CacheJobInfo();
      // mWriter is null whenever DisconnectIspClient has run, so while offline only the local
      // steps below happen.
      if (sendJobInfoToInSight && mWriter != null)
      {
        mWriter.Compose(IspMsgType.JobInfoUpdate, 1024);
        mJobInfo.WriteBinary(mWriter);
        this.SendBuffer(mWriter);
      }
      // These local refreshes run whether or not anything was sent to the sensor.
      this.MakeNewPendingResult();
      if (mViewDefinitionServiceProvider != null)
      {
        mViewDefinitionServiceProvider.InvalidateUIDocuments(true);
      }
    }
    #endregion
    #region new job
    internal void
        CacheJobInfo()
    {
      // Copies the job info instead of keeping a reference, so later changes to mJobInfo do not
      // alter the cached copy.
      mCachedJobInfo = new SolmetorJobInfo(mJobInfo);
    }

    internal void
        CreateNewJob()
    {
      CheckConnected();
      CheckBusy();
      // Events are held back and the load-expressions flag is raised while the new job is set up;
      // the finally block undoes both even when an exception is thrown.
      try
      {
        this.SetLoadExpressionsInProgress(true);
        this.BlockEvents();
        //
        // Send a new request and wait for response.
        //
        mWriter.Compose(IspMsgType.New, (short)2);
        // The New request is sent without waiting; only the status request after it is waited on.
        this.SendBuffer(mWriter);
        // request for current status
        mWriter.Compose(IspMsgType.GetProcStatus, (short)2);
        MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Status, MsgWaiter.MaxWaitTime);
        // A message box opened by the sensor counts as a handled reply; only silence until the
        // timeout is reported as a network failure.
        if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
          throw new SolmetorNetworkException(Strings.NoResponse());
        // The undo history is cleared and expressions and tags are reloaded, so nothing from the
        // old job remains in the client.
        this.UndoHandler.Reset();
        this.GrabExpressionsAndTags();
      }
      finally
      {
        this.SetLoadExpressionsInProgress(false);
        this.UnblockEvents();
      }
      // Runs only after a successful setup, because an exception skips this line once the finally
      // block has run.
      MakeNewResult(true);
    }
    #endregion new job
    #region update sensor configuration values
    internal void
        SendSetSettings(
        SolmetorSettings settings
        )
    {
      CheckConnected();
      CheckBusy();
      mWriter.Compose(IspMsgType.SetSettings, 5000);
      settings.WriteBinary(mWriter);
      // This waiter is built with mWriter and there is no SendBuffer call, so the settings leave
      // through the waiter, which then waits its default time for the Settings reply.
      MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Settings);
      if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
        throw new SolmetorNetworkException(Strings.NoResponse());
    }

    public void SetUserList(SolmetorSettings settings)
    {
      // On sensors without large user-list support this does nothing, and the user list is not
      // sent by this path.
      if (mSettings.LargeUserListSupported)
      {
        SendSetUserList(settings.NetworkSettings.UserList);
      }
    }

    internal void
        SendSetUserList(
        SolmetorUserCollection userList
        )
    {
      // Skips the round trip when the list equals the one already in mSettings, so repeated saves
      // of an unchanged list send nothing.
      if (userList.IsEqual(mSettings.NetworkSettings.UserList))
      {
        // No change, not needed to send to sensor.
        return;
      }

      CheckConnected();
      CheckBusy();
      try
      {
        // Rounds the data plus header length up to the next multiple of ten and always adds at
        // least one byte: 57 becomes (5+1)*10 = 60, and 60 becomes (6+1)*10 = 70.
        int size = ((userList.UserDataLength + SolmetorUserCollection.UserListMsgHeaderLength) / 10 + 1) * 10;
        mWriter.Compose(IspMsgType.SetUserList, size);
        userList.WriteUserListBinary(mWriter);
        MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.UserList);
        if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
          throw new SolmetorNetworkException(Strings.NoResponse());
      }
      catch (SolmetorException)
      {
        // Exceptions that already belong to this library pass through unchanged; any other failure
        // is wrapped as a network exception. The same pattern is repeated below.
        throw;
      }
      catch (Exception ex)
      {
        throw new SolmetorNetworkException(ex);
      }
    }
    internal void
        SendIOParams(
        SolmetorSettings settings
        )
    {
      // Shares the I/O-parameter code with the read path; false selects sending, while ConnectIsp
      // passes true to fetch.
      SendOrGetIOParams(settings, false);
    }
    #endregion
    #region SpreadSheet cell state
    internal void
        SendCellState(
        SolmetorCellRange selectedCells,
        string state
        )
    {
      CheckConnected();
      CheckBusy();

      // Validate the location
      if ((selectedCells.Location.Row < 0 || ProcessorConstants.SpreadsheetTotalRows <= selectedCells.Location.Row) ||
          (selectedCells.Location.Column < 0 || ProcessorConstants.SpreadsheetColumns <= selectedCells.Location.Column))
      {
        // Only the top-left cell is range-checked: a row of -1 or equal to SpreadsheetTotalRows is
        // rejected, but the extent given by Rows and Columns is not checked here.
        throw new ArgumentException(Strings.InvalidCell());
      }
      try
      {
        mWriter.Compose(IspMsgType.SetCellState, (short)0, selectedCells.Location, (int)(12 + state.Length + 1));
        // The block size follows the location in the message, and then the state string is written
        // with room for its terminator.
        mWriter.Write((short)selectedCells.Rows);
        mWriter.Write((short)selectedCells.Columns);
        mWriter.Write(state, mWriter.GetStringSize(state) + 1);
        this.SendBuffer(mWriter);
        // After sending the state, the expressions of the same cells are requested again so the
        // client sees how the sensor applied the change.
        this.SendGetExpressions(selectedCells, true);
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
    #endregion
    #region Spreadsheet cell expression
    internal void
        SetExpression(
        SolmetorCellLocation location,
        string expression,
        bool wait
        )
    {
      // Shorthand that always asks the sensor to update the execution order.
      this.SetExpression(location, expression, true, wait);
    }

    internal void
        SetExpression(
        SolmetorCellLocation location,
        string expression,
        bool updateExecutionOrder,
        bool wait
        )
    {
      this.CheckConnected();
      SolmetorCell cell = this.mPendingResult.Get().Cells[location];
      // Hidden cells are refused before the busy check, so a protected cell fails the same way
      // whether or not the client is busy.
      if (cell != null && cell.Hidden)
        throw new SolmetorCellProtectionException(Strings.ProtectedCell(), location);
      this.CheckBusy();
      // Make sure that the location is valid.
      if ((location.Row < 0 || ProcessorConstants.SpreadsheetTotalRows <= location.Row) ||
          (location.Column < 0 || ProcessorConstants.SpreadsheetColumns <= location.Column))
      {
        throw new ArgumentException(Strings.InvalidCell());
      }
      
      // A null expression is treated like an empty one, which clears the cell through a Copy
      // request in CLEAR mode on a single-cell range.
      expression = (null != expression) ? expression : "";
      if (0 == expression.Length)
      {
        this.CheckBusy(); // Make sure our ISP client is not busy.
        try
        {
          this.SendCopy(new SolmetorCellRange(location, new Size(1, 1)), SaveType.CLEAR);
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
      else // Setting expression to empty string deletes it.
      {
        if (false == mTrimForUI)
        {
          // When mTrimForUI is false the expression is parsed locally first. The parse must
          // succeed, and the finished text must match the input exactly, so any expression the
          // parser would rewrite is rejected.
          SolmetorParse parse = SolmetorParse.Parse(FunctionTable, ProcessorConstants, expression, expression.Length);
          if (!parse.AllowOK || (parse.FinishedExpression != expression))
            throw new ArgumentException(Strings.InvalidExpression());
        }

        this.CheckConnected();
        this.CheckBusy(); // Make sure our ISP client is not busy.
        try
        {
          // Compose the request.
          int flags = (updateExecutionOrder ? 1 : 0);
          // The string size includes one byte for the terminator.
          int strsz = mWriter.GetStringSize(expression) + 1;

          // expression length must align on 4-byte boundaries.
          int pad = (strsz + 4) & (~3);

          // The pad rounds the string size up to a multiple of four with at least one spare byte:
          // a size of 6 gives (6+4)&~3 = 8, and a size of 8 gives 12. The message body is 16 bytes
          // plus that padded length.
          mWriter.Compose(IspMsgType.SetExpr, (short)flags, location, 16 + pad);
          mWriter.Write(0); // handle, not used
          mWriter.Write(strsz);
          // The expression is written into the full padded width, so the length field holds the
          // real size and the rest is padding.
          mWriter.Write(expression, pad);

          if (wait)
          {
            // While waiting, message boxes from the sensor are held back, so a rejected expression
            // comes back as a SolmetorExpressionException carrying the last message text.
            this.mBlockMessageBox = true;
            try
            {
              MsgWaiter waiter = new MsgWaiter(this, mWriter, location, expression,
                                                MsgWaiter.MaxWaitTime);
              if (waiter.MsgReceived)
              {
                // A new result is made only when the sensor confirmed the write; on a timeout
                // nothing is refreshed and no exception is thrown.
                this.MakeNewResult(true);
              }
              if (waiter.MessageBoxOpened)
                throw new SolmetorExpressionException(this.mLastMessageBoxMessage);
            }
            finally
            {
              // Reset in finally so that a timeout or exception does not leave sensor message
              // boxes suppressed for later requests.
              this.mBlockMessageBox = false;
            }
          }
          else
          {
            // we are not waiting for a result, so set this flag to harvest the sensor
            this.mForceCheckExpressions = true;
            // Send without waiting; the forced expression check set just above picks up the
            // outcome later.
            this.SendBuffer(mWriter);
          }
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
    #endregion Spreadsheet cell expression

    #region current view in sensor
    internal void SendSetCurrentView(SolmetorView view)
    {
      // The trace shows the custom-view flag as it was before this request.
      TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("SendSetCustomView: IsCustomView={0}"),
        mJobInfo.IsCustomView);

      CheckConnected();
      CheckBusy();

      // The cached job info is updated before the view is sent, just as in SendJobInfoUpdate.
      CacheJobInfo();
      mWriter.Compose(IspMsgType.SetCurrentView, (short)0, view.CurrentLocation, (int)(24));
      SolmetorCellRange cells = view.VisibleCells;
      // The visible cell range (first and last row and column) is written first, then the pixel
      // bounds in the order top, left, bottom, right; each value is truncated to a short.
      mWriter.Write((short)cells.Row);
      mWriter.Write((short)cells.Column);
      mWriter.Write((short)cells.LastRow);
      mWriter.Write((short)cells.LastColumn);
      mWriter.Write((short)view.Bounds.Top);
      mWriter.Write((short)view.Bounds.Left);
      mWriter.Write((short)view.Bounds.Bottom);
      mWriter.Write((short)view.Bounds.Right);
      this.SendBuffer(mWriter);

      // The request is not waited on; only the pending result is renewed.
      MakeNewPendingResult();
    }
    #endregion current view in sensor
    #region Current View

    internal void
        SwitchCurrentView(
        bool customView,
        bool makeNewResult
        )
    {
      CheckConnected();
      CheckBusy();
      // The message flag is 1 for the custom view and 0 otherwise.
      mWriter.Compose(IspMsgType.SwitchCurrentView, (short)(customView ? 1 : 0), 4);
      this.SendBuffer(mWriter);
      // The local job info is switched right after sending, without a reply from the sensor.
      mJobInfo.SetIsCustomView(customView);

      TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("SwitchCurrentView: IsCustomView={0}"),
        customView);

      if (makeNewResult)
      {
        this.MakeNewPendingResult();
      }
    }
    #endregion Current View
    #region Integer settable cells
    internal void
        SetInteger(
        SolmetorCellLocation location,
        int cellValue
        )
    {
      // Shorthand that waits for a process-status refresh after the write.
      SetInteger(location, cellValue, true);
    }

    internal void
        SetInteger(
        SolmetorCellLocation location,
        int cellValue,
        bool wait
        )
    {
      CheckConnected();
      // Check that the location and the cell value is valid
      SolmetorCell cellBase = mPendingResult.Get().Cells[location];
      if (!(cellBase is SolmetorCellEditInt))
      {
        throw new ArgumentException(Strings.InvalidCell());
      }
      if (cellBase.ProtectionState == SolmetorCellIPProtection.Unlicensed)
      {
        throw new SolmetorCellProtectionException(Strings.UnlicensedCell(), location);
      }
      SolmetorCellEditInt cell = (SolmetorCellEditInt)cellBase;
      // Both bounds are inclusive: with MinValue 0 and MaxValue 10, the value 10 is accepted and
      // 11 is refused.
      if (cellValue < cell.MinValue || cellValue > cell.MaxValue)
      {
        throw new ArgumentException(Strings.InvalidValue());
      }
      CheckBusy();
      try
      {
        // Write the request buffer
        mWriter.Compose(IspMsgType.EditIntEvent, (short)0, location, 12);

        mWriter.Write(cellValue);
        this.SendBuffer(mWriter);
        if (wait)
        {
          // Waiting means asking for process status, so the caller returns only after the sensor
          // has reported back.
          this.SendGetProcStatus(true);
        }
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
    #endregion Integer settable cells
    #region Float settable cells
    internal void
        SetFloat(
        SolmetorCellLocation location,
        float cellValue
        )
    {
      CheckConnected();

      // Check that the location and the cell value is valid
      SolmetorCell cellBase = mPendingResult.Get().Cells[location];
      if (!(cellBase is SolmetorCellEditFloat))
      {
        throw new ArgumentException(Strings.InvalidCell());
      }
      if (cellBase.ProtectionState == SolmetorCellIPProtection.Unlicensed)
      {
        throw new SolmetorCellProtectionException(Strings.UnlicensedCell(), location);
      }
      SolmetorCellEditFloat cell = (SolmetorCellEditFloat)cellBase;
      // Inclusive float range check against the cell's limits. This method has no wait option and
      // always requests process status after sending.
      if (cellValue < cell.MinValue || cellValue > cell.MaxValue)
      {
        throw new ArgumentException(Strings.InvalidValue());
      }
      CheckBusy();
      try
      {
        // Write the request buffer
        mWriter.Compose(IspMsgType.EditFloatEvent, (short)0, location, 12);
        mWriter.Write((float)cellValue);
        this.SendBuffer(mWriter);
        this.SendGetProcStatus(true);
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
    #endregion Float settable cells
    #region CheckBox cells
    internal void
        SetCheckBox(
        SolmetorCellLocation location,
        bool cellValue
        )
    {
      // Shorthand that waits for a process-status refresh after the write.
      SetCheckBox(location, cellValue, true);
    }

    internal void
        SetCheckBox(
        SolmetorCellLocation location,
        bool cellValue,
        bool wait
        )
    {
      CheckConnected();
      // Check that the location and the cell value is valid
      SolmetorCell cellBase = mPendingResult.Get().Cells[location];
      if (!(cellBase is SolmetorCellCheckBox))
      {
        throw new ArgumentException(Strings.InvalidCell());
      }
      if (cellBase.ProtectionState == SolmetorCellIPProtection.Unlicensed)
      {
        throw new SolmetorCellProtectionException(Strings.UnlicensedCell(), location);
      }

      CheckBusy();
      try
      {
        // Write the request buffer
        mWriter.Compose(IspMsgType.CheckBoxEvent, (short)0, location, 12);
        // The checkbox state travels as the integer 1 or 0.
        mWriter.Write((cellValue) ? 1 : 0);
        this.SendBuffer(mWriter);
        if (wait)
        {
          this.SendGetProcStatus(true);
        }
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
    #endregion CheckBox cells
    #region Comment cells
    internal SolmetorCellComment
        GetComment(
        SolmetorCellLocation location
        )
    {
      CheckConnected();
      // The comment is read from the cell's tag in the current Results, not from the pending
      // result.
      SolmetorCellTag tag = this.Results.CellTags.ExtractCellTag(location);
      return (SolmetorCellComment)SolmetorComment.FromTag(tag);
    }

    internal void
        SetComment(
        SolmetorCellLocation location,
        SolmetorCellComment comment
        )
    {
      CheckConnected();
      CheckBusy();

      SolmetorCellTag tag = this.Results.CellTags.ExtractCellTag(location);
      // A cell with no stored comment starts from an empty comment object, so the compare below
      // still has something to work with.
      SolmetorComment root = SolmetorComment.FromTag(tag) ?? new SolmetorComment();

      // Only the text and flag colour are taken from the argument; the tag is written back and
      // sent only when they differ, so an unchanged comment causes no traffic.
      if (!comment.Equals((SolmetorCellComment)root))
      {
        root.Text = comment.Text;
        root.FlagColor = comment.FlagColor;
        SolmetorComment.ToTag(tag, root);
        this.TagHandler.SendTagAndGetNewResults(tag);
      }
    }
    #endregion Comment cells
    #region String editable cells
    internal void
        SetString(
        SolmetorCellLocation location,
        string cellValue
        )
    {
      CheckConnected();

      // Make non-null for simpler feild and length comparisons.
      cellValue = (null != cellValue) ? cellValue : "";

      // First, check that the location and the cell value is valid
      SolmetorCell cell = mPendingResult.Get().Cells[location];
      if (!(cell is SolmetorCellEditString))
      {
        throw new ArgumentException(Strings.InvalidCell());
      }
      if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
      {
        throw new SolmetorCellProtectionException(Strings.UnlicensedCell(), location);
      }

      SolmetorCellEditString cellString = (SolmetorCellEditString)cell;
      // Get size of protocol encoded string
      int size = mWriter.GetStringSize(cellValue);
      if (size > cellString.MaxChars)
      {
        throw new ArgumentException(Strings.InvalidValue());
      }

      CheckBusy();
      try
      {
        // Write the request buffer
        mWriter.Compose(IspMsgType.EditStringEvent, (short)0, location, (int)(13 + size));

        // don't include NUL char
        mWriter.Write((int)(size));
        // The length field written before this holds the size without the terminator, while the
        // string itself is written with one extra byte for it.
        mWriter.Write(cellValue, size + 1);
        this.SendBuffer(mWriter);
        this.SendGetProcStatus(true);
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
    #endregion String editable cells
    #region ListBox cells
    internal void
        SetListBoxIndex(
        SolmetorCellLocation location,
        int index
        )
    {
      CheckConnected();

      // Check that the location and the cell value is valid
      SolmetorCell cell = mPendingResult.Get().Cells[location];
      if (!(cell is SolmetorCellListBox))
      {
        throw new ArgumentException(Strings.InvalidCell());
      }
      if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
      {
        throw new SolmetorCellProtectionException(Strings.UnlicensedCell(), location);
      }
      SolmetorCellListBox list = (SolmetorCellListBox)cell;
      // Valid indexes run from 0 to NumSelections-1; a list box with no selections refuses every
      // index.
      if (index < 0 || index > list.NumSelections - 1)
      {
        throw new ArgumentException(Strings.InvalidValue());
      }

      CheckBusy();
      try
      {
        // Write the request buffer
        mWriter.Compose(IspMsgType.ListBoxEvent, (short)0, location, 12);
        mWriter.Write(index);
        this.SendBuffer(mWriter);
        this.SendGetProcStatus(true);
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
    #endregion ListBox cells
    #region spreadsheet copy
    internal byte[]
        SendCopy(
        SolmetorCellRange selected,
        SaveType mode
        )
    {
      // Any open sensor message box is cancelled first, so this request is not held up by it.
      if (mMessageBoxOpen)
        CancelMessageBox();

      CheckConnected();
      CheckBusy();
      byte[] data = null;
      try
      {
        // The load-expressions flag is raised for the duration of the copy and is always lowered
        // again in finally.
        this.SetLoadExpressionsInProgress(true);
        mWriter.Compose(IspMsgType.Copy, (short)mode, selected.Location, 12);
        mWriter.Write((short)selected.Rows);
        mWriter.Write((short)selected.Columns);
        MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Response);
        // On a timeout null is returned. Otherwise the result is whatever mCopyData holds once the
        // Response arrives; in the mTrimForUI case the field is then cleared so the client keeps
        // no reference to the bytes.
        if (waiter.MsgReceived)
        {
          data = this.mCopyData;
          if (mTrimForUI)
            mCopyData = null;
        }
      }
      finally
      {
        this.SetLoadExpressionsInProgress(false);
      }
      return data;
    }
    #endregion spreadsheet copy
    #region Graphic Cells
    internal void
        SetEditGraphic(
        SolmetorGraphic graphic
        )
    {
      CheckConnected();
      // Check that the location and the cell value is valid
      SolmetorCell cellBase = mPendingResult.Get().Cells[graphic.CellLocation];
      if (!(cellBase is SolmetorCellEditGraphic))
      {
        throw new ArgumentException(Strings.InvalidCell());
      }
      if (cellBase.ProtectionState == SolmetorCellIPProtection.Unlicensed)
      {
        throw new SolmetorCellProtectionException(Strings.UnlicensedCell(), graphic.CellLocation);
      }
      CheckBusy();
      try
      {
        // The graphic composes its own message into mWriter; the waiter that follows sends it and
        // waits for UpdateComplete, but its outcome is not checked and no timeout is reported.
        graphic.WriteBinary(mWriter);
        // Receive could return one of many different waiters
        new MsgWaiter(this, mWriter, IspMsgType.UpdateComplete);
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
    #endregion Graphic Cells
    #region SNTP Sntp ISP function

    #region SolmetorIspClient IspClient Members

    internal SolmetorSntpCurrentData SendGetSntpCurrentData()
    {
      CheckConnected();
      CheckBusy();

      // The short argument selects which data the sensor returns; the body is two shorts.
      mWriter.Compose(IspMsgType.SntpGetData, (short)1, (int)(sizeof(short) + sizeof(short)));
      MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.SntpCurrData);
      // A message box counts as a reply, so in that case no exception is thrown and the field is
      // returned as it stands.
      if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
        throw new SolmetorNetworkException(Strings.NoResponse());
      // Returns whatever sntpCurrentData holds once the waiter returns.
      return (this.sntpCurrentData);
    }

    internal SolmetorTimeZones SendGetTimeZones()
    {
      CheckConnected();
      CheckBusy();

      mWriter.Compose(IspMsgType.SntpGetData, (short)2, (int)(sizeof(short) + sizeof(short)));

      MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.TimeZone);
      if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
        throw new SolmetorNetworkException(Strings.NoResponse());
      // As with the current-data request, the TimeZones property is returned as it stands once the
      // TimeZone wait ends.
      return (this.TimeZones);
    }

    internal void SendTimeDateData(SolmetorTimeDateData tdd)
    {
      CheckConnected();
      CheckBusy();

      mWriter.Compose(IspMsgType.SntpSetDateTime, (short)0, 28);
      // The six date-time fields are written in order seconds, minutes, hours, day, month, raw
      // year; the set request itself is not waited on.
      mWriter.Write(tdd.Seconds);
      mWriter.Write(tdd.Minutes);
      mWriter.Write(tdd.Hours);
      mWriter.Write(tdd.Day);
      mWriter.Write(tdd.Month);
      mWriter.Write(tdd.RawYear);
      this.SendBuffer(mWriter);

      // Get updated inforamtion from sensor
      this.SendGetSntpCurrentData();
    }
    #endregion
    #endregion SNTP
    #region OPC Legacy function (Tag support)
    internal void
        UpdateOpcTags(
        bool fireResultsChanged
        )
    {
      // mDataBuild is updated in place before any result is made, so the next result carries the
      // new tag names.
      UpdateOpcTagsInCollection(mDataBuild);
      if (fireResultsChanged && Results != null)
      {
        // The new result is made under a lock on this client and only when Results already exists.
        lock (this)
        {
          MakeNewResult(true);
        }
      }
    }

    private void
        UpdateOpcTagsInCollection(
        SolmetorCellCollection cellcollection
        )
    {
      for (int i = 0; i < cellcollection.Count; i++)
      {
        SolmetorCell cell = cellcollection[i];
        // A cell with no entry in the tag map keeps its own ExposeToOpc for the comparison, so
        // only a leftover tag name can mark it as changed.
        SolmetorSymbolicTag opcTag = mEvMessageHandler.TagMapCollection[cell.Location];
        string name = (opcTag == null ? null : opcTag.Name);
        bool exposeToOpc = (opcTag == null ? cell.ExposeToOpc : opcTag.ExposeToOpc);
        // For example, a cell tagged X with no map entry has name null, which differs from X, so
        // the tag is cleared to null and not exposed.
        if (cell.SymbolicTag != name || cell.ExposeToOpc != exposeToOpc)
        {
          // A changed cell is cloned and the clone stored in place of the original, so the
          // original object is never modified.
          cell = (SolmetorCell)cell.Clone();
          if (opcTag != null)
          {
            cell.SetSymbolicTag(name, exposeToOpc);
          }
          else
          {
            cell.SetSymbolicTag(null, false);
          }
          cellcollection.StoreItem(cell);
        }
      }
    }
    #endregion

    #region private/internal member functions
    /// <summary>
    /// Connects to SOLMETOR instance.
    /// </summary>
    /// <param name="language">localization language</param>
    internal void
        ConnectIsp(
        IPAddress address,
        string username,
        string password,
        SolmetorInSightLanguage language,
        bool force
        )
    {
      TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("ConnectIsp: {0}"), address);

      // The cookie goes into the StateChanged event raised at the end, so listeners can tell which
      // connection attempt a state change belongs to.
      mConnectionCookie++;
      mLanguage = language;
      using (((TelvarenPerformanceCounter)SolmetorCommunicationCounters.TimeConnect).Timing())
      {
        try
        {
          // Setup before the socket exists: job state is reset, a writer for the chosen language
          // is built, the message handler is given that writer, and a fresh socket is created. A
          // failure here is traced and rethrown without disconnecting.
          InitOnJobChange(true);
          mWriter = new IspWriter((SolmetorInSightLanguage)language);
          mEvMessageHandler.Initialize(mWriter);
          CreateIspClient();
        }
        catch (Exception ex)
        {
          TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("ConnectIsp (pre-connect): {0}"), ex);
          throw;
        }

        bool improvedEncryptionSupported = mAdvancedCapabilities.ImprovedEncryptionSupported;

        try
        {
          try // to connect socket
          {
            lock (_lockDisconnect)
            {
              // Connects while holding _lockDisconnect, the same lock DisconnectIspClient takes,
              // so a disconnect cannot run in the middle of a socket connect.
              mSensorSupportsConnect2 = mSocket.Connect(address, username, password, force, (SolmetorInSightLanguage)language, mEasyBuilderMode, improvedEncryptionSupported);
            }

            // AbortConnection is checked after every connect attempt; when it is set the client
            // disconnects and returns quietly, skipping the ACK wait and all later setup.
            if (AbortConnection)
            {
              // Disconnect button pressed
              DisconnectIspClient();
              return;
            }
          }
          catch (SolmetorNetworkException)
          {
            if (AbortConnection)
            {
              // Disconnect button pressed
              DisconnectIspClient();
              return;
            }
            // A network failure on the first try gets exactly one retry on a new socket, with the
            // same arguments and encryption setting.
            CreateIspClient();
            // retry the connection in case the connection failed because encryption is still supported but may fail due to another connection error.
            lock (_lockDisconnect)
            {
              mSensorSupportsConnect2 = mSocket.Connect(address, username, password, force, (SolmetorInSightLanguage)language, mEasyBuilderMode, improvedEncryptionSupported);
            }

            if (AbortConnection)
            {
              // Disconnect button pressed
              DisconnectIspClient();
              return;
            }
          }
        }
        catch (SolmetorFenvavelCertificateException e)
        {
          TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("ConnectIsp1: {0}"), e.Message);
          DisconnectIspClient();
          throw;
        }
        catch (SolmetorFenvavelServerNotFoundException e)
        {
          TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("ConnectIsp2: {0}"), e.Message);
          DisconnectIspClient();
          throw;
        }
        catch (Exception e)
        {
          TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("ConnectIsp3: {0}"), e.Message);
          // Every connect failure, including a failed retry, disconnects the client before the
          // exception is passed on.
          DisconnectIspClient();
          throw;
        }

        // The ACK waiter is created before the connect message is sent, and it is waited on only
        // after the receive thread and heartbeat have started.
        MsgWaiter ackWaiter = new MsgWaiter(this, IspMsgType.ConnectAck);
        mJobInfo.SetIsCustomView(mSocket.IsCustomView);

        try
        {
          this.SetLoadExpressionsInProgress(true);
          // Events stay blocked and the load-expressions flag stays raised through the whole
          // handshake; the finally block releases both, whether setup succeeds or throws.
          mEventManager.BlockEvents();

          // Send our Isp connect message.
          try
          {
            this.SendConnect(Dns.GetHostName(), username, password, (byte)language);

            // We start the IspThread (mSocket) here and RESTART
            // the EventThread to get the connect ACK and SETTINGS
            // messages. Otherwise, there's a race condition with
            // specifically the MSGWAITER AND the DLGWAITER.
            mSocket.StartAsyncIsp(EventManager.EventThreadNotBusy);
          }
          catch (Exception e)
          {
            TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("ConnectIsp4: {0}"), e.Message);
            DisconnectIspClient();
            throw new SolmetorNetworkException(Strings.ConnectFailed(), e);
          }

          // The heartbeat starts only once the connect message is out and the receive thread is
          // running.
          mSocket.StartHeartBeat();

          // Wait for any response.
          ackWaiter.WaitOne();

          // We can arrive here due to:
          //  * ACK received
          //  * Timeout
          //  * Send failed (exception)
          //  * Disconnect while in MsgWaiter
          //
          // stupidly if the connection was closed before we could send our
          // settings, reporting that an exception occurred is no good.
          if (mSocket == null)
          {
            // DisconnectIspClient nulls mSocket, so a null socket here means the connection was
            // closed while the ACK was awaited.
            TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("Disconnect occurred waiting for ACK"));
            throw new SolmetorNetworkException(Strings.ConnectFailed());
          }

          // check we received settings, if so, the version should be non-null
          if (mSettings.Version == null)
          {
            // A null version means no SETTINGS message arrived during the wait, so the connection
            // is treated as failed.
            TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("Failed to get SETTINGS from the sensor"));
            throw new SolmetorNetworkException(Strings.ConnectFailed());
          }

          // is the sensor recent enough (assumes version for none set to all zeros)
          if (mSettings.Version.CompareTo(3, 0, 0) < 0)
          {
            // unsupported systems (don't have ISP but work over USB)
            if (SolmetorHostSubtype.InSightGeneric == mSettings.SystemSubtype)
              throw new SolmetorNetworkException(Strings.DeviceNotSupported());

            // unsupported systems (don't support firmware update)
            if (!mFirmwareUpdateOnly)
              throw new SolmetorNetworkException(Strings.FirmwareVersionNotSupported());
          }

          // For reconnection, previously CI was left in
          // a "job not loaded"/"editing" state... seems
          // like socket error prevented Disconnect command
          // from notifying client of edit mode change...
          mState = SolmetorInSightState.Offline;
          // The receive timeout is cleared once the handshake checks have passed.
          mSocket.SetReceiveTimeout(0);

          // Get the updated settings from sensor, this could be a rebooted sensor
          // so get all the configurable stuff again
          if (System.Diagnostics.Debugger.IsAttached)
          {
            // Only while a debugger is attached, and only on sensors at or above the given
            // version, a command is sent setting the sensor's ConnectionTimeout system config to
            // 0.
            if (mSocket.Version.CompareTo((new Cognex.InSight.Sensor.SolmetorHostVersion(2, 90, 0, (byte)1, (byte)0))) >= 0)
              mEvMessageHandler.SendEvCommand(Strings.NL("SetSystemConfig(\"ConnectionTimeout\",0)"));
          }

          UpdateSystemConfigSettings();

          mResultsQueue.Initialize(mWriter);
          // While setup runs, results-queue messages are turned off unless Connect2 is in use;
          // they are turned back on after the finally block.
          if (mResultsQueue.IsAvailable)
          {
            if (!this.UsingConnect2)
              mResultsQueue.EnableMessages = false;
          }

          // Expressions and tags are read and unneeded cells removed before the language,
          // line-scan and encoder setup that follows.
          this.GrabExpressionsAndTags();

          this.DeleteUnneededCells();

          this.EvMessageHandler.SendSetStartupLanguage(mLanguage, (State == SolmetorInSightState.Online) ? false : true);
          // always do this
          mLineScanManager.Initialize(mWriter);

          mEncoderManager.Initialize(mWriter);

          // IO Params
          if (mSettings.ExpansionIOSupported)
          {
            TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("GetIOParams"));
            // I/O parameters are fetched here (the true argument) only when the sensor reports
            // expansion I/O support.
            SendOrGetIOParams(mSettings, true);
          }
        }
        finally
        {
          this.SetLoadExpressionsInProgress(false);
          mEventManager.UnblockEvents(false);
        }
      }

      // we're online now so lower the receive thread priority
      mSocket.SetReceiveThreadPriority(ThreadPriority.BelowNormal);
      if (mResultsQueue.IsAvailable)
      {
        if (!this.UsingConnect2)
          mResultsQueue.EnableMessages = true;
      }
      // The first result is made and the SensorChanged and StateChanged events are queued, with
      // the latter carrying the state and this attempt's cookie.
      MakeNewResult(true);
      mEventManager.SensorChanged.AddEvent();

      var currentLocation = mJobInfo.CurrentView.CurrentLocation;

      mEventManager.StateChanged.AddEvent(
        new SolmetorStateChangedEventArgs(mState, SolmetorInSightStateChangedReason.Normal, mConnectionCookie));

      if (this.UsingConnect2)
      {
        // Disable throttling as data will arrive at LIDE speeds.
        this.mSocket.EnableThrottling = false;
      }

      // Service providers are built from scratch for each connection; the results-queue provider
      // exists only when the queue is available.
      this.mTelvarenImageConfigureProvider = new TelvarenImageConfigureProvider(mInSight, this.UsingConnect2);

      if (this.mResultsQueue.IsAvailable)
      {
        this.mResultsQueueServiceProvider = new SolmetorInSightResultsQueue(this.mInSight);
      }

      this.mViewDefinitionServiceProvider = new SolmetorViewDefinitionProvider(this.mInSight);

      this.mVisionValidationProvider = new SolmetorVisionValidationProvider(this.mInSight);

      TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("ConnectIsp complete: aborted={0}"), this.AbortConnection);
    }

    private void
        CreateIspClient()
    {
      mSocket = new IspSocket();
      // Each call makes a new socket and hooks up its packet, timeout and receive-exit handlers;
      // the connect retry in ConnectIsp relies on this to start over.
      mSocket.IspPacket += new IspPacketEventHandler(this.Socket_IspPacket);
      mSocket.SocketTimeout += new EventHandler(this.Socket_SocketTimeout);
      mSocket.ReceiveThreadExit += new EventHandler(this.Socket_ReceiveThreadExit);
    }

    internal void
        DisconnectIspClient()
    {
      lock (this._lockDisconnect)
      {
        // we should end up here if we are disconnecting, not just disconnecting for a re-connection
        using (TelvarenTrace.Comm.Isp.Info.TraceFunction(Strings.NL("DisconnectConnectIsp")))
        {
          // disconnect from sensor
          if (mSocket != null)
          {
            // Every pending MsgWaiter subscribed to cm is sent a Disconnected message, so its wait
            // ends at once instead of running into its timeout.
            if (cm != null)
            {
              IspMessageEventArgs args = new IspMessageEventArgs(IspMsgType.Disconnected, null);
              IspMessageEventHandler handler = null;
              foreach (Delegate member in cm.GetInvocationList())
              {
                if (member.Target is MsgWaiter)
                {
                  handler = (IspMessageEventHandler)member;
                  handler(this, args);
                }
              }
            }

            // When an edit is still running, the sensor is asked to cancel the single run first,
            // and any error from that is ignored.
            if (mEditInProgress)
            {
              TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("Closing ISP connection when an edit is in progress!"));
              try
              {
                if (mSocket != null)
                  SendRunSingleCancel();
              }
              catch (Exception)
              {
                // don't much care about this error during shutdown
              }
            }

            CancelMessageBox();
          }

          // kill the event thread
          if (mEventManager != null)
          {
            try
            {
              // The event thread is stopped even when there was no socket.
              mEventManager.StopThread();
            }
            catch (Exception)
            {
              // don't *rightly* know what exceptions would be thrown
              // from these actions... could be various... but probably
              // would be a realy bad thing to have happen.
              // problems here probably mean that the event thread
              // handle is not recreated properly and which means the
              // event thread cannot be started again
              // make sure to catch Exception for CF
            }
          }

          // Close the Isp connection
          // this solves the "multiple connection problem", since the test is only run
          // *during* the client probe process
          if (mSocket != null)
          {
            try
            {
              // Socket shutdown errors are swallowed, and the socket is nulled either way, which
              // is what ConnectIsp and SendJobInfoUpdate check for.
              mSocket.Shutdown();
            }
            catch (Exception)
            {
              // again, don't know which exceptions might be thrown
              // ignore these errors as something bad has already happened
              // and the client is closing the sensor for protection
            }
            mSocket = null;
          }

          if (mWriter != null)
          {
            // The writer is disposed and nulled, so a later ConnectIsp must build a new one.
            mWriter.Dispose();
            mWriter = null;
          }

          // reset variables
          InitConnectionVariables();
        }
      }
    }
    #endregion private/internal member functions

    private void DisposeTemporaryImages()
    {
      // The image being built is cleared first.
      this.mImgBuild.Set((SolmetorImage)null);
      if (mFlyoverImgBuild != null)
      {
        // Loops over an array copy of the flyover list, disposes each graphic that still holds an
        // image, and then clears the list.
        foreach (SolmetorGraphicImage graphicImage in mFlyoverImgBuild.ToArray())
        {
          if (graphicImage.Image != null)
          {
            graphicImage.Dispose();
          }
        }

        mFlyoverImgBuild.Clear();
      }
    }
  }
}
