using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Cognex.InSight.Cell;
using Cognex.InSight.Resources;

using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
#pragma warning disable 618

namespace Cognex.InSight.Internal 
{
  using Trace = System.Diagnostics.Trace;
  using InSight = Cognex.InSight.Resources.InSight;

  /// <summary>
  /// Use this class to control the InSight results queue and to retrieve
  /// results from the queue.
  /// </summary>
  /// <remarks>
  /// Avoid making changes to the results queue one after another. Depending on the timing,
  /// the second change might not take effect. For example, do not call
  /// <see cref="DeleteResult"/> followed by <see cref="ClearQueue"/>. Also,
  /// do not try to retrieve results too quickly. Wait to determine that the results queue
  /// has actually changed based on the <see cref="SolmetorResultsQueueEventType"/> in the
  /// <see cref="SolmetorResultsQueueChangedEventArgs"/>.
  /// Note: This class can only be created by SolmetorIspClient.
  /// </remarks> 
  [ComVisible(false)]
  public sealed class SolmetorResultsQueue : MarshalByRefObject, ISolmetorResultsQueue
	{
    #region Member variables
    private static readonly TraceSwitch mSwitch = new TraceSwitch("ISProtocol", "Trace Level");

    internal const int MaxQueueSize = 20;
    internal const int InvalidSlotId = 0;
    private const int RequestSlotFlag = 0x00010000;
    [NonSerialized]
    private readonly SolmetorIspClient mIsp;
    private int mSlotNum = -1;
    private readonly ArrayList mQueueResults = new ArrayList(); // full results of the queue
    private int mLastRequestedSlot = -1;
    private bool mEnableQueuing = true;
    private bool mEnableMessages = true;
    private IspWriter mWriter;
    private bool mFrozen = false;
    private bool mCaptureQueuedResult = false;
    private bool mCaptureSlotResult = false;
    private bool mIsAvailable;
    List<List<SolmetorImage>> _thumbnailImages;
    private RQMessageType mLastRQMessageType = RQMessageType.Empty;
    private readonly SolmetorResultsQueueStatus mStatus;
    private readonly SolmetorResultsQueueStatus mPendingStatus;
    private TelvarenReferenceHandle<SolmetorResultSet> mSlotResult = new TelvarenReferenceHandle<SolmetorResultSet>();
    private TelvarenImageConfiguration mLastScaledImageConfig;
    private int mLastRQMessageResponse;
    #endregion

    #region Events
    /// <summary>
    /// Called after data returns from the sensor, causing the results queue to change.
    /// </summary>
    public event ResultsQueueChangedEventHandler ResultsQueueChanged;
    #endregion

    #region Properties
    /// <summary>
    /// This property (goofily) sets the slot num as either the queue
    /// result set slot, or the slot result set slot.
    /// </summary>
    private int SlotNum
    {
      get
      {
        lock (this)
        {
          return mSlotNum;
        }
      }
      set
      {
        lock (this)
        {
          mSlotNum = value;
        }
      }
    }
    /// <summary>
    /// Checks whether the queue has been enabled. It might not be enabled
    /// because updates are disabled or because results queue is not supported.
    /// </summary>
    public bool IsAvailable
    {
      get
      {
        return mIsAvailable;
      }
    }

    /// <summary>
    /// Checks to see whether the queue is frozen. The queue
    /// is frozen if queuing is paused.
    /// </summary>
    public bool IsFrozen
    {
      get
      {
        return mFrozen;
      }
    }

    /// <summary>
    /// Indicates whether queuing is enabled. Queuing is enabled by default.
    /// Setting this property to false is equivalent to calling
    /// <see cref="PauseQueuing"/>; setting it to true is equivalent
    /// to calling <see cref="ResumeQueuing"/>.
    /// </summary>
    public bool EnableQueuing
    {
      get
      {
        return mEnableQueuing;
      }
      set
      {
        if (value == mEnableQueuing)
        {
          return;
        }

        mEnableQueuing = value;
        if (mEnableQueuing)
        {
          ResumeQueuing();
        }
        else
        {
          PauseQueuing();
        }
      }
    }

    /// <summary>
    /// Indicates whether notifications are enabled. By default, notifications
    /// are resumed so that you are notified about <see cref="SolmetorResultsQueueEvent"/>s that
    /// change the results queue. This property is equivalent to calling
    /// <see cref="ResumeUpdates"/> or <see cref="PauseUpdates"/>.
    /// </summary>
    /// <remarks>
    /// By design, there is no Event that fires when this property is set to true, so
    /// should you set it to false, the user won't be able to be notified if for some reason his
    /// set false didn't happen.
    /// </remarks>
    public bool EnableMessages
    {
      get
      {
        return mEnableMessages;
      }
      set
      {
        if (value == mEnableMessages)
        {
          return;
        }

        mEnableMessages = value;
        if (mEnableMessages)
        {
          ResumeUpdates();
        }
        else
        {
          PauseUpdates();
        }
      }
    }

    /// <summary>
    /// The list consists of <see cref="SolmetorResultSet"/> Objects. Each entry
    /// in the list is a <see cref="SolmetorResultSet"/> that further describes
    /// the state of the slot at the given index in the queue.
    /// </summary>
    /// <seealso cref="SolmetorResultSet.Slot"></seealso>
    public ArrayList QueueResults
    {
      get
      {
        lock (this)
        {
          return mQueueResults;
        }
      }
    }

    /// <summary>
    /// Every time a <see cref="SolmetorResultsQueueEventType.SlotRequestComplete"/> event occurs,
    /// this call will be the most recent Slot result. The user should call 
    /// <see cref="DisposeSlotResult"/> to free the results.
    /// </summary>
    public SolmetorResultSet SlotResult
    {
      get
      {
        lock (this)
        {
          return mSlotResult.Get();
        }
      }
    }

    /// <summary>
    /// The location of the cell that the sensor is using as an index into the results queue.
    /// This is the general, sensor-wide Watch Cell, not the one that might have been specified
    /// on the Results Queue Spreadsheet.
    /// </summary>
    /// <seealso cref="DisposeSlotResult"/>
    /// <seealso cref="SolmetorResultsQueueSettings.WatchCellLocation"/> 
    public SolmetorCellLocation WatchCellLocation
    {
      get
      {
        return mStatus.Settings.WatchCellLocation;
      }
    }

    #endregion

    /// <summary>
    /// Disposes the slot result that has been handed to you after requesting
    /// a specific Slot.
    /// </summary>
    /// <see cref="SlotResult"></see>
    /// <see cref="RequestSlot"></see>
    public void DisposeSlotResult()
    {
      mSlotResult.Set(null); 
    }

    #region Constructor

    /// <summary>
    /// Create the results queue object.
    /// </summary>
    /// <param name="isp">The owning ISP client.</param>
    internal SolmetorResultsQueue(SolmetorIspClient isp)
      : this()
    {
      mIsp = isp;
      mIsp.IspMessage += mIsp_IspMessage;
      mIsp.ResultsQueueStatusChanged += mIsp_IspMessage;
    }

    /// <summary>
    /// Don't use this method; it is only for internal and test use.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal SolmetorResultsQueue()
    {
      mStatus   = new SolmetorResultsQueueStatus();
      mPendingStatus = new SolmetorResultsQueueStatus();
    
    }
    #endregion
    
    #region Public Methods

    /// <summary>
    /// Returns the status summary. This method will return
    /// a copy of the internal status not a reference.
    /// </summary>
    /// <remarks>
    /// The caller should only retrieve short status when
    /// the sensor is streaming results. To begin streaming,
    /// you make SolmetorInSight.Online be true. When you are done
    /// retrieving information from the sensor, make SolmetorInSight.Online be false.
    /// If this short status data becomes stale, call
    /// <see cref="RequestShortStatus"></see>. For complete details of the sensor queue status,
    /// call <see cref="GetStatus"></see>..
    /// </remarks>
    /// <returns>A reference to a copy of the short status. This is not
    /// a copy of a reference.</returns>
    /// <see cref="RequestShortStatus"></see>
    public SolmetorResultsQueueShortStatus GetShortStatus()
    {
      lock (this)
      {
        return mStatus.GetShortStatus();
      }
    }

    /// <summary>
    /// Returns the current status. This method will return
    /// a copy of the internal status not a reference.
    /// </summary>
    /// <remarks>
    /// The caller should only retrieve short status when
    /// the sensor is streaming results. To begin streaming,
    /// you make SolmetorInSight.Online be true. When you are done
    /// retrieving information from the sensor, make SolmetorInSight.Online be false.
    /// If this data becomes stale, call <see cref="RequestStatus"></see>.
    /// </remarks>
    /// <returns>A reference to a copy of the status. This is not
    /// a copy of a reference.</returns>
    /// <see cref="RequestStatus"></see>
    public SolmetorResultsQueueStatus GetStatus()
    {
      lock (this)
      {
        var clone = new SolmetorResultsQueueStatus();
        clone.CopyFrom(mStatus);
        return clone;
      }
    }

    /// <summary>
    /// Sends the queue settings to InSight and optionally writes those settings into
    /// the flash for next power-up.
    /// </summary>
    /// <remarks>
    /// SolmetorInSight.Online must be false before caling this function.
    /// </remarks>
    /// <param name="settings">The settings to send to the sensor.</param>
    /// <param name="writeToProcSet">Whether the settings should be persisted to the spreadsheet or in other words -- recieved from the sensor on powerup.</param>
    public void SetSettings(SolmetorResultsQueueSettings settings, bool writeToProcSet)
    {
      mIsp.CheckConnected();
      mIsp.CheckBusy();

      if (mIsp.State != SolmetorInSightState.Offline)
      {
        throw new SolmetorNotOfflineException();
      }

      // The cached slot status is cleared before sending, because the queue size command clears
      // the queue on the sensor.
      lock (this)
      {
        mStatus.ClearAllSlotStatus();
      }


      try
      {
        if (mIsp.Settings.SupportsRQMessageType(RQMessageType.Setup))
        {
            Action<bool> sendSettings = (writeSettings) =>
                {
                    CreateHeader(RQMessageType.Setup, 0);
                    MsgWaiter msgWaiter;
                    lock (this) // touching writer
                    {
                        // Eight payload words follow; this count must match the number of Write
                        // calls after it.
                        mWriter.Write(8);
                        mWriter.Write(writeSettings ? 1 : 0);
                        mWriter.Write(settings.QueueSize);
                        mWriter.Write((int)settings.Mode);
                        mWriter.Write((int)settings.Type);
                        mWriter.Write(settings.ClearOnline ? 1 : 0);
                        mWriter.Write(settings.WatchCellValue);
                        mWriter.Write(settings.Condition);
                        mWriter.Write((int)settings.RejectAction);
                    }
                    Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Setup");

                    DumpCommandTrace();

                    msgWaiter = new MsgWaiter(mIsp, mWriter, RQMessageType.Setup);
                    // A missing reply is an error only if no message box was opened while waiting,
                    // and a nonzero response code always becomes a SolmetorNetworkException.
                    if (!msgWaiter.MsgReceived && !msgWaiter.MessageBoxOpened)
                    {
                        throw new SolmetorNetworkException(InSight.NoResponse);
                    }
                    if (msgWaiter.LastRQMessageResponse != 0)
                    {
                        throw new SolmetorNetworkException(GetResponseMessage(msgWaiter.LastRQMessageResponse));
                    }
                };

          // In separate mode the settings are first sent without being persisted, then the pass
          // and fail sizes are sent, and the sizes the client reports back are cached in the
          // status.
          if (mIsp.ResultsQueueInfo.Supported && settings.Mode == SolmetorResultsQueueMode.Separate)
          {
            // In order to allow the firmware to create two separate results queues,
            // we need to set the mode, then set the pass and fail sizes, then write
            // the settings to flash. If the recipe does not have results queue settings,
            // the settings that were copied will be created. After the flash write, the
            // firmware will restart and set the queue settings from the recipe.
            sendSettings(false);
            
            mIsp.SendSeparateResultsQueueSize(settings.PassQueueSize, settings.FailQueueSize);
            mStatus.Settings.PassQueueSize = mIsp.ResultsQueueInfo.PassSize;
            mStatus.Settings.FailQueueSize = mIsp.ResultsQueueInfo.FailSize;
          }

          // NOTE.  THE SINGLE QUEUE SIZE MUST BE SET LAST because this command clears the queue.

          sendSettings(writeToProcSet);
        }
      }
      catch (SolmetorException)
      {
        // SolmetorExceptions pass through unchanged, and every other exception is wrapped as a
        // SolmetorNetworkException.
        throw;
      }
      catch (System.Exception ex)
      {
        throw new SolmetorNetworkException(ex);
      }
    }

    /// <summary>
    /// Sets the <see cref="SolmetorResultsQueueSettings.RejectAction"/> for the queue to be passed to the
    /// <see cref="SolmetorImagePlaybackRejectedEventArgs.RejectAction"/>.
    /// </summary>
    /// <param name="action">The <see cref="SolmetorResultsQueueRejectAction"/> to set.</param>
    public void SetRejectAction(SolmetorResultsQueueRejectAction action)
    {
      SendResultsQueueCommand(RQMessageType.SetRejectAction, 0, (int)action);

      lock (this)
      {
        mStatus.Settings.RejectAction = action;
      }
    }

    /// <summary>
    /// Deletes all entries from the results queue.
    /// </summary>
    public void ClearQueue()
    {
      SendResultsQueueCommand(RQMessageType.DeleteAll, 0, 0);
    }

    /// <summary>
    /// Deletes a single result from the results queue, while leaving the other
    /// entries in place.
    /// </summary>
    /// <param name="index">The index into the results queue of the result you want to delete.</param>
    public void DeleteResult(int index)
    {
      int numUsedSlots;
      lock (this)
      {
        numUsedSlots = mStatus.NumUsedSlots;
      }
      // An index outside the used slots is ignored without any message or error.
      if (index >= 0 && index < numUsedSlots)
      {
        SendResultsQueueCommand(RQMessageType.DeleteSlot, index, index);
      }
    }

    #region Pause, Resume, Enable, Disable

    private void ClearSnapshot()
    {
      lock (this)
      {
        mQueueResults.Clear();
      }
    }

    /// <summary>
    /// This function suspends sending notification messages when the results
    /// queue data changes. By default, these messages are not suspended.
    /// </summary>
    public void PauseUpdates()
    {
      // An argument of -1 disables notifications and 0 resumes them; FreezeQueue uses the same
      // convention.
      SendResultsQueueCommand(RQMessageType.DisableIspMsg, 0, -1);
    }
      /// <summary>
      /// This function will resume sending notification messages when the results
      /// queue data changes.
      /// </summary>
      /// <seealso cref="PauseUpdates"></seealso>
      public void ResumeUpdates()
      {
          SendResultsQueueCommand(RQMessageType.DisableIspMsg, 0, 0);
      }

        /// <summary>
      /// This function suspends queuing results in the results queue. By default
      /// new results are added to the queue.
      /// </summary>
      public void PauseQueuing()
      {
          // When the queue is already frozen, nothing is sent. Resume is always sent.
          if (!mFrozen)
          {
              SendResultsQueueCommand(RQMessageType.FreezeQueue, 0, -1);
          }
      }
      /// <summary>
      /// This function will resume queuing results in the results queue.
      /// </summary>
      /// <seealso cref="PauseQueuing"></seealso>
      public void ResumeQueuing()
      {
          SendResultsQueueCommand(RQMessageType.FreezeQueue, 0, 0);
      }

    #endregion

    private void SendEvent(SolmetorResultsQueueEvent queueEvent)
    {
      SendResultsQueueCommand(RQMessageType.Event, 0, (int)queueEvent);
    }

    #region Request Data

    /// <summary>
    /// Requests a short status message from InSight and waits until it arrives.
    /// After this function returns successfully, the <see cref="GetShortStatus"/>
    /// call will return the newest data.
    /// </summary>
    /// <remarks>
    /// This function will not return until a new status message has been received.
    /// This could take substantial time if SolmetorInSight.Online is false or if results
    /// are streaming slowly.
    /// </remarks>
    public void RequestShortStatus()
    {
      lock (this)
      {
        mStatus.InvalidateStatus();
      }
      SendResultsQueueCommand(RQMessageType.ShortStatus, 0, 0);
    }

    /// <summary>
    /// Requests the desired complete status message from InSight and merges the new
    /// information into the current status cache.
    /// </summary>
    /// <remarks>
    /// This function can be used after each notification in <see cref="ResultsQueueChanged"/>
    /// to keep the status current.
    /// Unlike <see cref="RequestShortStatus"/>, this call does not wait for the
    /// results to arrive. The data will be sent on the next status message.
    /// </remarks>
    public void RequestStatus()
    {
      SendResultsQueueCommand(RQMessageType.SendStatus, 0, 0);
    }

    /// <summary>
    /// Tells InSight to send the first queue result as an event and waits until it arrives
    /// to return.
    /// </summary>
    /// <remarks>
    /// InSight will send a <see cref="SolmetorResultsQueueEventType.SlotRequestComplete"/>
    /// in the <see cref="ResultsQueueChanged"/> event when the results changes.
    /// Call <see cref="SlotResult"/> to see the results.
    /// SolmetorInSight.Online must be true and InSight must be actively producing results.
    /// </remarks>
    /// <see cref="SlotResult"></see>
    /// <seealso cref="DisposeSlotResult"/>
    public void RequestFirstSlot()
    {
      int count;
      lock (this)
      {
        count = mStatus.NumUsedSlots;
      }
      if (count > 0)
      {
        ClearSnapshot();
        // The snapshot is emptied first so that queued results gathered from slot 0 onward rebuild
        // QueueResults in order.
        mLastRequestedSlot = 0;
        SendSlotRequestCommand(0, false, false);
      }
    }

    /// <summary>
    /// Tells InSight to send the next queue result, as an event, after the last queue
    /// result requested. This function will wait until the slot is sent before returning.
    /// </summary>
    /// <remarks>
    /// InSight will send a <see cref="SolmetorResultsQueueEventType.SlotRequestComplete"/>
    /// in the <see cref="ResultsQueueChanged"/> event when the results changes.
    /// Call <see cref="SlotResult"/> to see the results.
    /// SolmetorInSight.Online must be true and InSight must be actively producing results.
    /// </remarks>
    /// <see cref="SlotResult"></see>
    /// <seealso cref="DisposeSlotResult"/>
    public void RequestNextSlot()
    {
      int count;
      lock (this)
      {
        count = mStatus.NumUsedSlots;
      }
      // The last-requested slot starts at -1, so nothing is sent until RequestFirstSlot has run,
      // and nothing is sent past the last used slot.
      if (mLastRequestedSlot >= 0 && mLastRequestedSlot + 1 < count)
      {
        mLastRequestedSlot++;
        SendSlotRequestCommand(mLastRequestedSlot, false, false);
      }
    }

    /// <summary>
    /// Sends the queue result for a known station. Wait until after a <paramref name="slotNum"/>
    /// is valid in the slot snapshot before requesting it.
    /// </summary>
    /// <remarks>
    /// Cells that store images do not send that image data to the PC. Use this function to extract
    /// image cells and other state information that is not present in the queue result set.
    /// InSight will send a <see cref="SolmetorResultsQueueEventType.SlotRequestComplete"/>
    /// in the <see cref="ResultsQueueChanged"/> event when the results changes.
    /// Call <see cref="SlotResult"/> to see the results.
    /// This function will not wait for the slot data to arrive.
    /// </remarks>
    /// <param name="slotNum"></param>
    /// <see cref="SlotResult"></see>
    /// <seealso cref="DisposeSlotResult"/>
    public void RequestSlot(int slotNum)
    {
      int count;
      lock (this)
      {
        count = mStatus.NumUsedSlots;
      }
      // Slot numbers outside the used slots are ignored, with no request sent.
      if (slotNum >= 0 && slotNum < count)
      {
        SendSlotRequestCommand(slotNum, true, true);
      }
    }

    /// <summary>
    /// Sends the queue result for a known station. Wait until after a <paramref name="slotNum"/>
    /// is valid in the slot snapshot before requesting it. This result will be sent in the 
    /// native resolution of the camera.
    /// </summary>
    /// <remarks>
    /// Cells that store images do not send that image data to the PC. Use this function to extract
    /// image cells and other state information that is not present in the queue result set.
    /// InSight will send a <see cref="SolmetorResultsQueueEventType.SlotRequestComplete"/>
    /// in the <see cref="ResultsQueueChanged"/> event when the results changes.
    /// Call <see cref="SlotResult"/> to see the results.
    /// This function will not wait for the slot data to arrive.
    /// </remarks>
    /// <param name="slotNum"></param>
    /// <see cref="SlotResult"></see>
    /// <seealso cref="DisposeSlotResult"/>
    public void RequestSlotUnscaled(int slotNum)
    {
      int count;
      lock (this)
      {
        count = mStatus.NumUsedSlots;
      }
      if (slotNum >= 0 && slotNum < count)
      {
        var scaleService = (ITelvarenImageConfigureService)mIsp.GetService(typeof(ITelvarenImageConfigureService));
        if (scaleService != null)
        {
                    // The scaled configuration is saved only the first time, so repeated unscaled
                    // requests do not overwrite it with the native one.
                    if (mLastScaledImageConfig.IsEmpty)
                    {
                        mLastScaledImageConfig = scaleService.ImageConfiguration;
                    }
          scaleService.ImageConfiguration = scaleService.NativeImageConfiguration;
        }
        SendSlotRequestCommand(slotNum, true, true);
      }
    }

    /// <summary>
    /// Sends the queue result for a known station. Wait until after a <paramref name="slotNum"/>
    /// is valid in the slot snapshot before requesting it. This result will be sent in the 
    /// desired resolution set with the <see cref="ITelvarenImageConfigureService"/> call.
    /// </summary>
    /// <remarks>
    /// Cells that store images do not send that image data to the PC. Use this function to extract
    /// image cells and other state information that is not present in the queue result set.
    /// InSight will send a <see cref="SolmetorResultsQueueEventType.SlotRequestComplete"/>
    /// in the <see cref="ResultsQueueChanged"/> event when the results changes.
    /// Call <see cref="SlotResult"/> to see the results.
    /// This function will not wait for the slot data to arrive.
    /// </remarks>
    /// <param name="slotNum"></param>
    /// <see cref="SlotResult"></see>
    /// <seealso cref="DisposeSlotResult"/>
    public void RequestSlotRescaled(int slotNum)
    {
      int count;
      lock (this)
      {
        count = mStatus.NumUsedSlots;
      }
      if (slotNum >= 0 && slotNum < count)
      {
        var scaleService = (ITelvarenImageConfigureService)mIsp.GetService(typeof(ITelvarenImageConfigureService));
        if (scaleService != null)
        {
                    if (!mLastScaledImageConfig.IsEmpty)
                    {
                        scaleService.ImageConfiguration = mLastScaledImageConfig;
                        // Emptying the saved size marks the configuration as restored, so the next
                        // unscaled request saves the current one again.
                        mLastScaledImageConfig.Size = TelvarenVector2.Empty;
                    }
        }
        SendSlotRequestCommand(slotNum, true, true);
      }
    }

    /// <summary>
    /// Retrieves a list images sent from InSight. If slots exist in the current results queue
    /// but no images are returned by GetThumbnailImages(), then images have not been received yet.
    /// </summary>
    /// <param name="startIndex">The index from which to start retrieving images.</param>
    /// <param name="maxImages">The maximum number of images to retrieve.</param>
    /// <param name="sheetIndex">The index to use when selecting which image sheet to retrieve.</param>
    /// <param name="desiredSize">This is a dummy parameter that is no longer used.</param>
    /// <returns>An array of images received from InSight, starting from startIndex, and with size maxImages.</returns>
    public SolmetorImage[] GetThumbnailImages(int startIndex, int maxImages, int sheetIndex, Size desiredSize)
    {
        if (!mIsp.Settings.SupportsRQMessageType(RQMessageType.SendThumb))
        {
            return null;
        }

        // Thumbnails are requested from the sensor only while the queue is frozen or the sensor is
        // not soft online; in any other state the cache is dropped and null is returned.
        if (mFrozen || !mIsp.SoftOnline )
        {
            // A cache holding fewer entries than requested is dropped and fetched again in full,
            // starting at index 0.
            if (_thumbnailImages != null && _thumbnailImages.Count < maxImages)
            {
                _thumbnailImages = null;
            }

            if (_thumbnailImages == null)
            {
              SendRequestThumbnailCommand(0, int.MaxValue);
            }
        }
        else
        {
            _thumbnailImages = null;
        }

        // A start index past the cached entries returns null. A start equal to the count returns
        // an empty array.
        List<List<SolmetorImage>> thumbnailImages = _thumbnailImages;
        if (thumbnailImages == null || thumbnailImages.Count - startIndex < 0)
        {
          return null;
        }

        maxImages = Math.Min(maxImages, thumbnailImages.Count - startIndex);
        var images = new List<SolmetorImage>(maxImages);
        
        // Entries that lack the requested sheet are skipped, so the result can be shorter than
        // maxImages.
        for (int i = 0; i < maxImages; i++)
        {
            List<SolmetorImage> thumbnails = thumbnailImages[startIndex + i];
            if (sheetIndex < thumbnails.Count)
            {
                images.Add(thumbnails[sheetIndex]);
            }
        }

        return images.ToArray();
    }

    internal void AddThumbnailImage(SolmetorImage image)
    {
        int imageId = image.Id;
        int sheetIndex = image.Location.Sheet.Index;

        if (_thumbnailImages == null)
        {
            _thumbnailImages = new List<List<SolmetorImage>>();
        }

        // The outer list is grown to the image id and the inner list to the sheet index, with null
        // placeholders for missing sheets. For example, id 2 on sheet 1 leaves entries 0 and 1
        // empty and sheet 0 of entry 2 null.
        while (_thumbnailImages.Count < imageId + 1)
        {
            _thumbnailImages.Add(new List<SolmetorImage>());
        }

        List<SolmetorImage> thumbnails = _thumbnailImages[imageId];
        while (thumbnails.Count < sheetIndex + 1)
        {
            thumbnails.Add(null);
        }

        thumbnails[sheetIndex] = image;
    }

    #endregion

    #endregion

    #region Private Methods

    private void RequestQueueSettings()
    {
      SendResultsQueueCommand(RQMessageType.SendStatus, 0, 0);
    }

    /// <summary>
    /// Fires the <see cref="ResultsQueueChanged"/> event with the provided arguments.
    /// </summary>
    /// <param name="args"></param>
    private void FireResultsQueueChanged(SolmetorResultsQueueChangedEventArgs args)
    {
      // A null check avoids raising the event when no handler is attached.
      if (ResultsQueueChanged != null)
      {
        ResultsQueueChanged(this, args);
      }
    }

    /// <summary>
    /// ISP Message delegate for watching for SolmetorIspClient.ResultsQueueStatusChanged points.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mIsp_IspMessage( object sender, IspMessageEventArgs e )
    {
      if ( e.Type == IspMsgType.ResultsQueue )
      {
        // Both IspMessage and ResultsQueueStatusChanged are routed here, and only ResultsQueue
        // messages, whose Data must be SolmetorResultsQueueChangedEventArgs, are forwarded.
        FireResultsQueueChanged( (SolmetorResultsQueueChangedEventArgs) e.Data );
      }
    }

    #endregion

    /// <summary>
    /// Writes out debug messages if the InSight response is not zero.
    /// </summary>
    /// <param name="resp">The InSight response code.</param>
    /// <param name="cmd">The command name for debuggin purposes.</param>
    private void CheckResponse( int resp, string cmd )
    {
      mLastRQMessageResponse = resp;
      string message = GetResponseMessage(resp);
      string traceResult = "P->G RQ Response-" + cmd + " Error #" + resp;
      if (resp == 0)
      {
        Trace.WriteLineIf(mSwitch.TraceInfo, traceResult);

      }
      else
      {
        Trace.WriteLineIf(mSwitch.TraceError, traceResult + " - " + message);
      }
    }

    private string GetResponseMessage(int resp)
    {
      // Only response code 12 has a specific message; every other code gets the generic
      // internal-error text with the code in it.
      switch (resp)
      {
        case 12: return InSight.RQMemoryAllocation;
        default: return string.Format(InSight.InternalSystemError, resp);
      }
    }

    private void UpdateSlotStatus(int numSlots, byte[] newSlotStatus, int[] newSlotId)
    {
      int indexChanged;
      SolmetorResultsQueueShortStatus shortStatus;
      lock (this)
      {
        indexChanged = mStatus.UpdateSlotStatus(numSlots, newSlotStatus, newSlotId);
        // The short status is taken inside the same lock as the update, so the event carries the
        // status that produced the change.
        shortStatus = GetShortStatus();
      }
      // An index of -1 means that no slot changed, and then no event is queued.
      if (indexChanged != -1)
      {
        var args = new SolmetorResultsQueueChangedEventArgs(
          SolmetorResultsQueueEventType.StatusChanged,
          indexChanged, shortStatus);
        mIsp.EventManager.ResultsQueueStatusChanged.AddEvent(
          new IspMessageEventArgs(IspMsgType.ResultsQueue, args));
      }
    }

    #region Results Processing

    internal void Initialize(IspWriter writer)
    {
      mWriter = writer;
      try
      {
        // The queue is marked available only when the sensor supports status requests. Any failure
        // while sending the initial requests leaves it unavailable instead of throwing.
        if (mIsp.Settings.SupportsRQMessageType(RQMessageType.SendStatus))
        {
          mIsAvailable = true;
          RequestQueueSettings();
          SendEvent( SolmetorResultsQueueEvent.OnlineCamera );
        }
        else
        {
          mIsAvailable = false;
        }
      }
      catch
      {
        mIsAvailable = false;
      }
    }

    internal SolmetorStatusLevel ComputeStatusLevel(SolmetorCellCollection cells)
    {
      return ComputeStatusLevel( mStatus.Settings, cells );
    }

    /// <summary>
    /// Computes the queue status from the watch cell using the settings in SolmetorResultsQueueSettings.
    /// </summary>
    /// <param name="settings"></param>
    /// <param name="cells"></param>
    /// <returns></returns>
    public static SolmetorStatusLevel ComputeStatusLevel( SolmetorResultsQueueSettings settings, SolmetorCellCollection cells )
    {
      if ( cells == null ) 
      {
        return SolmetorStatusLevel.None;
      }

      if (settings.Mode == SolmetorResultsQueueMode.Disabled)
      {
        return SolmetorStatusLevel.None;
      }

      // The checks run in a fixed order: no cells, disabled mode, missing cell, cell error, cell
      // A0, then the sign of the numeric value.
      SolmetorCell cell = cells[settings.WatchCell];
      if (cell == null)
      {
        // A watch cell that cannot be found counts as Fail.
        return SolmetorStatusLevel.Fail;   //can't determine status, return fail as default
      }
      if (cell.Error)
      {
        return settings.CellEqualsErr == SolmetorResultsQueueCondition.Fail ? SolmetorStatusLevel.Fail : SolmetorStatusLevel.Pass;
      }
      // A watch cell at row 0, column 0 always counts as Pass.
      if (cell.Location.Row == 0 && cell.Location.Column == 0)
      {  //special case 
        return SolmetorStatusLevel.Pass;  
      }

      float value;
      if (cell is SolmetorCellInt)
        value = ((SolmetorCellInt)cell).Value;
      else if (cell is SolmetorCellFloat)
        value = (float)((SolmetorCellFloat)cell).Value;
      else if (cell is SolmetorCellEditInt)
        value = ((SolmetorCellEditInt)cell).Value;
      else if (cell is SolmetorCellEditFloat)
        value = (float)((SolmetorCellEditFloat)cell).Value;
      else
        if (cell is SolmetorCellStatus)
          value = ((SolmetorCellStatus)cell).Value;
        else
          if (cell is SolmetorCellMultiStatus)
            value = ((SolmetorCellMultiStatus)cell).Value;
          else
            if (cell is SolmetorCellStatusLight)
              value = ((SolmetorCellStatusLight)cell).Value;
            else
              return SolmetorStatusLevel.Pass;  //if data is not a recognized type then don't move image, count as pass

      // The value is widened to float, so an integer of 0 takes the zero branch and any fraction
      // above 0 counts as positive.
      if (value == 0)
        return settings.CellEqualsZero == SolmetorResultsQueueCondition.Fail ? SolmetorStatusLevel.Fail : SolmetorStatusLevel.Pass;
      else if (value > 0)
        return settings.CellIsPositive == SolmetorResultsQueueCondition.Fail ? SolmetorStatusLevel.Fail : SolmetorStatusLevel.Pass;
      else
        return settings.CellIsNegative == SolmetorResultsQueueCondition.Fail ? SolmetorStatusLevel.Fail : SolmetorStatusLevel.Pass;

    }


    #endregion Private Methods

    /// <summary>
    /// Results are captured from the queue only while it is available and a MsgBegin has armed one
    /// of the capture flags.
    /// </summary>
    internal bool AwaitingQueuedResult { get { return mIsAvailable && (mCaptureQueuedResult || mCaptureSlotResult); } }

    internal bool NewPendingResult(SolmetorResultSet pendingResult)
    {
      if (mCaptureQueuedResult)
      {
        lock( this )  //touching mQueueResults
        {
          // The flag is cleared first so only the first result after a queued MsgBegin is
          // captured; later results return true from the final branch.
          mCaptureQueuedResult = false;
          if (mSwitch.TraceInfo)
          {
            // Results are expected to arrive in slot order starting at 0, so a slot number beyond
            // the snapshot count means an earlier queued result was skipped.
            if (mSlotNum > mQueueResults.Count)
            {
              Trace.WriteLine("*** WE MISSED A RESULT *** Expecting: " + mQueueResults.Count + " Received: " + mSlotNum);
            }  
            Trace.WriteLine("Captured Queued Result Slot:" + mSlotNum);
          }
          pendingResult.SetResultsFromQueue(true);
          mQueueResults.Add(pendingResult);
          mIsp.EventManager.IspMessage.AddEvent(
            new IspMessageEventArgs(IspMsgType.ResultsQueue,
              new SolmetorResultsQueueChangedEventArgs(SolmetorResultsQueueEventType.QueuedResultsChanged, mSlotNum, GetShortStatus())));
        }
        // Returning false tells the caller that the result was taken by the queue. True means that
        // neither capture flag was set and the result is an ordinary live result.
        return false;
      }
      else if (mCaptureSlotResult)
      {
        int slotNum;
        SolmetorResultsQueueShortStatus shortStatus;
        lock( this )  //touching mSlotResult
        {
          if (mSwitch.TraceInfo)
          {
            Trace.WriteLine("Captured Slot Result Slot:" + mSlotNum);
          }
          mCaptureSlotResult = false;
          // Setting a new slot result replaces the previous one held by the handle, so each
          // SlotRequestComplete leaves only the latest requested slot.
          mSlotResult.Set(pendingResult);
          pendingResult.SetResultsFromQueue(true);
          slotNum = mSlotNum;
          shortStatus = GetShortStatus();
        }
        mIsp.EventManager.IspMessage.AddEvent(
          new IspMessageEventArgs(IspMsgType.ResultsQueue,
            new SolmetorResultsQueueChangedEventArgs(SolmetorResultsQueueEventType.SlotRequestComplete, slotNum, shortStatus)));
        mIsp.AddResultsChangedEvent();
        return false;
      }

      return true;
    }

    internal void HandleResultsQueueData(IspReader reader)
    {
      int size = reader.ReadInt16();
      RQMessageType messageType = (RQMessageType)reader.ReadInt32();
      int seqNum = reader.ReadInt32();
      // null field.
      int date = reader.ReadInt32();
      int time = reader.ReadInt32();

      // Message types between Invalid and SendStatusResp, and those above ShortStatusResp, are
      // ignored before any payload is read, and mLastRQMessageType is not updated for them.
      if ((int)messageType > (int)RQMessageType.Invalid && (int)messageType < (int)RQMessageType.SendStatusResp)
      {
        return;
      }
      if ((int)messageType > (int)RQMessageType.ShortStatusResp)
      {
        return;  // ignore messages not intended for host-level interface
      }

      // The response is reset for every accepted message; CheckResponse sets it again only for the
      // acknowledgement types that carry a response word.
      mLastRQMessageResponse = 0;

      int numSlots = 0;
      int response = -1;
      int ticks = 0;
      switch (messageType)
      {
        case RQMessageType.Setup:
          response = reader.ReadInt32();
          CheckResponse(response, "Setup");
          break;
        case RQMessageType.Event:
          response = reader.ReadInt32();
          CheckResponse(response, "Event");

          mIsp.EventManager.IspMessage.AddEvent(
            new IspMessageEventArgs(IspMsgType.ResultsQueue,
              new SolmetorResultsQueueChangedEventArgs(SolmetorResultsQueueEventType.SettingsChanged, SlotNum, GetShortStatus())));
          break;
        case RQMessageType.WatchCell:
          response = reader.ReadInt32();
          CheckResponse(response, "Watch Cell");
          break;
        case RQMessageType.SendSlot:
          response = reader.ReadInt32();
          CheckResponse(response, "Send Slot " + seqNum);
          if (response != 0)
          {
            mIsp.EventManager.IspMessage.AddEvent(
              new IspMessageEventArgs(IspMsgType.ResultsQueue,
                new SolmetorResultsQueueChangedEventArgs(
                  SolmetorResultsQueueEventType.SlotRequestFailed, seqNum, GetShortStatus())));
          }
          break;
        case RQMessageType.DeleteSlot:
          response = reader.ReadInt32();
          CheckResponse(response, "Delete Slot " + seqNum);
          if (response == 0)
          {
            lock (this)
            {
              if (seqNum < mQueueResults.Count)
              {
                mQueueResults.RemoveAt(seqNum);
              }

              // RemoveStatusAt runs whether or not the result snapshot held that index, so the
              // slot status and the used-slot count still shrink after a delete even when the
              // snapshot was never filled.
              mStatus.RemoveStatusAt(seqNum);
              mStatus.NumUsedSlots = mStatus.NumUsedSlots - 1;
            }
            mIsp.EventManager.IspMessage.AddEvent(
              new IspMessageEventArgs(IspMsgType.ResultsQueue,
                new SolmetorResultsQueueChangedEventArgs(
                  SolmetorResultsQueueEventType.DeleteResultComplete, seqNum, GetShortStatus())));
          }
          break;
        case RQMessageType.DeleteAll:
          response = reader.ReadInt32();
          CheckResponse(response, "Delete All");
          if (response == 0)
          {
            lock (this)
            {
              ClearSnapshot();
              mStatus.NumUsedSlots = 0;
            }
            mIsp.EventManager.IspMessage.AddEvent(
              new IspMessageEventArgs(IspMsgType.ResultsQueue,
                new SolmetorResultsQueueChangedEventArgs(
                  SolmetorResultsQueueEventType.ClearQueueComplete, seqNum, GetShortStatus())));
          }
          break;
        case RQMessageType.SendStatus:
          response = reader.ReadInt32();
          CheckResponse(response, "Send Status");
          break;
        case RQMessageType.SendThumb:
          response = reader.ReadInt32();
          CheckResponse(response, "Send Thumbnail " + seqNum);
          break;
        case RQMessageType.StatusThumb:
          response = reader.ReadInt32();
          CheckResponse(response, "Send Status Thumbnails");
          break;
        case RQMessageType.DisableIspMsg:
          response = reader.ReadInt32();
          CheckResponse(response, "Disable/Resume ISP Messages");

          Trace.WriteLineIf(mSwitch.TraceInfo, "AckMessagesDisabled");
          break;
        case RQMessageType.FreezeQueue:
          response = reader.ReadInt32();
          CheckResponse(response, "Freeze/Resume Queuing");

          Trace.WriteLineIf(mSwitch.TraceInfo, "AckQueueFrozen");
          break;
        case RQMessageType.MsgBegin:
          ticks = reader.ReadInt32();
          // The slot number from MsgBegin is the one reported with the next queued or slot-result
          // event.
          SlotNum = reader.ReadInt32();
          //Both mCaptureSlotResult and mCaptureQueuedResult being true 
          //simultaneously, causes the results of the last slot request to be overwritten
          //by the results of a queue request if there are new results in the queue.
          mCaptureSlotResult = false;
          mCaptureQueuedResult = false;

          // A set RequestSlotFlag bit in the echoed sequence number marks a reply to RequestSlot,
          // RequestSlotUnscaled or RequestSlotRescaled; any other MsgBegin is treated as the next
          // queued result.
          if ((seqNum & RequestSlotFlag) != 0)
          {
            mCaptureSlotResult = true;
            Trace.WriteLineIf(mSwitch.TraceInfo, "P->G RQ-MsgBegin: SlotResult");
          }
          else
          {
            mCaptureQueuedResult = true;
            Trace.WriteLineIf(mSwitch.TraceInfo, "P->G RQ-MsgBegin: QueuedResult");
          }

          if (mSwitch.TraceInfo)
          {
            Trace.WriteLine("System Ticks: " + ticks.ToString());
            Trace.WriteLine("Slot ID: " + SlotNum.ToString());
          }

          // Result elements are cleared here so the cells parsed after this MsgBegin belong only
          // to this slot's result.
          mIsp.ClearResultElements();
          break;
        case RQMessageType.MsgEnd:
          Trace.WriteLineIf(mSwitch.TraceInfo, "P->G RQ-MsgEnd: ");

          // this object parsed all the results sent with this key message
          break;
        case RQMessageType.ShortStatusResp:
          int ct = reader.ReadInt32();
          int bitmask = reader.ReadInt32();
          // Any nonzero bitmask counts as frozen. Once the queue is live again the cached
          // thumbnails are dropped, because they may no longer match the slots.
          mFrozen = bitmask == 0 ? false : true;
          if (!mFrozen)
          {
            _thumbnailImages = null;
          }
          reader.ReadInt32();       // approx bytes available in spreadsheet data
          reader.ReadInt32();   // total approx time in seconds of results sent
          reader.ReadInt32();   // approx bytes available for new spreadsheet data
          reader.ReadInt32();
          numSlots = reader.ReadInt32();

          if (mSwitch.TraceInfo)
          {
            Trace.WriteLine("P->G RQ-ShortStatus: ");
            Trace.WriteLine("Number of slots: " + numSlots.ToString());
          }

          int[] slotIds;
          // A slot count outside 0..MaxQueueSize is skipped without reading the slot data, and the
          // slot status is left unchanged.
          if (numSlots >= 0 && numSlots <= MaxQueueSize)
          {
            slotIds = new int[numSlots];
            byte[] slotStatus;

            // WARNING:  numslots is not always a mult of four!
            if ((numSlots % 4) == 0)
            {
              slotStatus = reader.ReadBytes(numSlots);
            }
            else
            {
              slotStatus = reader.ReadBytes(numSlots + (4 - (numSlots % 4)));
            }

            for (int i = 0; i < numSlots; i++)
            {
              slotIds[i] = reader.ReadUInt16();
            }


            if (mSwitch.TraceInfo)
            {
              for (int i = 0; i < numSlots; i++)
              {
                Trace.WriteLine("Slot " + i + " :" + slotStatus[i] + " - " + slotIds[i]);
                Trace.WriteLineIf(slotIds[i] > 0 && slotStatus[i] == 0, "ERROR: SlotId > 0 and SlotStatus = 0 @ ShortStatusResp");
              }
            }

            UpdateSlotStatus(numSlots, slotStatus, slotIds);
          }
          break;
        case RQMessageType.SendStatusResp:
          Trace.WriteLineIf(mSwitch.TraceInfo, "Received SendStatusResp");
          ticks = reader.ReadInt32();
          mPendingStatus.Event = (SolmetorResultsQueueEvent)reader.ReadInt32();
          mPendingStatus.Settings.WatchCellValue = reader.ReadInt32();
          mPendingStatus.TotalResults = reader.ReadInt32();
          int clearOnlineWord = reader.ReadInt32();
          mPendingStatus.Settings.ClearOnline = (clearOnlineWord != 0 ? true : false);
          mPendingStatus.AllocatedMemory = reader.ReadInt32();
          mPendingStatus.AvailMemory = reader.ReadInt32();
          mPendingStatus.Settings.Mode = (SolmetorResultsQueueMode)reader.ReadInt32();
          mPendingStatus.Settings.Type = (SolmetorResultsQueueType)reader.ReadInt32();
          mPendingStatus.Settings.Condition = reader.ReadInt32();
          reader.ReadInt32(); //burn the value that InSight might be sending for ConditionStr
          mPendingStatus.Settings.RejectAction = (SolmetorResultsQueueRejectAction)reader.ReadInt32();
          reader.ReadInt32();   // approx available bytes in spreadsheet data
          reader.ReadInt32();   // total time approx of results sent in seconds
          reader.ReadInt32();   // approx available bytes for new spreadsheet
          int queueSize = reader.ReadInt32();
          mPendingStatus.Settings.SetQueueSize(queueSize);
          int usedSlots = reader.ReadInt32();
          // An out-of-range used-slot count stops processing before the per-slot records are read,
          // so mStatus is not overwritten and no SettingsChanged event is queued for this message.
          if (usedSlots < 0 || usedSlots > MaxQueueSize)
          {
            Trace.WriteLineIf(mSwitch.TraceError, "P->G RQ-SendStatusResp: invalid number of used slots " + usedSlots);
            break;
          }
          mPendingStatus.NumUsedSlots = usedSlots;

          if (mSwitch.TraceInfo)
          {
            Trace.WriteLine("P->G RQ-SendStatusResp: ");
            Trace.WriteLine("System Ticks: " + ticks.ToString());
            Trace.WriteLine("Event: " + mPendingStatus.Event.ToString());
            Trace.WriteLine("WatchCell: " + mPendingStatus.Settings.WatchCellValue.ToString("X"));
            Trace.WriteLine("TotalResults: " + mPendingStatus.TotalResults.ToString());
            Trace.WriteLine("ClearOnline: " + mPendingStatus.Settings.ClearOnline.ToString());
            Trace.WriteLine("AllocatedMemory: " + mPendingStatus.AllocatedMemory.ToString());
            Trace.WriteLine("AvailMemory: " + mPendingStatus.AvailMemory.ToString());
            Trace.WriteLine("Mode: " + mPendingStatus.Settings.Mode.ToString());
            Trace.WriteLine("Type: " + mPendingStatus.Settings.Type.ToString());
            Trace.WriteLine("Condition: " + mPendingStatus.Settings.Condition.ToString());
            Trace.WriteLine("QueueSize: " + mPendingStatus.Settings.QueueSize.ToString());
            Trace.WriteLine("NumUsedSlots: " + mPendingStatus.NumUsedSlots.ToString());
            Trace.WriteLine("RejectAction: " + mPendingStatus.Settings.RejectAction.ToString());
          }

          var stati = new byte[mPendingStatus.NumUsedSlots];
          slotIds = new int[mPendingStatus.NumUsedSlots];
          // Each per-slot record is read in full even though only the status byte and the 16-bit
          // slot id are kept, so the reader stays aligned with the next record.
          for (int i = 0; i < mPendingStatus.NumUsedSlots; i++)
          {
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            stati[i] = reader.ReadByte();
            reader.ReadByte();
            slotIds[i] = (int)reader.ReadUInt16();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            if (mSwitch.TraceInfo)
            {
              Trace.WriteLine("Slot " + i + " :" + stati[i] + " - " + slotIds[i]);
            }
          }
          lock (this)
          {
            if (mIsp.ResultsQueueInfo.Supported)
            {
              mPendingStatus.Settings.PassQueueSize = mIsp.ResultsQueueInfo.PassSize;
              mPendingStatus.Settings.FailQueueSize = mIsp.ResultsQueueInfo.FailSize;
            }
            // The pending status is filled outside the lock and then copied into mStatus under it,
            // so readers of GetStatus and GetShortStatus never see a partly parsed status.
            mStatus.CopyFrom(mPendingStatus);
            numSlots = mPendingStatus.NumUsedSlots;
          }
          UpdateSlotStatus(numSlots, stati, slotIds);
          mIsp.EventManager.IspMessage.AddEvent(
            new IspMessageEventArgs(IspMsgType.ResultsQueue,
              new SolmetorResultsQueueChangedEventArgs(SolmetorResultsQueueEventType.SettingsChanged, seqNum, GetShortStatus())));
          break;
        case RQMessageType.SendThumbResp:
          ticks = reader.ReadInt32();
          SlotNum = reader.ReadInt32();

          if (mSwitch.TraceInfo)
          {
            Trace.WriteLine("P->G RQ-SendThumbResp");
            Trace.WriteLine("System Ticks: " + ticks.ToString());
            Trace.WriteLine("Slot ID: " + SlotNum.ToString("x"));
          }
          break;
        case RQMessageType.StatusThumbResp:
          Trace.WriteLineIf(mSwitch.TraceInfo, "P->G RQ-StatusThumbResp");
          break;
        case RQMessageType.LastGP:
          Trace.WriteLineIf(mSwitch.TraceInfo, "P->G RQ-LastGP??? ");
          break;
        case RQMessageType.LastPG:
          Trace.WriteLineIf(mSwitch.TraceInfo, "P->G RQ-LastPG??? ");
          break;

        // unsupported commands.
        case RQMessageType.AppendData:
        case RQMessageType.SetupOpt:
        case RQMessageType.Destroy:
        case RQMessageType.SetupProcSet:
        case RQMessageType.ShortStatus:
        case RQMessageType.SetRejectAction:
        case RQMessageType.NewItem:
          break;
        default:
          break;
      }

      mLastRQMessageType = messageType;

      if (mSwitch.TraceInfo)
      {
        Trace.WriteLine("mLastRQMessageType = " + messageType.ToString());
      }
    }

    internal RQMessageType LastRQMessageType
    {
      get
      {
        return mLastRQMessageType;
      }
    }

    internal int LastRQMessageResponse
    {
      get
      {
        return mLastRQMessageResponse;
      }
    }

    internal void SendResultsQueueCommand(
      RQMessageType command, int seqNum, int argument)
    {
      mIsp.CheckConnected();
      mIsp.CheckBusy();

      // Setup and SendSlot have payloads and waiters of their own in SetSettings and
      // SendSlotRequestCommand; here they return without sending anything.
      if (command == RQMessageType.Setup)
      {
        //handled in SolmetorRrsultsQueue.SetSettings()
        return;
      }
      if (command == RQMessageType.SendSlot)
      {
        //handled in either RequestFirstSlot, RequestNextSlot, or RequestSlot
        return;
      }

      try
      {
        // A command that the connected sensor does not support is silently ignored rather than
        // raising an error.
        if (mIsp.Settings.SupportsRQMessageType(command))
        {
          if ((int)command > (int)RQMessageType.Invalid && (int)command < (int)RQMessageType.SendStatusResp)
          {
            return;
          }
          if ((int)command > (int)RQMessageType.ShortStatusResp)
          {
            return;  // ignore messages not intended for host-level interface
          }

          CreateHeader(command, seqNum);
          RQMessageType msgReceived = command;
          switch (command)
          {
            case RQMessageType.Event:
              mWriter.Write(1);
              mWriter.Write(argument);
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Set Event: " + argument.ToString());
              break;
            case RQMessageType.AppendData:
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-AppendData ???");
              break;
            case RQMessageType.DeleteSlot:
              mWriter.Write(1);
              mWriter.Write(argument);
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Delete Slot: " + argument.ToString());
              break;
            case RQMessageType.DeleteAll:
              mWriter.Write(0);
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Delete All");
              break;
            case RQMessageType.WatchCell:
              mWriter.Write(1);
              mWriter.Write(argument);
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Set Watch Cell: " + argument.ToString("x"));
              break;
            case RQMessageType.SendStatus:
              mWriter.Write(0);
              msgReceived = RQMessageType.SendStatusResp;
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Get Status");
              break;
            case RQMessageType.SendThumb:
              msgReceived = RQMessageType.SendThumbResp;
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-SendThumb");
              break;
            case RQMessageType.StatusThumb:
              msgReceived = RQMessageType.StatusThumbResp;
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-StatusThumb");
              break;
            case RQMessageType.ShortStatus:
              mWriter.Write(0);
              msgReceived = RQMessageType.ShortStatusResp;
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Get ShortStatus");
              break;
            case RQMessageType.SetRejectAction:
              mWriter.Write(1);
              mWriter.Write(argument);
              Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Get SetRejectAction");
              break;
            case RQMessageType.DisableIspMsg:
              mWriter.Write(1);
              mWriter.Write(argument);
              if (argument == 0)
              {
                Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-ResumeIspMsg");
              }
              else
              {
                Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-DisableIspMsg");
              }
              break;
            case RQMessageType.FreezeQueue:

              mWriter.Write(1);
              mWriter.Write(argument);
              if (argument == 0)
              {
                Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-ResumeQueuing");
              }
              else
              {
                Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-FreezeQueuing");
              }


              break;
            // Types with no payload case, including AppendData, which writes nothing, fall through
            // here only if unlisted; unlisted types return after the header is composed but before
            // any wait.
            default:
              return;
          }
          DumpCommandTrace();

          // The waiter waits for the reply type the command expects; SendStatus, SendThumb,
          // StatusThumb and ShortStatus each wait for their matching Resp type instead of the
          // command itself.
          MsgWaiter waiter = new MsgWaiter(mIsp, mWriter, msgReceived);
          // A missing reply is an error only if no message box was opened while waiting, and a
          // nonzero response code always becomes a SolmetorNetworkException.
          if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
          {
            throw new SolmetorNetworkException(InSight.NoResponse);
          }
          if (waiter.LastRQMessageResponse != 0)
          {
            throw new SolmetorNetworkException(command + " Error: " + GetResponseMessage(waiter.LastRQMessageResponse));
          }
        }
      }
      catch (SolmetorException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        throw new SolmetorNetworkException(ex);
      }
    }

    internal void SendSlotRequestCommand(int slotNum, bool useRequestSlotFlag, bool wait)
    {
      mIsp.CheckConnected();
      mIsp.CheckBusy();

      try
      {
        if (mIsp.Settings.SupportsRQMessageType(RQMessageType.SendSlot))
        {
          CreateHeader(RQMessageType.SendSlot, (slotNum | (useRequestSlotFlag ? RequestSlotFlag : 0)));
          // The sequence field carries the slot number with RequestSlotFlag OR-ed in for direct
          // slot requests; the MsgBegin handler tests that bit to decide whether the following
          // result goes to SlotResult or to QueueResults. For example, slot 3 with the flag is
          // sent as 0x00010003, without it as 3.
          mWriter.Write(1);
          mWriter.Write(slotNum);

          Trace.WriteLineIf(mSwitch.TraceInfo, "G->P RQ-Request Slot: " + slotNum.ToString());

          DumpCommandTrace();

          // With wait false the buffer is sent without waiting, so a failed slot request shows up
          // later only as a SlotRequestFailed event.
          if (wait)
          {
            var waiter = new MsgWaiter(mIsp, mWriter, RQMessageType.SendSlot);
            if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
            {
              throw new SolmetorNetworkException(InSight.NoResponse);
            }
            if (waiter.LastRQMessageResponse != 0)
            {
              throw new SolmetorNetworkException(
                "RQ-Request Slot Error: " + 
                GetResponseMessage(waiter.LastRQMessageResponse));
            }
          }
          else
          {
            mIsp.SendBuffer(mWriter);
          }
        }
      }
      catch (SolmetorException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        throw new SolmetorNetworkException(ex);
      }

    }

    internal void SendRequestThumbnailCommand(int startIndex, int maxImages)
    {
      mIsp.CheckConnected();
      mIsp.CheckBusy();

      // Nothing is sent when the start index is at or past the used-slot count, so an empty queue
      // yields no thumbnail request.
      if (mStatus.GetShortStatus().NumUsedSlots <= startIndex)
      {
        return;
      }

      try
      {
        if (mIsp.Settings.SupportsRQMessageType(RQMessageType.SendThumb))
        {
          bool multiSheetSupported = mIsp.Settings.MultiSheetSupported;
          CreateHeader(RQMessageType.SendThumb, 0);
          // The first word is the count of range words that follow: two for the slot range, or
          // four when the sheet range is sent as well.
          mWriter.Write(multiSheetSupported ? 4 : 2);
          mWriter.Write(startIndex);
          // The end index is start plus count, so the int.MaxValue count passed by
          // GetThumbnailImages overflows to a negative value when the start index is above 0; with
          // the start of 0 used there it stays int.MaxValue.
          mWriter.Write(startIndex + maxImages);

          if (multiSheetSupported)
          {
            mWriter.Write(0); // sheet index min
            mWriter.Write(63); // sheet index max
          }

          Trace.WriteLineIf(mSwitch.TraceInfo, "G->P SendThumb: " + maxImages);

          var waiter = new MsgWaiter(mIsp, mWriter, RQMessageType.SendThumb);
          if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
          {
            throw new SolmetorNetworkException(InSight.NoResponse);
          }
          if (waiter.LastRQMessageResponse != 0)
          {
            throw new SolmetorNetworkException(
              "RQ-Request Slot Error: " +
              GetResponseMessage(waiter.LastRQMessageResponse));
          }
        }
      }
      catch (SolmetorException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        throw new SolmetorNetworkException(ex);
      }
    }


    private void CreateHeader(RQMessageType command, int seqNum)
    {
      // Every results-queue command starts with the same header: the command type, the sequence
      // number and two zero words, which match the fields read at the top of
      // HandleResultsQueueData.
      mWriter.Compose(IspMsgType.ResultsQueue, 0, 1024);
      mWriter.Write((int)command);
      mWriter.Write(seqNum);
      mWriter.Write(0);
      mWriter.Write(0);
    }

    private void DumpCommandTrace()
    {
      if (mSwitch.TraceInfo)
      {
        var trace = new System.Text.StringBuilder();
        int length = (int)mWriter.BaseStream.Length;
        // GetBuffer returns the whole backing array, so only the first Length bytes are dumped;
        // the cast assumes the writer is backed by a MemoryStream.
        byte[] buffer = ((System.IO.MemoryStream)mWriter.BaseStream).GetBuffer();

        for (int i = 0; i < length; i++)
        {
          trace.Append(i + ": " + Convert.ToString(buffer[i]) + "\n");
          if ((i + 1) % 4 == 0)
          {
            trace.Append("\n");
          }
        }

        Trace.WriteLine(trace.ToString());
      }
    }
  }
}
