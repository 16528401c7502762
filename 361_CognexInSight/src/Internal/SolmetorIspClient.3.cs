namespace Cognex.InSight.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using System.Net;
  using System.Net.Sockets;
  using System.Runtime.InteropServices;

  using Cognex.Telvaren.Common;
  using Cognex.Telvaren.Diagnostics;
  using Cognex.Telvaren.Framework;
  using Cognex.Telvaren.UserInterface;
  using Cognex.InSight.Cell;
  using Cognex.InSight.Graphic;
  using Cognex.InSight.Graphic.Internal;
  using Cognex.InSight.Sensor;
  using Cognex.InSight.Spreadsheet;

  public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
  {
#if SOLMETOR_ISP_CLIENT_REPEATED_MEMBERS // kept out: SendConnect to SendBeadPath are built from 013_CognexInSight/src/Internal/SolmetorIspClient.TestRunAndResults.cs
    private void SendConnect(string client, string username, string password,
                             byte language)
    {
      if (mWriter == null)
      {
        return;
      }
      if (this.UsingConnect2)
      {
        mWriter.Compose(IspMsgType.Connect2, (short) 201, 20);
        mWriter.Write(language);
        mWriter.Write((byte)0);    // packaging character
        mWriter.Write((byte)0);    // unused
        mWriter.Write((byte)0);    // unused
        mWriter.Write(mGuiCaps);
        mWriter.Write((int) mIspConnectItems);
        mWriter.Write((int) mIspResultItems);
        mWriter.Write((int) mIspConnect2Options);
        mSocket.EnableThrottling = false;
      }
      else
      {
        mWriter.Compose(IspMsgType.Connect, (short) 201, 170);
        mWriter.Write("In-Sight SDK", 64);
        mWriter.Write("", 16);          // not used
        mWriter.Write("", 16);          // not used
        mWriter.Write((byte)255);       // not used
        mWriter.Write(language);        // choose language
        mWriter.Write(client, 64);      // name of connecting client
        mWriter.Write(mGuiCaps);
      }
      SendBuffer(mWriter);
    }
    private void HandleNewCell(ConstructCell cellConstructor)
    {
      SolmetorCellFlags cellFlags = (SolmetorCellFlags) mReader.ReadInt16();
      SolmetorCellLocation cellLocation = mReader.ReadLocation();
      int cellKey = cellLocation.GetHashCode();
      lock (this)
      {
        mGraphicsBuild.RemoveAll(cellKey);
      }

      if (mCellsNeededForUI != null &&
        mCellsNeededForUI.GetItem(cellKey) == null &&
        cellLocation.Row < 400)
      {
        return;
      }
      SolmetorCell cell = cellConstructor();

      // Read the type-specific cell data and fill cell object.
      cell.InitBinary(cellFlags, cellLocation, mReader);

      // we do not want string cells to get messages about their embedded
      // password strings line by line, since passwords will be spread over
      // 2 cells
      if (cell.Control && (cell is SolmetorCellString))
      {
        SolmetorCellString strCell = (SolmetorCellString) cell;
        cell = (SolmetorCell)strCell.InternalClone();
      }

      if (cell.SupportsAuthorization)
      {
        mAuthorizedValuesBuild.StoreItem(cell.ReadAuthorizedValue(mReader));
      }

      // set up opc symbolic tags for this cell and store cell
      SolmetorSymbolicTag tag = mEvMessageHandler.TagMapCollection[cellLocation];
      if (!(tag == null))
      {
        cell.SetSymbolicTag(tag.Name, tag.ExposeToOpc);
      }

      mTrimNeeded = mTrimForUI && !mReadyForTrim;
      if (!mTrimForUI || (cellKey == 0))
      {
        SolmetorExpression expr = mExpressions.GetItem(cellKey);
        if (expr != null)
        {
          cell.SetExpressionAndState(expr);
        }
      }
      mDataBuild.StoreItem(cell);
    }
    private void MakeNewPendingResult()
    {
      if (mPendingResult.Get() != null)
      {
        lock (this)
        {
          SolmetorResultSet pendingResult = this.mPendingResult.Get();
          SetPendingResult(
            new SolmetorResultSet(
                pendingResult.Id,
                pendingResult.Cells,
                pendingResult.Images,
                pendingResult.Graphics,
                mJobInfo.ProcessorConstants,
                mCachedJobInfo,
                pendingResult.PropertySheetCell,
                mTagHandler,
                mJobExecutionInfo,
                GetStatusLevel(pendingResult.Cells),
                false));
          AddResultsChangedEvent();
        }
      }
    }
    /// <summary>
    /// Builds a new result object from the current build objects and moves
    /// it to current result.
    /// </summary>
    public void MakeNewResult(bool fireResultsChanged)
    {
      lock (this)
      {
        using (TelvarenTrace.Comm.Isp.Info.TraceFunction(
          "SolmetorIspClient.MakeNewResult"))
        {
          HandleUpdateComplete(false);
          lock (this)
          {
            SolmetorResultSet pendingResult = this.mPendingResult.Get();
            if (pendingResult == null)
            {
              return;
            }
            if (this.mResult.Get() != pendingResult)
            {
              AvoidEmptyCellsCollection(pendingResult);
              this.mResult.Set(pendingResult);
            }

            if (fireResultsChanged)
            {
              SetPendingResult(
                new SolmetorResultSet(
                    pendingResult.Id,
                    pendingResult.Cells,
                    pendingResult.Images,
                    pendingResult.Graphics,
                    mJobInfo.ProcessorConstants,
                    mCachedJobInfo,
                    pendingResult.PropertySheetCell,
                    mTagHandler,
                    mJobExecutionInfo,
                    GetStatusLevel(pendingResult.Cells),
                    false));
              AddResultsChangedEvent();
            }
          }
        }
      }
    }
    /// <summary>
    /// Adds the result ready event to the future queue. This will cause the view and
    /// other objects to update themselves with a full result image and results that match.
    /// </summary>
    public void AddResultsChangedEvent()
    {
      if (mEventManager != null)
      {
        mEventManager.ResultsChanged.AddEvent(
          new SolmetorInternalEventArgs(mConnectionCookie));
      }
    }
    public SolmetorImage LastUnqueuedImage
    {
      get
      {
        return this.mLastUnqueuedImages[0].Get();
      }
    }

    public SolmetorImage GetLastUnqueuedImage(int sheet)
    {
      return this.mLastUnqueuedImages[sheet].Get();
    }
    private SolmetorStatusLevel GetStatusLevel(SolmetorCellCollection cells)
    {
      if (mJobExecutionInfo != null && mJobExecutionInfo.JobPassFail >= 0)
      {
        if (mPassFailSettings != null && mPassFailSettings.Location.Row == -1)
        {
          return mResultsQueue.ComputeStatusLevel(cells);
        }
        else
        {
          return (SolmetorStatusLevel) mJobExecutionInfo.JobPassFail;
        }
      }
      else if (mResultsQueue.IsAvailable)
      {
        return mResultsQueue.ComputeStatusLevel(cells);
      }
      return SolmetorStatusLevel.None;
    }
    internal bool UpdateExposedResults()
    {
      TelvarenUIPropertyView[] easyViewItemsToRemove = null;
      lock (this)
      {
        SolmetorResultSet result;
        if (mResultsQueueServiceProvider != null &&
            mResultsQueueServiceProvider.IsFrozen &&
            !AnyLiveAcquisition)
        {
          result = mPendingQueuedResult.Get();
        }
        else
        {
          result = this.mPendingResult.Get();
        }

        if (result == null || this.mResult.Get() == result)
        {
          return false;
        }
        this.mResult.Set(result);
        easyViewItemsToRemove = mEasyViewItemsToRemove;
        mEasyViewItemsToRemove = null;
      }

      if (easyViewItemsToRemove != null)
      {

        try
        {
          SolmetorEasyViewHelper.RemoveEasyViewItems(easyViewItemsToRemove, this);
        }
        catch (Exception excp)
        {
          TelvarenTrace.Comm.Isp.Error.TraceMessage("RemoveEasyViewItems: {0}", excp.Message);
        }
      }
      return true;
    }
    private string FixPath(string path)
    {
      String deviceIP = ((IPEndPoint)mSocket.RemoteEndPoint).Address.ToString();
      int i = path.IndexOf(deviceIP);
      if (i != -1)
      {
        int j = i + deviceIP.Length + 1;
        if (j < path.Length)
        {
          path = path.Substring(j);
        }
        else
        {
          path = string.Empty;
        }
      }

      String localLookback = "127.0.0.1";
      i = path.IndexOf(localLookback);
      if (i != -1)
      {
        path = path.Substring(0, i) + mSocket.HostAddressAsString + path.Substring(i + localLookback.Length);
      }
      return path;
    }
    private void SendBeadPath(SolmetorGraphicBeadPath beadpath, IspMsgType message, SolmetorGraphicBeadPath.CaliperInspectionFlags includedVertexFlags)
    {
      this.CheckConnected();
      if (beadpath == null)
      {
        throw new ArgumentNullException("beadpath");
      }
      bool sendFlags = includedVertexFlags != SolmetorGraphicBeadPath.CaliperInspectionFlags.None;
      int vertexSize = sendFlags ? sizeof(float) + sizeof(float) + sizeof(int) : sizeof(float) + sizeof(float);
      int maxVerticesPerPacket = (5000 - 36) / vertexSize;

      SolmetorGraphicBeadPath.Vertex[] vertices = beadpath.Vertices.ToArray();

      try
      {
        int nextVertexIndex = 0;
        while (nextVertexIndex < vertices.Length)
        {
          int remainingVertexCount = vertices.Length - nextVertexIndex;
          bool isLastPacket = remainingVertexCount <= maxVerticesPerPacket;
          int vertexCount = isLastPacket ? remainingVertexCount : maxVerticesPerPacket;
          int messageSize = 36 + (vertexCount * vertexSize);
          mWriter.Compose(message, messageSize);
          mWriter.Write((short)includedVertexFlags);
          mWriter.Write((short)beadpath.Id);
          mWriter.Write((short)0);  // unused

          beadpath.CellLocation.WriteAsPackedInt32(mWriter);
          mWriter.Write((beadpath.Closed ? 1 : 0));  // Closed flag

          mWriter.Write(0.0f);      // fine tune
          mWriter.Write(vertices.Length);
          mWriter.Write(vertexSize);
          mWriter.Write(nextVertexIndex);
          mWriter.Write(vertexCount);
          for (int j = 0; j < vertexCount; j++)
          {
            int vertexIndex = nextVertexIndex + j;
            mWriter.Write((float)vertices[vertexIndex].Location.Row);
            mWriter.Write((float)vertices[vertexIndex].Location.Column);
            if (sendFlags)
            {
              mWriter.Write((int)vertices[vertexIndex].Flags);
            }
          }
          if (isLastPacket)
          {
            MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.UpdateComplete);
            if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
            {
              throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.NoResponse);
            }
          }
          else
          {
            SendBuffer(mWriter);
          }
          nextVertexIndex += maxVerticesPerPacket;
        }
      }
      catch (SolmetorException ex)
      {
        Debug.Fail("beadpath.Send: " + ex.Message);
        throw;
      }
      catch (Exception ex)
      {
        Debug.Fail("beadpath.Send: " + ex.Message);
        throw new SolmetorNetworkException(ex);
      }
    }
#endif
    private void HandleMessage(int msgLen)
    {
      // Get message type.
      var msg = (IspMsgType) mReader.ReadInt16();
      msgLen -= 2;
      if (mSwitch.TraceInfo)
      {
        Trace.WriteLine("P->G " + msg + " " + msgLen + " bytes");
      }
      if (TelvarenTrace.Comm.Isp.Received.Enabled)
      {
        TelvarenTrace.Comm.Isp.Received.TraceMessage("{0} {1} bytes {2}", msg, msgLen, mInSight.RemoteIPAddressString);
      }

      // Cell layout definition and result data stream.
      int index = (int) msg - FirstCellMessage;
      if (index >= 0 && index < CellConstructorCount)
      {
        ConstructCell constructor = __cellConstructors[index];
        if (constructor != null)
        {
          HandleNewCell(constructor);
          return;
        }
      }

      switch (msg)
      {
      case IspMsgType.Arc:
        {
          HandleGraphic(new SolmetorGraphicArc(mReader));
          return;
        }
      case IspMsgType.Chain:
        {
          HandleGraphic(new SolmetorGraphicBlob(mReader));
          return;
        }
      case IspMsgType.Circle:
        {
          HandleGraphic(new SolmetorGraphicCircle(mReader));
          return;
        }
      case IspMsgType.Polygon:
        {
          HandleGraphic(new SolmetorGraphicPolygon(mReader));
          return;
        }
      case IspMsgType.CompositeRegion:
        {
          HandleGraphic(new SolmetorGraphicComposite(mReader));
          return;
        }
      case IspMsgType.MaskedRegion:
        {
          HandleGraphic(new SolmetorGraphicMaskedRegion(mReader));
          return;
        }
      case IspMsgType.PolylinePath:
        {
          HandleGraphic(new SolmetorGraphicPolylinePath(mReader));
          return;
        }
      case IspMsgType.Cross:
        {
          HandleGraphic(new SolmetorGraphicCross(mReader, true));
          return;
        }
      case IspMsgType.Cross2:
        {
          HandleGraphic(new SolmetorGraphicCross(mReader, false));
          return;
        }
      case IspMsgType.EdgePro:
        {
          HandleGraphic(new SolmetorGraphicEdgeProfile(mReader));
          return;
        }
      case IspMsgType.Fix:
        {
          HandleGraphic(new SolmetorGraphicFixture(mReader));
          return;
        }
      case IspMsgType.Hist:
        {
          HandleGraphic(new SolmetorGraphicHistogram(mReader));
          return;
        }
      case IspMsgType.Line:
      case IspMsgType.Line2:
        {
          HandleGraphic(new SolmetorGraphicLine(mReader, msg));
          return;
        }
      case IspMsgType.Offset:
        {
          HandleGraphic(new SolmetorGraphicOffset(mReader));
          return;
        }
      case IspMsgType.Point:
        {
          HandleGraphic(new SolmetorGraphicPoint(mReader));
          return;
        }
      case IspMsgType.Poly:
        {
          HandleGraphic(new SolmetorGraphicPolyline(mReader));
          return;
        }
      case IspMsgType.EdgePoints:
      case IspMsgType.EdgePointsEx:
        {
          HandleGraphic(new SolmetorGraphicEdgePoints(mReader, msg));
          return;
        }
      case IspMsgType.DefectPoints:
        {
          HandleGraphic(new SolmetorGraphicDefectPoints(mReader));
          return;
        }
      case IspMsgType.ExtremePoints:
        {
          HandleGraphic(new SolmetorGraphicExtremePoints(mReader));
          return;
        }
      case IspMsgType.Arrow:
        {
          HandleGraphic(new SolmetorGraphicArrows(mReader));
          return;
        }
      case IspMsgType.Region:
        {
          HandleGraphic(new SolmetorGraphicRegion(mReader));
          return;
        }
      case IspMsgType.Text:
        {
          HandleGraphic(new SolmetorGraphicText(mReader));
          return;
        }
      case IspMsgType.Annulus:
        {
          HandleGraphic(new SolmetorGraphicAnnulus(mReader));
          return;
        }
      case IspMsgType.FourSide:
        {
          HandleGraphic(new SolmetorGraphic4Side(mReader));
          return;
        }
      case IspMsgType.InputChain:
        {
          HandleGraphic(new SolmetorGraphicBlobProperties(mReader));
          return;
        }
      case IspMsgType.Box:
        {
          HandleGraphic(new SolmetorGraphicRegion(mReader, false));
          return;
        }
      case IspMsgType.FilledBox:
        {
          HandleGraphic(new SolmetorGraphicFilledBox(mReader));
          return;
        }
      case IspMsgType.PatternMatch:
        {
          HandleGraphic(new SolmetorGraphicPatternMatch(mReader));
          return;
        }
      case IspMsgType.ColorSamplePointList:
        {
          HandleGraphic(new SolmetorGraphicColorSampleList(mReader));
          return;
        }
      case IspMsgType.CopyData:
        {
          HandleCopyData();
          break;
        }
      case IspMsgType.DialogBackupData:
        {
          mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.DialogBackupData,
                                                                    mReader.ReadBytes(msgLen)));
          break;
        }
      case IspMsgType.DialogData:
        {
          mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.DialogData,
                                                                    mReader.ReadBytes(msgLen)));
          break;
        }
      case IspMsgType.WizardData:
        {
          mEventManager.IspMessage.AddEvent(
            new IspMessageEventArgs(IspMsgType.WizardData,
                                    mReader.ReadBytes(msgLen)));
          break;
        }
      case IspMsgType.AuthorizeData:
        {
          mEventManager.IspMessage.AddEvent(
            new IspMessageEventArgs(IspMsgType.AuthorizeData,
                                    mReader.ReadBytes(msgLen)));
          break;
        }
      case IspMsgType.EmptyRange:
        {
          HandleEmptyRange();
          break;
        }
      case IspMsgType.Expr:
        {
          HandleExpr();
          break;
        }
      case IspMsgType.PropertySheetUpdateStart:
        {
          HandlePropertySheetUpdateStart();
          break;
        }
      case IspMsgType.CellError:
        {
          HandleCellError();
          return;
        }
      case IspMsgType.InitKernelData:
        {
          HandleInitKernelData();
          break;
        }
      case IspMsgType.FileList:
        {
          HandleFileList(msgLen);
          break;
        }
      case IspMsgType.FuncDescr:
        {
          if (mFunctionTable == null || mTrimForUI)
          {
            break;
          }
          mFunctionTable.ReadBinaryFunctionDescriptions(mReader);
          break;
        }
      case IspMsgType.FuncTable:
        {
          if (mResourceText == null)
          {
            break;
          }
          mFunctionTable = new SolmetorFunctionTable(mResourceText);
          if (mTrimForUI)
          {
            break;
          }
          mFunctionTable.ReadBinary(mReader);
          break;
        }
        case IspMsgType.MessageBox:
        {
          HandleMessageBox(msgLen);
          break;
        }
      case IspMsgType.MessageBoxEx:
        {
          HandleMessageBoxEx();
          break;
        }
      case IspMsgType.ProfileInit:
        {
          HandleProfileInit();
          break;
        }
      case IspMsgType.Profile:
        {
          HandleProfile();
          break;
        }
      case IspMsgType.ProfileComplete:
        {
          HandleProfileComplete();
          break;
        }
      case IspMsgType.Response:
        {
          HandleResponse();
          break;
        }
      case IspMsgType.Status:
        {
          HandleStatus(msgLen);
          break;
        }
      case IspMsgType.CurrentCellState:
        {
          HandleCurrentCellState();
          break;
        }
      case IspMsgType.LinkReq:
        {
          HandleLinkReq();
          break;
        }
      case IspMsgType.CellFormula:
        {
          HandleCellFormula();
          break;
        }
      case IspMsgType.Image:
      case IspMsgType.Live:
        {
          HandleImage(ImageConfig.Format.Image1);
          break;
        }
      case IspMsgType.Image2:
      case IspMsgType.Live2:
        {
          HandleImage(ImageConfig.Format.image2);
          break;
        }
      case IspMsgType.Settings:
        {
          HandleSettings();
          break;
        }
      case IspMsgType.ResText:
        {
          HandleResText();
          break;
        }
      case IspMsgType.JobInfo:
        {
          HandleJobInfo();
          SetupCameraIndexesAndLiveAcqList();
          break;
        }
      case IspMsgType.SheetInfo:
        {
          HandleSheetInfo();
          SetupCameraIndexesAndLiveAcqList();
          break;
        }
      case IspMsgType.ArgInteger:
        {
          SolmetorCellInt cell = new SolmetorCellInt();
          SolmetorCellFlags flags = (SolmetorCellFlags) mReader.ReadInt16();
          SolmetorCellLocation location = mReader.ReadLocation();
          cell.InitBinary(flags, location, mReader);
          cell.Location.ResolveStringName(JobInfo.SheetContext);
          HandleArgInteger(cell);
          break;
        }
      case IspMsgType.ArgFloat:
        {
          SolmetorCellFloat cell = new SolmetorCellFloat();
          SolmetorCellFlags flags = (SolmetorCellFlags) mReader.ReadInt16();
          SolmetorCellLocation location = mReader.ReadLocation();
          cell.InitBinary(flags, location, mReader);
          cell.Location.ResolveStringName(JobInfo.SheetContext);
          HandleArgFloat(cell);
          break;
        }
      case IspMsgType.ArgString:
        {
          SolmetorCellString cell = new SolmetorCellString();
          SolmetorCellFlags flags = (SolmetorCellFlags) mReader.ReadInt16();
          SolmetorCellLocation location = mReader.ReadLocation();
          cell.InitBinary(flags, location, mReader);
          cell.Location.ResolveStringName(JobInfo.SheetContext);
          HandleArgString(cell);
          break;
        }
      case IspMsgType.UpdateComplete:
      {
        SetGuiReadySent(false);
        if (mTrimNeeded)
        {
          DeleteUnneededCells();
        }
        HandleJobExecutionInfo(msgLen);
        HandleUpdateComplete(true);
        break;
      }
      case IspMsgType.SerialList:
      {
        HandleSerialList();
        break;
      }
      case IspMsgType.HostNames:
      {
        mHostTable = new SolmetorHostTableCollection(mReader);
        break;
      }
      case IspMsgType.DialogDataEx:
      {
        mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.DialogDataEx, mReader.ReadBytes(msgLen)));
        break;
      }
      case IspMsgType.ProcGuiConst:
      {
        mJobInfo.ProcessorConstants = new SolmetorProcessorConstants(mReader, msgLen);
        break;
      }
      case IspMsgType.RespFromProc:
      {
        mSettings.ReadBinaryIOSet(mReader);
        break;
      }
      case IspMsgType.SntpCurrData:
      {
        mSntpCurrentData = new SolmetorSntpCurrentData(mReader);
        break;
      }
      case IspMsgType.TimeZone:
      {
        mTimeZones = new SolmetorTimeZones(mReader);
        break;
      }
      case IspMsgType.DefaultRegion:
      {
        mDefaultRegion = new SolmetorDefaultRegion(mReader);
        break;
      }
      case IspMsgType.ArgProperties:
      {
        HandleArgProperties(new IspMessageEventArgs(IspMsgType.ArgProperties, mReader.ReadBytes(msgLen)));
        break;
      }
      case IspMsgType.EvResp:
      {
        mEvMessageHandler.HandleEvResponse(mReader);
        break;
      }
      case IspMsgType.EvResp2:
      {
        mEvMessageHandler.HandleEvResponse2(mReader);
        break;
      }
      case IspMsgType.ResultsQueueData:
      {
        mResultsQueue.HandleResultsQueueData(mReader);
        break;
      }
      case IspMsgType.OcvFont:
      case IspMsgType.OcvFontImage:
      case IspMsgType.PolygonData:
      case IspMsgType.CompositeRegionData:
      case IspMsgType.DefectData:
      case IspMsgType.ColorToolData:
      case IspMsgType.MaskedRegionData:
      case IspMsgType.PolylinePathData:
      case IspMsgType.OcrMaxFontData:
      case IspMsgType.OcrMaxExportData:
      case IspMsgType.OcrMaxCharacterImage:
      case IspMsgType.OcrMaxAutoTuneResponse:
      case IspMsgType.OcrMaxAutoTuneModelImage:
      case IspMsgType.OcrMaxAutoTuneExportData:
      case IspMsgType.BeadInspectResultData:
      case IspMsgType.ToolImage:
      {
        mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(msg, mReader.ReadBytes(msgLen)));
        break;
      }
      case IspMsgType.PassFail:
      {
        HandlePassFail();
        break;
      }
      case IspMsgType.Thumbnail:
      {
        HandleThumbnail();
        break;
      }
      case IspMsgType.Crc:
      {
        HandleCrc();
        break;
      }
      case IspMsgType.FocusMetric:
      {
        HandleFocusMetric(msgLen);
        break;
      }
      case IspMsgType.LineScanResp:
      {
        mLineScanManager.HandleLineScanResponse(mReader);
        break;
      }
      case IspMsgType.EncoderRsp:
      {
        mEncoderManager.HandleEncoderResponse(mReader);
        break;
      }
      case IspMsgType.UserList:
      {
        mSettings.NetworkSettings.UserList.ReadUserListBinary(mReader);
        UpdateClassicConnectedUser();
        break;
      }
      case IspMsgType.IPsecRuleList:
      {
        mSettings.NetworkSettings.IPsecRuleList.ReadBinary(mReader, mInSight);
        break;
      }
      case IspMsgType.MessageFramePG:
      {
        if (!mEventManager.ResourceHandler.HandleMessageFramePG(mReader, msgLen))
        {
          return;
        }
        break;
      }
      case IspMsgType.JobOperation:
      {
        HandleJobOperation();
        break;
      }
      case IspMsgType.JobServerPathResp:
      {
        var jobServerSettings = mSettings.JobServerSettings;
        if (jobServerSettings == null)
        {
          break;
        }
        jobServerSettings.ReadBinary(mReader, msgLen);
        break;
      }
      case IspMsgType.BeadPath:
      case IspMsgType.BeadPathEdit:
      case IspMsgType.BeadPathEditInspectionAreas:
      {
        HandleBeadPathGraphic(mReader, msg, msgLen);
        break;
      }
      case IspMsgType.ConnectAck:
      {
        break;
      }
      case IspMsgType.LastInGroup:
      {
        break;
      }
      case IspMsgType.ProcView:
      {
        break;
      }
      default:
      {
        TelvarenTrace.Comm.Isp.Received.TraceMessage ("Unknown message received: {0}", msg);
        break;
      }
    }

      if (this.MessageReceived != null)
      {
        this.MessageReceived(msg);
      }
    }
    private void HandleGraphic(SolmetorGraphic graphic)
    {
      System.Func<SolmetorGraphic, bool> shouldRemoveGraphicComparator;

      // Singleton graphics like SolmetorGraphicImage don't update the ID number when they
      // are sent by the sensor.  This means we can't look for exact ID matches that we
      // know are new, so constrain it to only graphics of that type.
      if (graphic.GetType() == typeof(SolmetorGraphicImage))
      {
        shouldRemoveGraphicComparator = (g) => { return g.Id == graphic.Id && g.GetType() == graphic.GetType(); };
      }
      else if (graphic.GetType() == typeof(SolmetorGraphicBlobProperties))
      {
        int blobNumber = ((SolmetorGraphicBlobProperties)graphic).BlobNumber;
        shouldRemoveGraphicComparator = (g) => { return g.Id >= 0 && g.Id == graphic.Id && g is SolmetorGraphicBlobProperties && ((SolmetorGraphicBlobProperties)g).BlobNumber == blobNumber; };
      }
      else
      {
        shouldRemoveGraphicComparator = (g) => { return g.Id >= 0 && g.Id == graphic.Id && g.GetType() == graphic.GetType(); };
      }
      lock (this)
      {
        mGraphicsBuild.RemoveAll(graphic.CellLocation, shouldRemoveGraphicComparator);
        mGraphicsBuild.Add(graphic);
      }
    }
    private void HandleBeadPathGraphic(IspReader reader, IspMsgType msgType, int msgLen)
    {
      try
      {
        if (this.mActivePolylineGraphicTransfer == null)
        {
          this.mActivePolylineGraphicTransfer = new SolmetorGraphicBeadPathTransfer(reader, msgType);
        }
        else
        {
          this.mActivePolylineGraphicTransfer.Read(reader, msgType);
        }
      }
      catch (Exception ex)
      {
        TelvarenTrace.Comm.Isp.Received.TraceMessage("SolmetorGraphicBeadPathTransfer.Read");
        TelvarenTrace.Comm.Isp.Received.TraceException(ex);

        throw;
      }

      if (this.mActivePolylineGraphicTransfer.Complete)
      {
        try
        {
          SolmetorGraphicBeadPath bpi = new SolmetorGraphicBeadPath(this.mActivePolylineGraphicTransfer);
          if (this.mActivePolylineGraphicTransfer.Header.MsgType == IspMsgType.BeadPath)
          {
            HandleGraphic(bpi);
          }
          else
          {
            IspEditGraphicRequest request = new IspEditGraphicRequest(bpi, this.mActivePolylineGraphicTransfer.Header.MsgType, this);
            mEventManager.EditGraphicRequested.AddEvent(new EditGraphicRequestedEventArg(request));
          }
        }
        catch (Exception ex)
        {
          TelvarenTrace.Comm.Isp.Received.TraceMessage("HandleBeadPathGraphic");
          TelvarenTrace.Comm.Isp.Received.TraceException(ex);
          throw;
        }
        finally
        {
          this.mActivePolylineGraphicTransfer = null;
        }
      }
    }
    private void HandleCopyData()
    {
      // Read header.
      int type = mReader.ReadInt16();
      int segment = mReader.ReadInt16();
      int length = mReader.ReadUInt16();
      int last = mReader.ReadInt16();
      int position = mReader.ReadUInt16();
      uint total = mReader.ReadUInt32();
      // Read data.
      byte[] data = mReader.ReadBytes(length);
      // Store data using specified offset.
      if (segment == 0)
      {
        mCopyDataInProgress = new byte[0];
      }
      long offset = (long) position * segment;
      // A segment that starts beyond the data received so far follows a lost one.
      if (mCopyDataInProgress == null || offset < 0 || offset > mCopyDataInProgress.Length ||
          offset + data.Length > total)
      {
        TelvarenTrace.Comm.Isp.Received.TraceMessage("CopyData segment {0} out of range", segment);
        mCopyDataInProgress = null;
        return;
      }
      if (offset + data.Length > mCopyDataInProgress.Length)
      {
        Array.Resize(ref mCopyDataInProgress, (int)(offset + data.Length));
      }
      Array.Copy(data, 0, mCopyDataInProgress, offset, data.Length);
      if (last != 0)
      {
        if (mCopyDataInProgress.Length == total)
        {
          mCopyData = mCopyDataInProgress;
        }
        mCopyDataInProgress = null;
      }
    }

    public bool FirmwareSupportsJobLoadedMessage
    {
      get
      {
        return mSettings.Version.CompareTo(new SolmetorHostVersion(4, 9, 0, 1, 618)) >= 0;
      }
    }
    /// <summary>
    /// This function handles the IspMsgType.EmptyRange message.
    /// </summary>
    private void HandleEmptyRange()
    {
      int type = mReader.ReadInt16();
      int row = mReader.ReadInt16();
      int column = mReader.ReadInt16();
      int sheet = column >> 10;
      column &= 1023;
      int totalRows = mReader.ReadInt16();
      int totalColumns = mReader.ReadInt16();

      // She has responded with empty range of size 1 by 1. This is her way of aknowledging a load
      // job. Be sure this is from a load job by looking for the exact spreadsheet size as the last job.
      bool isOldStyleJobLoadedAcknowledgement = (
        mJobInfo.ProcessorConstants == null ||
        (totalRows == mJobInfo.ProcessorConstants.SpreadsheetTotalRows &&
         totalColumns == mJobInfo.ProcessorConstants.SpreadsheetColumns)
      );

      if (isOldStyleJobLoadedAcknowledgement)
      {
        // If we are talking to firmware greater than 4.9 there is a new job operation message
        // acknowledging the job so we will wait for that rather than do this. Otherwise the app
        // will hang.
        if (!mSettings.SupportsIspMsgType(IspMsgType.JobOperation))
        {
          InitOnJobChange(false);
          mJobInfo.ChangeJobId();
          mEventManager.IspMessage.AddEvent(
            new IspMessageEventArgs(IspMsgType.EmptyRange, null));
          return;
        }
      }

      SolmetorCellLocation loc = new SolmetorCellLocation();
      if (mJobInfo != null && sheet >= 0 && mJobInfo.SheetInfo.Length > sheet)
      {
        loc.Sheet = new SolmetorSheetDefinition(mJobInfo.SheetInfo[sheet]);
      }
      else
      {
        loc.Sheet = SolmetorSheetDefinition.Default;
      }
      mLastEmptyCellRange = new SolmetorCellRange(loc.Sheet, row, column, totalRows, totalColumns);

      loc.Column = column;
      while (loc.Column < column + totalColumns)
      {
        loc.Row = row;
        while (loc.Row < row + totalRows)
        {
          // For each cell, remove graphics, result cell, and expression.
          mGraphicsBuild.RemoveAll(loc);
          mDataBuild.Remove(loc);
          mAuthorizedValuesBuild.Remove(loc);
          mExpressions.Remove(loc);
          this.EvMessageHandler.TagMapCollection.Remove(loc);

          ++loc.Row;
        }
        ++loc.Column;
      }
    }

    private bool UsePropertySheetUpdateStart()
    {
      return mSettings.Version.CompareTo(5, 5, 0) >= 0;
    }

    /// <summary>
    /// This function handles the IspMsgType.Expr message.
    /// </summary>
    private void HandleExpr()
    {
      SolmetorExpression expr = new SolmetorExpression(mReader);
      SolmetorCellLocation loc = expr.Location;

      if ((loc.Row == -1) && (loc.Column == -1) && !this.UsePropertySheetUpdateStart())
      {
        lock (this)
        {
          mGraphicsBuild.RemoveAll(expr.Location);
        }
      }
      if (loc.Row == -1 && loc.Column == -1)
      {
        HandleExpression(expr);
        mLastPropertySheetCell = new SolmetorCellEmpty(expr);
      }
      else
      {
        SolmetorCell cell = mDataBuild[expr.Location];
        if (cell != null)
        {
          cell.SetExpressionAndState(expr);
        }
        else
        {
          // If there is no valid cell, make and store a 'virtual cell'
          // that will return a color and url.
          cell = new SolmetorCellEmpty(expr);
          mDataBuild.StoreItem(cell);
        }
      }
      mExpressions.StoreItem(expr);
    }

    private void HandlePropertySheetUpdateStart()
    {
      if (this.UsePropertySheetUpdateStart())
      {
        mReader.ReadUInt16();  // version
        SolmetorCellLocation loc = SolmetorCellLocation.FromPackedInt32(mReader);
        lock (this)
        {
          mGraphicsBuild.RemoveAll(SolmetorCellLocation.PropertySheet);
        }
      }
    }
  }
}
