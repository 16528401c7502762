#region Using directives

using System;
using System.Collections;
using System.Diagnostics;
using System.Text;

using Cognex.InSight.Sensor;
using Cognex.InSight.Materials;
using System.IO;
using Cognex.InSight.Internal.Resources;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.InSight.Cell;
using Cognex.InSight.Locator;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Services;
using System.Collections.Generic;
using System.ComponentModel;

#endregion Using directives
namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Provides access to the ResultsQueue class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class SolmetorResultsQueue : MarshalByRefObject, ISolmetorResultsQueue
    {
        #region Fields

        internal const int MaxQueueSize = 20;
        internal const int InvalidSlotId = 0;
        private const int RequestSlotFlag = 0x10000;

        private int mSlotNum = -1;

        [NonSerialized]
        private readonly SolmetorIspClient mIsp;
        private IspWriter mWriter;

        private readonly ArrayList mQueueResults = new ArrayList();
        private bool mFrozen;

        private int mLastRequestedSlot = -1;

        private bool mEnableQueuing = true;
        private bool mEnableMessages = true;

        private bool mCaptureQueuedResult;
        private bool mCaptureSlotResult;

        private bool mIsAvailable;

        private static readonly TraceSwitch mSwitch = new TraceSwitch("ISProtocol", "Trace Level");

        private ArrayList _thumbnailImages = null;

        private RQMessageType mLastRQMessageType = RQMessageType.Empty;

        private readonly SolmetorResultsQueueStatus mStatus;
        private readonly SolmetorResultsQueueStatus mPendingStatus;
        private TelvarenReferenceHandle<SolmetorResultSet> mSlotResult;

        private TelvarenImageConfiguration mLastScaledImageConfig;

        private int mLastRQMessageResponse;

        #endregion Fields

        #region Events

        /// <summary>
        ///     Raised whenever an event occurs that impacts the results queue.
        ///     This includes adding a result, deleting a result, hitting an enabled threshold condition
        ///     Or dropping a result because it did not meet the enabled queuing condition.
        /// </summary>
        public event ResultsQueueChangedEventHandler ResultsQueueChanged;

        #endregion Events

        #region Properties

        /// <summary>Gets or sets the slot index of the last received results queue result.</summary>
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
        /// Indicates whether the current host station has a version of the In-Sight embedded software
        /// that supports the Results Queue.
        /// </summary>
        /// <value>
        /// true if the Results Queue is supported by this In-Sight; otherwise false.
        /// </value>
        public bool IsAvailable
        {
            get { return this.mIsAvailable; }
        }

        /// <summary>
        /// Enables or disables queuing of new results.
        /// </summary>
        public bool EnableQueuing
        {
            get { return this.mEnableQueuing; }
            set
            {
                // Setting the same value sends nothing. The field is changed before the command is
                // sent, so if sending throws, the field and the sensor disagree.
                if (value == this.mEnableQueuing)
                {
                    return;
                }
                this.mEnableQueuing = value;
                if (this.mEnableQueuing)
                {
                    this.ResumeQueuing();
                }
                else
                {
                    this.PauseQueuing();
                }
            }
        }

        /// <summary>
        /// Enable or disable the "ResultsQueueChanged" event from being generated.
        /// </summary>
        public bool EnableMessages
        {
            get { return this.mEnableMessages; }
            set
            {
                if (value == this.mEnableMessages)
                {
                    return;
                }
                this.mEnableMessages = value;
                if (this.mEnableMessages)
                {
                    this.ResumeUpdates();
                }
                else
                {
                    this.PauseUpdates();
                }
            }
        }

        /// <summary>
        /// Get the queued results that have entered. This is where the snapshot results are stored.
        /// </summary>
        public ArrayList QueueResults
        {
            get
            {
                lock (this)
                {
                    // The lock only guards fetching the reference. The list is handed out live,
                    // and the receive path changes it.
                    return this.mQueueResults;
                }
            }
        }

        /// <summary>
        /// Gets the result(s) that was requested from the queue snapshot.
        /// </summary>
        public SolmetorResultSet SlotResult
        {
            get
            {
                lock (this)
                {
                    // This returns whatever the last slot request stored, or null after
                    // DisposeSlotResult.
                    return this.mSlotResult.Get();
                }
            }
        }

        /// <summary>
        /// WatchCellLocation.
        /// </summary>
        /// <value>Cell location of specified settings.</value>
        public SolmetorCellLocation WatchCellLocation
        {
            get
            {
                return this.mStatus.Settings.WatchCellLocation;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>Releases resources associated with the SlotResult and forces it to be loaded again.</summary>
        /// <remarks>
        /// Releases resources associated with the SlotResult and forces it to be loaded again
        /// the next time the SlotResult property is accessed.
        /// </remarks>
        public void DisposeSlotResult()
        {
            this.mSlotResult.Set(null);
        }

        internal SolmetorResultsQueue(SolmetorIspClient isp) : this()
        {
            this.mIsp = isp;
            // Both notification paths go to one handler, which forwards only ResultsQueue
            // messages.
            this.mIsp.IspMessage += new IspMessageEventHandler(mIsp_IspMessage);
            this.mIsp.ResultsQueueStatusChanged += new IspMessageEventHandler(mIsp_IspMessage);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorResultsQueue()
        {
            this.mStatus = new SolmetorResultsQueueStatus();
            this.mPendingStatus = new SolmetorResultsQueueStatus();
        }

        /// <summary>
        /// Gets shortened information about the In-Sight results queue
        /// </summary>
        public SolmetorResultsQueueShortStatus GetShortStatus()
        {
            lock (this)
            {
                return this.mStatus.GetShortStatus();
            }
        }

        /// <summary>
        /// Gets information about the In-Sight results queue.
        /// </summary>
        /// <returns>In-Sight results queue status</returns>
        public SolmetorResultsQueueStatus GetStatus()
        {
            lock (this)
            {
                // This returns a copy, so callers cannot change the internal status.
                SolmetorResultsQueueStatus status = new SolmetorResultsQueueStatus();
                status.CopyFrom(this.mStatus);
                return status;
            }
        }

        /// <summary>
        /// Establishes settings for the Results Queue. These settings include the size of the queue (max 20),
        /// whether or not the queue should be cleared when the camera goes online and whether the queue should also
        /// restore the corresponding Procedures if the contents of the Camera changes.
        /// If RestoreProcSet is set to true then the results queue will be able to switch procedures to restore data.
        /// If ClearOnOnline is set to true then the results queue will be cleared when In-Sight goes online.
        /// If the queue fills up the oldest result is deleted to accomodate the newest.
        /// </summary>
        /// <exception cref="SolmetorNetworkException">Occurs when an error response is received</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        /// <exception cref="SolmetorNotOfflineException">Occurs when settings are not being set while offline.</exception>
        ///<param name="settings">results queue settings</param>
        ///<param name="writeToProcSet">If true, restore corresponding procedure(s).</param>
        ///<seealso cref="T:Cognex.InSight.SolmetorResultsQueueSettings" />
        /// <overloads>
        /// Establishes settings for the ResultsQueue.
        /// </overloads>
        public void SetSettings(SolmetorResultsQueueSettings settings, bool writeToProcSet)
        {
            this.mIsp.CheckConnected();
            this.mIsp.CheckBusy();

            if (this.mIsp.State != SolmetorInSightState.Offline)
            {
                throw new SolmetorNotOfflineException();
            }

            //Clear the slot status since this activates the queue

            lock (this)
            {
                this.mStatus.ClearAllSlotStatus();
            }

            try
            {
                // On sensors older than 3.40, this returns without sending anything.
                if (this.mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 0, 0)) >= 0)
                {
                    this.CreateHeader(RQMessageType.Setup, 0);
                    lock (this)
                    {
                        // The parameter count of 8 must match the eight values written below, in
                        // this exact order.
                        this.mWriter.Write(8);
                        this.mWriter.Write(writeToProcSet ? 1 : 0);
                        this.mWriter.Write(settings.QueueSize);
                        this.mWriter.Write((int)settings.Mode);
                        this.mWriter.Write((int)settings.Type);
                        this.mWriter.Write(settings.ClearOnline ? 1 : 0);
                        this.mWriter.Write(settings.WatchCellValue);
                        this.mWriter.Write(settings.Condition);
                        this.mWriter.Write((int)settings.RejectAction);
                    }
                    this.DumpCommandTrace();
                    MsgWaiter waiter = new MsgWaiter(this.mIsp, this.mWriter, RQMessageType.Setup);
                    if ((false == waiter.MsgReceived) && (false == waiter.MessageBoxOpened))
                    {
                        throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                    if (waiter.LastRQMessageResponse != 0)
                    {
                        throw new SolmetorNetworkException(this.GetResponseMessage(waiter.LastRQMessageResponse));
                    }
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

        /// <summary>Sets the ResultsQueue's RejectAction settings.</summary>
        /// <exception cref="SolmetorNetworkException">Occurs when an error response is received</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        /// <param name="action">The action RQ2 takes when a result is rejected.</param>
        public void SetRejectAction(SolmetorResultsQueueRejectAction action)
        {
            // The local reject action is updated only after the sensor accepts the command,
            // because a failure throws before this point.
            this.SendResultsQueueCommand(RQMessageType.SetRejectAction, 0, (int)action);

            lock (this)
            {
                this.mStatus.Settings.RejectAction = action;
            }
        }

        /// <summary>
        /// Deletes all results from the queue.
        /// </summary>
        /// <exception cref="SolmetorConnectionTerminatedException">Occurs when the connection is terminated by the instrument.</exception>
        /// <exception cref="SolmetorConnectionUniqueException">Occurs when the client is not configured to ignore the connection unique validation.</exception>
        /// <exception cref="SolmetorNetworkException">Occurs when communications errors are detected.</exception>
        /// <exception cref="SolmetorOfflineException">Occurs when instrument is expected to be online.</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        public void ClearQueue()
        {
            this.SendResultsQueueCommand(RQMessageType.DeleteAll, 0, 0);
        }

        /// <summary>Deletes the result specified by the index.</summary>
        /// <exception cref="SolmetorNetworkException">Occurs when an error response is received</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        /// <param name="index">Index of the result.</param>
        public void DeleteResult(int index)
        {
            int numSlots;

            lock (this)
            {
                numSlots = this.mStatus.NumUsedSlots;
            }

            // An out-of-range index is ignored silently and no command is sent. The local list is
            // updated only when the sensor confirms.
            if ((index >= 0) && (index < numSlots))
            {
                this.SendResultsQueueCommand(RQMessageType.DeleteSlot, index, index);
            }
        }

        private void ClearSnapshot()
        {
            lock (this)
            {
                this.mQueueResults.Clear();
            }
        }

        /// <summary>
        /// Temporarily disables Queue result status updates (async and poll responses).
        /// </summary>
        public void PauseUpdates()
        {
            // An argument of -1 masks the messages and 0 enables them again. FreezeQueue uses the
            // same convention.
            this.SendResultsQueueCommand(RQMessageType.DisableIspMsg, 0, -1);
        }

        /// <summary>
        /// Enables Queue result status updates (async and poll responses).
        /// </summary>
        public void ResumeUpdates()
        {
            this.SendResultsQueueCommand(RQMessageType.DisableIspMsg, 0, 0);
        }

        /// <summary>
        /// Prevent InSight from queueing any new results.
        /// </summary>
        public void PauseQueuing()
        {
            // No freeze is sent while the sensor already reports frozen. ResumeQueuing has no such
            // guard.
            if (!this.mFrozen)
            {
                this.SendResultsQueueCommand(RQMessageType.FreezeQueue, 0, -1);
            }
        }

        /// <summary>
        /// Resume queuing of results.
        /// </summary>
        /// <remarks>
        /// This command will be ignored if the queue is frozen due to a reject action
        /// of SolmetorResultsQueueRejectAction.StopQueuingResults occurring.
        /// </remarks>
        public void ResumeQueuing()
        {
            this.SendResultsQueueCommand(RQMessageType.FreezeQueue, 0, 0);
        }

        private void SendEvent(SolmetorResultsQueueEvent queueEvent)
        {
            this.SendResultsQueueCommand(RQMessageType.Event, 0, (int)queueEvent);
        }

        /// <summary>
        /// Issue a request to send the queue's short status.
        /// This ensures a current status.
        /// </summary>
        public void RequestShortStatus()
        {
            lock (this)
            {
                // The status is invalidated first, so readers do not take the old status as
                // current before the reply arrives.
                this.mStatus.InvalidateStatus();
            }

            this.SendResultsQueueCommand(RQMessageType.ShortStatus, 0, 0);
        }

        /// <summary>
        /// Issue a request to send the queue settings status.
        /// Make sure to call "RequestShortStatus" prior to this command to be current.
        /// </summary>
        public void RequestStatus()
        {
            this.SendResultsQueueCommand(RQMessageType.SendStatus, 0, 0);
        }

        /// <summary>
        /// Requests the first result in the queue.
        /// </summary>
        /// <exception cref="SolmetorConnectionTerminatedException">Occurs when the connection is terminated by the instrument.</exception>
        /// <exception cref="SolmetorConnectionUniqueException">Occurs when the client is not configured to ignore the connection unique validation.</exception>
        /// <exception cref="SolmetorNetworkException">Occurs when communications errors are detected.</exception>
        /// <exception cref="SolmetorOfflineException">Occurs when instrument is expected to be online.</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        public void RequestFirstSlot()
        {
            int numSlots;

            lock (this)
            {
                numSlots = this.mStatus.NumUsedSlots;
            }

            // don't try to get results that don't exist.
            if (numSlots > 0)
            {
                // ready to receive new results.
                this.ClearSnapshot();

                this.mLastRequestedSlot = 0;

                this.SendSlotRequestCommand(0, false, false);
            }
        }

        /// <summary>
        /// Requests the next result in the queue.
        /// </summary>
        /// <exception cref="SolmetorConnectionTerminatedException">Occurs when the connection is terminated by the instrument.</exception>
        /// <exception cref="SolmetorConnectionUniqueException">Occurs when the client is not configured to ignore the connection unique validation.</exception>
        /// <exception cref="SolmetorNetworkException">Occurs when communications errors are detected.</exception>
        /// <exception cref="SolmetorOfflineException">Occurs when instrument is expected to be online.</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        public void RequestNextSlot()
        {
            int numSlots;

            lock (this)
            {
                numSlots = this.mStatus.NumUsedSlots;
            }

            // don't try to get results that don't exist.
            if ((this.mLastRequestedSlot >= 0) && ((this.mLastRequestedSlot + 1) < numSlots))
            {
                // Request the next result.
                this.mLastRequestedSlot++;

                // The call does not wait. The reply arrives asynchronously as a result stream
                // without the request-slot flag and is appended to QueueResults.
                this.SendSlotRequestCommand(this.mLastRequestedSlot, false, false);
            }
        }

        /// <summary>
        /// Requests a result from the queue by index.
        /// </summary>
        /// <param name="slotNum">The index of the result to request.
        /// Index 0 is the oldest result and index (NumSlots-1) is the most recent.
        /// </param>
        /// <exception cref="SolmetorConnectionTerminatedException">Occurs when the connection is terminated by the instrument.</exception>
        /// <exception cref="SolmetorConnectionUniqueException">Occurs when the client is not configured to ignore the connection unique validation.</exception>
        /// <exception cref="SolmetorNetworkException">Occurs when communications errors are detected.</exception>
        /// <exception cref="SolmetorOfflineException">Occurs when instrument is expected to be online.</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        public void RequestSlot(int slotNum)
        {
            int numSlots;

            lock (this)
            {
                numSlots = this.mStatus.NumUsedSlots;
            }

            // don't try to get results that don't exist.
            if ((slotNum >= 0) && (slotNum < numSlots))
            {
                // This waits for the sensor's reply. The result itself arrives later, and
                // SlotRequestComplete signals it.
                this.SendSlotRequestCommand(slotNum, true, true);
            }
        }

        /// <summary>
        /// Requests a result from the queue by index, at native resolution.
        /// </summary>
        /// <remarks>
        /// This function will ignore the ImageConfiguration setting for
        /// resolution, and provide a 1:1 ratio for pixels and graphics.
        /// If you call this version of RequestSlot, you must also call
        /// RequestSlotRescaled at some later time to restore graphics to
        /// their original resolution.
        /// </remarks>
        /// <param name="slotNum">The index of the result to request.
        /// Index 0 is the oldest result and index (NumSlots-1) is the most recent.
        /// </param>
        /// <exception cref="SolmetorConnectionTerminatedException">Occurs when the connection is terminated by the instrument.</exception>
        /// <exception cref="SolmetorConnectionUniqueException">Occurs when the client is not configured to ignore the connection unique validation.</exception>
        /// <exception cref="SolmetorNetworkException">Occurs when communications errors are detected.</exception>
        /// <exception cref="SolmetorOfflineException">Occurs when instrument is expected to be online.</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>

        public void RequestSlotUnscaled(int slotNum)
        {
            int numSlots;

            lock (this)
            {
                numSlots = this.mStatus.NumUsedSlots;
            }

            // don't try to get results that don't exist.
            if ((slotNum >= 0) && (slotNum < numSlots))
            {
                ITelvarenImageConfigureService imageConfigService = (ITelvarenImageConfigureService)this.mIsp.GetService(typeof(ITelvarenImageConfigureService));
                if (imageConfigService != null)
                {
                    // Only the first unscaled request saves the current configuration. Later
                    // unscaled calls must not overwrite the saved scaled setting with the native
                    // one.
                    if (this.mLastScaledImageConfig.IsEmpty)
                    {
                        this.mLastScaledImageConfig = imageConfigService.ImageConfiguration;
                    }

                    // The native configuration stays in effect for every later request until
                    // RequestSlotRescaled restores the saved one.
                    imageConfigService.ImageConfiguration = imageConfigService.NativeImageConfiguration;
                }

                this.SendSlotRequestCommand(slotNum, true, true);
            }
        }

        /// <summary>
        /// Requests a result from the queue by index, using the desired image size.
        /// </summary>
        /// <remarks>
        /// This function restores the image scaling set aside by RequestSlotUnscaled;
        /// if this function is called without having called RequestSlotUnscaled then it
        /// will have the same effect as RequestSlot.
        /// </remarks>
        /// <param name="slotNum">The index of the result to request.
        /// Index 0 is the oldest result and index (NumSlots-1) is the most recent.
        /// </param>
        /// <exception cref="SolmetorConnectionTerminatedException">Occurs when the connection is terminated by the instrument.</exception>
        /// <exception cref="SolmetorConnectionUniqueException">Occurs when the client is not configured to ignore the connection unique validation.</exception>
        /// <exception cref="SolmetorNetworkException">Occurs when communications errors are detected.</exception>
        /// <exception cref="SolmetorOfflineException">Occurs when instrument is expected to be online.</exception>
        /// <exception cref="SolmetorRequestTimeoutException">Occurs when command response is not received.</exception>
        public void RequestSlotRescaled(int slotNum)
        {
            int numSlots;

            lock (this)
            {
                numSlots = this.mStatus.NumUsedSlots;
            }

            // don't try to get results that don't exist.
            if ((slotNum >= 0) && (slotNum < numSlots))
            {
                ITelvarenImageConfigureService imageConfigService = (ITelvarenImageConfigureService)this.mIsp.GetService(typeof(ITelvarenImageConfigureService));
                // With nothing saved, the current configuration is left as it is. That matches
                // RequestSlot.
                if ((imageConfigService != null) && !this.mLastScaledImageConfig.IsEmpty)
                {
                    imageConfigService.ImageConfiguration = this.mLastScaledImageConfig;
                    // Emptying the size marks the saved configuration as consumed, so the next
                    // unscaled request saves again.
                    this.mLastScaledImageConfig.Size = TelvarenVector2.Empty;
                }

                this.SendSlotRequestCommand(slotNum, true, true);
            }
        }

        /// <summary>
        /// Request thumbnail images from the sensor.
        /// </summary>
        /// <param name="startIndex"> The (zero-based) index of the first received image. </param>
        /// <param name="maxImages"> The maximum number of thumbnails to retrieve from the sensor. </param>
        /// <param name="desiredSize"> The desired size of the received images. </param>
        /// <returns> An array of SolmetorImage, each containing a thumbnail from the queued results. </returns>
        public SolmetorImage[] GetThumbnailImages(int startIndex, int maxImages, System.Drawing.Size desiredSize)
        {
            // Thumbnails are only supported on 4.1 and above sensors, so abort if we're using an older one.
            if (this.mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 0, 0)) < 0)
            {
                return null;
            }

            // The thumbnails are only sent if the queue is not frozen (which states that we're out of memory
            // and we can't take anymore results anyway), and if the sensor is not soft-online.
            if (this.mFrozen || !mIsp.SoftOnline)
            {
                // Thumbnails are requested as an initial stream.  Any request after the first assumes we already have the thumbnail.
                if (_thumbnailImages == null)
                {
                    SendRequestThumbnailCommand(0, int.MaxValue);
                }
            }
            else
            {
                // If we're online, we've cleared whatever was previously queued, so we invalidate any old queued thumbnails.
                _thumbnailImages = null;
            }

            // Make sure we received some thumbnails in the first place, and then that they are not already cleared.
            ArrayList thumbnailImages = _thumbnailImages;
            if (thumbnailImages == null || thumbnailImages.Count - startIndex < 0)
            {
                return null;
            }
            // For 10 cached images, startIndex 7 and maxImages 5, this returns 3 images. A
            // negative maxImages throws here.
            SolmetorImage[] returnValue = new SolmetorImage[System.Math.Min(maxImages, thumbnailImages.Count - startIndex)];
            for (int i = 0; i < returnValue.Length; ++i)
            {
                returnValue[i] = (SolmetorImage)thumbnailImages[startIndex + i];
            }
            return returnValue;
        }

        internal void AddThumbnailImage(SolmetorImage image)
        {
            if (_thumbnailImages == null)
            {
                _thumbnailImages = new ArrayList();
            }
            _thumbnailImages.Add(image);
        }

        private void RequestQueueSettings()
        {
            this.SendResultsQueueCommand(RQMessageType.SendStatus, 0, 0);
        }

        private void FireResultsQueueChanged(SolmetorResultsQueueChangedEventArgs args)
        {
            if (this.ResultsQueueChanged != null)
            {
                this.ResultsQueueChanged(this, args);
            }
        }

        private void mIsp_IspMessage(object sender, IspMessageEventArgs e)
        {
            // fire event to client
            if (e.Type == IspMsgType.ResultsQueue)
            {
                this.FireResultsQueueChanged((SolmetorResultsQueueChangedEventArgs)e.Data);
            }
        }

        private void CheckResponse(int resp, string cmd)
        {
            this.mLastRQMessageResponse = resp;

            GetResponseMessage(resp);

            System.Diagnostics.Debug.Assert(resp == 0,
                Strings.NL("P->G RQ Response-") +
                cmd +
                Strings.NL(" Error #") +
                resp.ToString());
        }

        private string GetResponseMessage(int resp)
        {
            // Response code 12 maps to the memory allocation message. All other codes use the
            // generic message with the number.
            return resp == 12
                ? Strings.RQMemoryAllocation()
                : Strings.InternalSystemError(resp);
        }

        private void UpdateSlotStatus(int numSlots, byte[] newSlotStatus, int[] newSlotId)
        {
            int numUpdates;

            SolmetorResultsQueueShortStatus status;

            lock (this)
            {
                // The short status is taken in the same lock as the update, so the event carries a
                // status consistent with the update count.
                numUpdates = this.mStatus.UpdateSlotStatus(numSlots, newSlotStatus, newSlotId);
                status = this.GetShortStatus();
            }

            // A return of -1 means nothing changed, and then no event is raised.
            if (numUpdates != -1)
            {
                this.mIsp.EventManager.ResultsQueueStatusChanged.AddEvent
                (
                    new IspMessageEventArgs
                    (
                        IspMsgType.ResultsQueue,
                        new SolmetorResultsQueueChangedEventArgs
                        (
                            SolmetorResultsQueueEventType.StatusChanged,
                            numUpdates,
                            status
                        )
                    )
                );
            }
        }

        internal void Initialize(IspWriter writer)
        {
            this.mWriter = writer;

            try
            {
                if (this.mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 0)) >= 0)
                {
                    this.mIsAvailable = true;
                    // The settings are requested first so the status is filled in before the
                    // OnlineCamera event is sent.
                    this.RequestQueueSettings();
                    this.SendEvent(SolmetorResultsQueueEvent.OnlineCamera);
                }
                else
                {
                    this.mIsAvailable = false;
                }
            }
            catch
            {
                this.mIsAvailable = false;
            }
        }

        internal SolmetorStatusLevel ComputeStatusLevel(SolmetorCellCollection cells)
        {
            return ComputeStatusLevel(this.mStatus.Settings, cells);
        }

        /// <summary>
        /// This routine duplicates the code on the sensor to determine the
        /// image status in the event that we receive no image.
        /// </summary>
        /// <param name="settings">ResultsQueue settings.</param>
        /// <param name="cells">Cells used to determine status.</param>
        /// <returns>Status level.</returns>
        public static SolmetorStatusLevel ComputeStatusLevel(SolmetorResultsQueueSettings settings, SolmetorCellCollection cells)
        {
            if (cells == null)
            {
                return (SolmetorStatusLevel.None);
            }

            if (settings.Mode == SolmetorResultsQueueMode.Off)
            {
                return (SolmetorStatusLevel.None);
            }

            // The watched cell decides pass or fail. When it is missing, the result is Fail.
            SolmetorCell cell = cells[settings.WatchCell];

            if (cell == null)
            {
                return (SolmetorStatusLevel.Fail);
            }

            // A cell in error is judged by CellEqualsErr alone. Any setting other than Fail
            // passes.
            if (cell.Error)
            {
                if (settings.CellEqualsErr != SolmetorResultsQueueCondition.Fail)
                {
                    return (SolmetorStatusLevel.Pass);
                }
                else
                {
                    return (SolmetorStatusLevel.Fail);
                }
            }

            // A watched cell at row 0, column 0 always passes. The rule is kept in step with the
            // sensor's own logic.
            if ((cell.Location.Row == 0) && (cell.Location.Column == 0))
            {
                return (SolmetorStatusLevel.Pass);
            }

            float cellValue = 0.0f;

            if (cell is SolmetorCellInt)
            {
                cellValue = ((SolmetorCellInt)cell).Value;
            }

            else if (cell is SolmetorCellFloat)
            {
                cellValue = (float)((SolmetorCellFloat)cell).Value;
            }

            else if (cell is SolmetorCellEditInt)
            {
                cellValue = ((SolmetorCellEditInt)cell).Value;
            }

            else if (cell is SolmetorCellEditFloat)
            {
                cellValue = (float)((SolmetorCellEditFloat)cell).Value;
            }

            else if (cell is SolmetorCellStatus)
            {
                cellValue = ((SolmetorCellStatus)cell).Value;
            }

            else if (cell is SolmetorCellMultiStatus)
            {
                cellValue = ((SolmetorCellMultiStatus)cell).Value;
            }

            else if (cell is SolmetorCellStatusLight)
            {
                cellValue = ((SolmetorCellStatusLight)cell).Value;
            }

            else
            {
                return (SolmetorStatusLevel.Pass);     // Default condition
            }

            // The value is split by sign into zero, positive and negative. Each branch fails only
            // when its condition is set to Fail. For example, -2.5 with CellIsNegative set to Fail
            // gives Fail.
            if (cellValue == 0.0f)
            {
                if (settings.CellEqualsZero != SolmetorResultsQueueCondition.Fail)
                {
                    return (SolmetorStatusLevel.Pass);
                }
                else
                {
                    return (SolmetorStatusLevel.Fail);
                }
            }

            else if (cellValue > 0.0f)
            {
                if (settings.CellIsPositive != SolmetorResultsQueueCondition.Fail)
                {
                    return (SolmetorStatusLevel.Pass);
                }
                else
                {
                    return (SolmetorStatusLevel.Fail);
                }
            }

            else
            {
                if (settings.CellIsNegative != SolmetorResultsQueueCondition.Fail)
                {
                    return (SolmetorStatusLevel.Pass);
                }
                else
                {
                    return (SolmetorStatusLevel.Fail);
                }
            }
        }

        internal bool AwaitingQueuedResult
        {
            // This is false whenever the queue is unavailable, so no results are intercepted on
            // sensors without the queue.
            get { return this.mIsAvailable && (this.mCaptureQueuedResult || this.mCaptureSlotResult); }
        }

        internal bool NewPendingResult(SolmetorResultSet pendingResult)
        {
            // a result from the queue
            if (this.mCaptureQueuedResult)
            {
                lock (this)
                {
                    this.mCaptureQueuedResult = false;

                    if (mSwitch.TraceInfo)
                    {
                        int slotNum = this.mSlotNum;
                        int cnt = this.mQueueResults.Count;
                        // When tracing, the slot number must equal the snapshot count. This
                        // requires sequential requests to arrive in order starting at 0, which
                        // RequestFirstSlot arranges by clearing the snapshot first.
                        System.Diagnostics.Debug.Assert(slotNum == cnt, "Bad slot number: " + slotNum + ", count is " + cnt);
                    }

                    // The result is tagged so formulas know it came from the results queue.
                    pendingResult.SetResultsFromQueue(true);

                    this.mQueueResults.Add(pendingResult);

                    this.mIsp.EventManager.IspMessage.AddEvent
                    (
                        new IspMessageEventArgs
                        (
                            IspMsgType.ResultsQueue,
                            new SolmetorResultsQueueChangedEventArgs
                            (
                                SolmetorResultsQueueEventType.QueuedResultsChanged,
                                this.mSlotNum,
                                this.GetShortStatus()
                            )
                        )
                    );
                }

                // we've consumed this image
                return false;
            }

            // a setslot result from getslot
            else if (this.mCaptureSlotResult)
            {
                int slotNum;
                SolmetorResultsQueueShortStatus status;

                lock (this)
                {
                    // don't signal the next request until we've got this one
                    this.mCaptureSlotResult = false;

                    // convey the result to the client
                    this.mSlotResult.Set(pendingResult);

                    // tag results so formulas know they're called from the results queue
                    pendingResult.SetResultsFromQueue(true);

                    slotNum = this.mSlotNum;
                    status = this.GetShortStatus();
                }

                this.mIsp.EventManager.IspMessage.AddEvent
                (
                    new IspMessageEventArgs
                    (
                        IspMsgType.ResultsQueue,
                        new SolmetorResultsQueueChangedEventArgs
                        (
                            SolmetorResultsQueueEventType.SlotRequestComplete,
                            slotNum,
                            status
                        )
                    )
                );

                // Unlike queued results, a slot result also raises the general results-changed
                // notification.
                this.mIsp.AddResultsChangedEvent();

                // we've consumed this image
                return false;
            }

            // leave the result in the data queue
            return true;
        }

        internal void HandleResultsQueueData(IspReader reader)
        {
            reader.ReadInt16();             // type;

            int slotId;         // Slot Id.
            byte[] newStatus;       // Array of new statuses.
            int[] newSlotId;        // Array of slot Ids corresponding to the statuses.

            RQMessageType messageType = (RQMessageType)reader.ReadInt32();
            slotId = reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();

            // Message types from 18 to 999 and above 1007 are ignored and never update the last
            // message type or the last response. Valid types are therefore 0..17 and 1000..1007.
            if ((int)messageType > 17 && (int)messageType < 1000)
            {
                return;
            }

            if ((int)messageType > 1007)
            {
                return;
            }

            // The response is reset before the switch. Message types that carry no response field
            // leave it at zero.
            mLastRQMessageResponse = 0;

            int numSlots = 0;
            int numResponses = -1;
            bool clearOnOnline;

            switch (messageType)
            {
                case RQMessageType.Setup:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Setup"));
                        break;
                    }
                case RQMessageType.Event:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Event"));

                        this.mIsp.EventManager.IspMessage.AddEvent
                        (
                            new IspMessageEventArgs
                            (
                                IspMsgType.ResultsQueue,
                                new SolmetorResultsQueueChangedEventArgs
                                (
                                    SolmetorResultsQueueEventType.SettingsChanged,
                                    this.SlotNum,
                                    this.GetShortStatus()
                                )
                            )
                        );

                        break;
                    }
                case RQMessageType.WatchCell:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Watch Cell"));

                        break;
                    }
                case RQMessageType.SendSlot:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Send Slot ") + slotId.ToString());

                        // A non-zero response means the sensor will not stream the slot. The
                        // failure is reported as an event instead of an exception.
                        if (numResponses != 0)
                        {
                            this.mIsp.EventManager.IspMessage.AddEvent
                                    (
                                        new IspMessageEventArgs
                                        (
                                            IspMsgType.ResultsQueue,
                                            new SolmetorResultsQueueChangedEventArgs
                                            (
                                                SolmetorResultsQueueEventType.SlotRequestFailed,
                                                slotId,
                                                this.GetShortStatus()
                                            )
                                        )
                                    );
                        }

                        break;
                    }
                case RQMessageType.DeleteSlot:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Delete Slot ") + slotId.ToString());

                        if (numResponses == 0)
                        {
                            lock (this)
                            {
                                // The local snapshot may hold fewer results than the sensor has
                                // slots. The removal is guarded, but the slot status and count are
                                // still updated.
                                if (slotId < this.mQueueResults.Count)
                                {
                                    this.mQueueResults.RemoveAt(slotId);
                                }

                                this.mStatus.RemoveStatusAt(slotId);
                                // The count is decremented only on a successful reply, so the
                                // local count tracks the sensor's deletions.
                                this.mStatus.NumUsedSlots--;
                            }

                            this.mIsp.EventManager.IspMessage.AddEvent
                            (
                                new IspMessageEventArgs
                                (
                                    IspMsgType.ResultsQueue,
                                    new SolmetorResultsQueueChangedEventArgs
                                    (
                                        SolmetorResultsQueueEventType.DeleteResultComplete,
                                        slotId,
                                        this.GetShortStatus()
                                    )
                                )
                            );
                        }

                        break;
                    }
                case RQMessageType.DeleteAll:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Delete All"));

                        if (numResponses == 0)
                        {
                            lock (this)
                            {
                                // ClearSnapshot takes the same lock again. Monitor locks are
                                // re-entrant, so nesting is allowed.
                                this.ClearSnapshot();
                                this.mStatus.NumUsedSlots = 0;
                            }

                            this.mIsp.EventManager.IspMessage.AddEvent
                            (
                                new IspMessageEventArgs
                                (
                                    IspMsgType.ResultsQueue,
                                    new SolmetorResultsQueueChangedEventArgs
                                    (
                                        SolmetorResultsQueueEventType.ClearQueueComplete,
                                        slotId,
                                        this.GetShortStatus()
                                    )
                                )
                            );
                        }

                        break;
                    }
                case RQMessageType.SendStatus:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Send Status"));

                        break;
                    }
                case RQMessageType.SendThumb:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Send Thumbnail ") + slotId.ToString());

                        break;
                    }
                case RQMessageType.StatusThumb:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Send Status Thumbnails"));

                        break;
                    }
                case RQMessageType.DisableIspMsg:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Disable/Resume ISP Messages"));

                        break;
                    }
                case RQMessageType.FreezeQueue:
                    {
                        numResponses = reader.ReadInt32();
                        this.CheckResponse(numResponses, Strings.NL("Freeze/Resume Queuing"));

                        break;
                    }
                case RQMessageType.MsgBegin:
                    {
                        reader.ReadInt32(); // seqNum
                        // This records which slot the result stream belongs to. NewPendingResult
                        // later reports it in the event and, when tracing, checks it against the
                        // snapshot count.
                        this.SlotNum = reader.ReadInt32();
                        this.mCaptureSlotResult = false;
                        this.mCaptureQueuedResult = false;

                        // A set flag means this stream answers an explicit slot request and
                        // becomes SlotResult. A clear flag means it is one step of the sequential
                        // walk and is appended to QueueResults. Both capture flags are reset
                        // first, so only one of them is ever set when NewPendingResult runs.
                        if ((slotId & RequestSlotFlag) != 0)
                        {
                            this.mCaptureSlotResult = true;
                        }
                        else
                        {
                            this.mCaptureQueuedResult = true;
                        }

                        // This discards partial result elements before the incoming result stream
                        // starts, so nothing from an earlier result mixes into the one being
                        // captured.
                        this.mIsp.ClearResultElements();

                        break;
                    }
                case RQMessageType.ShortStatusResp:
                    {
                        reader.ReadInt32();
                        int frozenState = reader.ReadInt32();

                        // Any non-zero value counts as frozen.
                        this.mFrozen = (frozenState == 0) ? false : true;

                        // An unfrozen queue can gain new results, so the cached thumbnails no
                        // longer match and are dropped. They are requested again on the next
                        // GetThumbnailImages.
                        if (!this.mFrozen)
                        {
                            _thumbnailImages = null;
                        }

                        numSlots = reader.ReadInt32();
                        reader.ReadInt32(); // rqSize
                        reader.ReadInt32(); // maxSize
                        reader.ReadInt32(); // nextslot id

                        int slotStatusSize = reader.ReadInt32();

                        // A size outside 0..MaxQueueSize stops parsing of the rest of the message,
                        // so a bad count cannot cause a huge allocation or overrun the slot
                        // arrays.
                        if ((slotStatusSize >= 0) && (slotStatusSize <= MaxQueueSize))
                        {
                            newSlotId = new int[slotStatusSize];

                            // The status bytes are padded on the wire to a multiple of four. For a
                            // size of 5, 8 bytes are read: 5 + 4 - 1. For a size of 8, exactly 8
                            // are read. The padding stays in newStatus, and only the first
                            // slotStatusSize entries are meaningful.
                            if ((slotStatusSize % 4) == 0) // READ SLOT STATUS
                            {
                                newStatus = reader.ReadBytes(slotStatusSize);
                            }
                            else
                            {
                                newStatus = reader.ReadBytes(slotStatusSize + 4 - (slotStatusSize % 4));
                            }

                            // READ SLOT ID

                            for (int i = 0; i < slotStatusSize; i++)
                            {
                                // Slot ids are 16-bit unsigned on the wire and are widened into
                                // int.
                                newSlotId[i] = reader.ReadUInt16();
                            }

                            this.UpdateSlotStatus(slotStatusSize, newStatus, newSlotId);
                        }

                        break;
                    }
                case RQMessageType.SendStatusResp:
                    {
                        reader.ReadInt32();
                        this.mPendingStatus.Event = (SolmetorResultsQueueEvent)reader.ReadInt32();
                        this.mPendingStatus.Settings.WatchCellValue = reader.ReadInt32();
                        this.mPendingStatus.TotalResults = reader.ReadInt32();

                        clearOnOnline = reader.ReadInt32() == 0 ? false : true;
                        this.mPendingStatus.Settings.ClearOnline = clearOnOnline;
                        this.mPendingStatus.AllocatedMemory = reader.ReadInt32();
                        this.mPendingStatus.AvailMemory = reader.ReadInt32();
                        this.mPendingStatus.Settings.Mode = (SolmetorResultsQueueMode)reader.ReadInt32();
                        this.mPendingStatus.Settings.Type = (SolmetorResultsQueueType)reader.ReadInt32();
                        this.mPendingStatus.Settings.Condition = reader.ReadInt32();
                        reader.ReadInt32();

                        this.mPendingStatus.Settings.RejectAction = (SolmetorResultsQueueRejectAction)reader.ReadInt32();

                        reader.ReadInt32();
                        reader.ReadInt32();
                        reader.ReadInt32();

                        this.mPendingStatus.Settings.QueueSize = reader.ReadInt32();
                        int usedSlots = reader.ReadInt32();

                        // A used-slot count outside 0..MaxQueueSize stops parsing before any
                        // pending status is committed. mStatus then keeps its previous settings,
                        // even though mPendingStatus has already been partly overwritten.
                        if ((usedSlots < 0) || (usedSlots > MaxQueueSize))
                        {
                            break;
                        }

                        this.mPendingStatus.NumUsedSlots = usedSlots;

                        newStatus = new byte[this.mPendingStatus.NumUsedSlots];
                        newSlotId = new int[this.mPendingStatus.NumUsedSlots];

                        // Each slot record on the wire is 3 ints, a status byte, a pad byte, a
                        // 16-bit id and 3 more ints. Only the status and the id are kept.
                        for (int i = 0; i < this.mPendingStatus.NumUsedSlots; i++)
                        {
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            newStatus[i] = reader.ReadByte();
                            reader.ReadByte();
                            newSlotId[i] = reader.ReadUInt16();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                        }

                        // The parsed status is built in mPendingStatus and copied into mStatus in
                        // one step under the lock. Readers never see a half-updated status.
                        lock (this)
                        {
                            this.mStatus.CopyFrom(this.mPendingStatus);

                            numSlots = this.mPendingStatus.NumUsedSlots;
                        }

                        // This runs outside the lock because UpdateSlotStatus takes the lock
                        // itself and then queues an event.
                        this.UpdateSlotStatus(numSlots, newStatus, newSlotId);

                        this.mIsp.EventManager.IspMessage.AddEvent
                        (
                            new IspMessageEventArgs
                            (
                                IspMsgType.ResultsQueue,
                                new SolmetorResultsQueueChangedEventArgs
                                (
                                    SolmetorResultsQueueEventType.SettingsChanged,
                                    slotId,
                                    this.GetShortStatus()
                                )
                            )
                        );

                        break;
                    }
                case RQMessageType.SendThumbResp:
                    {
                        reader.ReadInt32();
                        this.SlotNum = reader.ReadInt32();

                        break;
                    }
                case RQMessageType.AppendData:

                case RQMessageType.SetupOpt:

                case RQMessageType.Destroy:

                case RQMessageType.SetupProcSet:

                case RQMessageType.ShortStatus:

                case RQMessageType.SetRejectAction:

                case RQMessageType.LastGP:

                case RQMessageType.MsgEnd:
                case RQMessageType.NewItem:
                case RQMessageType.StatusThumbResp:
                case RQMessageType.LastPG:
                    break;
            }

            this.mLastRQMessageType = messageType;
        }

        internal RQMessageType LastRQMessageType
        {
            get { return this.mLastRQMessageType; }
        }

        internal int LastRQMessageResponse
        {
            get { return this.mLastRQMessageResponse; }
        }

        // Helper methods
        internal void SendResultsQueueCommand(RQMessageType command, int seqNum, int argument)
        {
            this.mIsp.CheckConnected();
            this.mIsp.CheckBusy();

            // Setup and SendSlot have their own senders (SetSettings and SendSlotRequestCommand),
            // which write different payloads. Here they are silently dropped.
            if (command == RQMessageType.Setup)
            {
                return;
            }

            if (command == RQMessageType.SendSlot)
            {
                return;
            }

            try
            {
                if (this.mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 0, 0)) >= 0)
                {
                    // The same type ranges are rejected here as in HandleResultsQueueData, so only
                    // types the reader understands are sent.
                    if ((int)command > 17 && (int)command < 1000)
                    {
                        return;
                    }

                    if ((int)command > 1007)
                    {
                        return;
                    }

                    this.CreateHeader(command, seqNum);

                    // Most commands are answered with a message of the same type. Status and
                    // thumbnail requests are answered with a separate response type, and the
                    // waiter must listen for that type.
                    RQMessageType responseType = command;

                    switch (command)
                    {
                        case RQMessageType.Event:                            // Set a results queue event
                            {
                                this.mWriter.Write(1);     // acquire this many results...
                                this.mWriter.Write(argument);    // ...accumulate results of type argument.

                                // Every case jumps to AppendData so that all commands share one
                                // send, wait and response check.
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        case RQMessageType.DeleteSlot:                      // Delete by index into status
                            {
                                this.mWriter.Write(1);
                                this.mWriter.Write(argument);
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        // This writes a parameter count of zero, so the command carries no
                        // arguments.
                        case RQMessageType.DeleteAll:                       // Delete all queue data - 1 parameter of zero bytes
                            {
                                this.mWriter.Write(0);
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        case RQMessageType.WatchCell:                       // WatchCell
                            {
                                this.mWriter.Write(1);
                                this.mWriter.Write(argument);    // cell to spy on.
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        case RQMessageType.SendStatus:                      // Request Queue Status
                            {
                                this.mWriter.Write(0);
                                responseType = RQMessageType.SendStatusResp;
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        // SendThumb and StatusThumb write no parameter count of their own, so the
                        // payload stops at the header.
                        case RQMessageType.SendThumb:                       // Request Thumbnail
                            {
                                responseType = RQMessageType.SendThumbResp;
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        case RQMessageType.StatusThumb:                     // Request Status Thumbnail
                            {
                                responseType = RQMessageType.StatusThumbResp;
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        case RQMessageType.ShortStatus:                     // Request Queue Status Summary
                            {
                                this.mWriter.Write(0);
                                responseType = RQMessageType.ShortStatusResp;
                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        case RQMessageType.SetRejectAction:                 // Set Reject Action
                            {
                                this.mWriter.Write(1);
                                this.mWriter.Write(argument);
                                goto case RQMessageType.AppendData; /// Fall thru to result.
                            }
                        case RQMessageType.DisableIspMsg:                   // Disable Async Messages
                            {
                                this.mWriter.Write(1);
                                this.mWriter.Write(argument);   // Mask to 0, enable messages.

                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        case RQMessageType.FreezeQueue:                     // Freeze/Resume Queue
                            {
                                this.mWriter.Write(1);
                                this.mWriter.Write(argument);   // Mask to 0, enable queue adds.

                                goto case RQMessageType.AppendData;   /// Fall thru to result.
                            }
                        // A command sent directly as AppendData only gets the shared header and
                        // then waits for an AppendData reply.
                        case RQMessageType.AppendData:
                            {
                                this.DumpCommandTrace();
                                MsgWaiter waiter = new MsgWaiter(this.mIsp, this.mWriter, responseType);
                                // Check response for errors
                                if ((false == waiter.MsgReceived) && (false == waiter.MessageBoxOpened))
                                {
                                    throw new SolmetorNetworkException(Strings.NoResponse());
                                }
                                // Any non-zero code from the sensor becomes an exception. The text
                                // names the command and uses GetResponseMessage.
                                if (waiter.LastRQMessageResponse != 0)
                                {
                                    throw new SolmetorNetworkException(command.ToString() + Strings.NL(" Error: ") + this.GetResponseMessage(waiter.LastRQMessageResponse));
                                }

                                break;
                            }
                        default:

                            break;
                    }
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

        internal void SendSlotRequestCommand(int slotNum, bool useRequestSlotFlag, bool wait)
        {
            this.mIsp.CheckConnected();
            this.mIsp.CheckBusy();

            try
            {
                if (this.mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 0, 0)) >= 0)
                {
                    // The request-slot flag is OR-ed into the header's sequence field and comes
                    // back as the slot id of the MsgBegin reply. That is how the reply is routed
                    // to SlotResult instead of being appended to QueueResults. For slot 3 with the
                    // flag, the field is 0x10003; without it, the field is 3.
                    this.CreateHeader(RQMessageType.SendSlot, slotNum | (useRequestSlotFlag ? RequestSlotFlag : 0));
                    this.mWriter.Write(1);     // max - one result per multiple send
                    this.mWriter.Write(slotNum);     // start - first erecord

                    this.DumpCommandTrace();
                    if (wait)
                    {
                        MsgWaiter waiter = new MsgWaiter(this.mIsp, this.mWriter, RQMessageType.SendSlot);
                        if ((false == waiter.MsgReceived) && (false == waiter.MessageBoxOpened))
                        {
                            throw new SolmetorNetworkException(Strings.NoResponse());
                        }
                        if (waiter.LastRQMessageResponse != 0)
                        {
                            throw new SolmetorNetworkException(Strings.NL("RQ-Request Slot Error: ") + this.GetResponseMessage(waiter.LastRQMessageResponse));
                        }
                    }
                    else
                    {
                        this.mIsp.SendBuffer(this.mWriter);
                    }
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

        internal void SendRequestThumbnailCommand(int startIndex, int maxImages)
        {
            this.mIsp.CheckConnected();
            this.mIsp.CheckBusy();

            // Check that we have thumbnails to send.

            SolmetorResultsQueueShortStatus shortStatus = this.mStatus.GetShortStatus();

            // No request is sent when startIndex is at or past the used slots. For an empty queue,
            // the cache stays null.
            if (shortStatus.NumUsedSlots <= startIndex)
            {
                return;
            }

            try
            {
                if (this.mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 0, 0)) >= 0)
                {
                    this.CreateHeader(RQMessageType.SendThumb, 0);
                    this.mWriter.Write(2);
                    this.mWriter.Write(startIndex);
                    // The third value is the end index, not a count. For start 0 and max 20, it is
                    // 20. With int.MaxValue and a startIndex above zero, it overflows.
                    this.mWriter.Write(startIndex + maxImages);

                    MsgWaiter waiter = new MsgWaiter(this.mIsp, this.mWriter, RQMessageType.SendThumb);
                    if ((false == waiter.MsgReceived) && (false == waiter.MessageBoxOpened))
                    {
                        throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                    if (waiter.LastRQMessageResponse != 0)
                    {
                        throw new SolmetorNetworkException(Strings.NL("RQ-Request Slot Error: ") + this.GetResponseMessage(waiter.LastRQMessageResponse));
                    }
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

        private void CreateHeader(RQMessageType command, int seqNum)
        {
            // The header is the command, the sequence number and two zero ints, 16 bytes in all.
            // HandleResultsQueueData reads the same layout back.
            this.mWriter.Compose(IspMsgType.ResultsQueue, 0, 1024);
            this.mWriter.Write((int)command);
            this.mWriter.Write(seqNum);

            this.mWriter.Write(0);
            this.mWriter.Write(0);
        }

        private void DumpCommandTrace()
        {
            if (mSwitch.TraceInfo)
            {
                StringBuilder myString = new StringBuilder();

                int len = (int)this.mWriter.BaseStream.Length;
                byte[] arr = ((MemoryStream)this.mWriter.BaseStream).GetBuffer();

                for (int i = 0; i < len; i++)
                {
                    myString.Append(i.ToString() + ": " + Convert.ToString(arr[i]) + "\n");

                    if ((i + 1) % 4 == 0)
                    {
                        myString.Append("\n");
                    }
                }

            }
        }

        #endregion Methods
    }
}
