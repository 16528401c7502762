/*
 * Wraps a VisionPro acquisition FIFO as a Designer image device. Connecting resolves the saved
 * port id to a camera port, picks a video format if none is saved, and creates the FIFO. Assigning
 * the FIFO wires its events to handlers that refresh the pending and ready counts, run scripts and
 * raise acquired or overrun events. Images are acquired through ExecuteBlock, ManualAcquire or the
 * BeginAcquire/EndAcquire pair, and CompleteAcquire publishes the image and timestamp outputs and
 * runs the completion script. FIFO access is serialized on the inherited Lock, and tag reads and
 * writes pass feature paths and string values through VisionProCommands.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Imaging;
using Cognex.Designer.Imaging.Playback;
using Cognex.Designer.Scripting;
using Cognex.Designer.VisionPro.Internal;
using Cognex.Designer.VisionPro.Internal.Devices;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Cognex.Designer.VisionPro
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // a namespace Resources would hide it
    /// <summary>
    /// Class that wraps a ICogFrameGrabber
    /// </summary>
    [Parameter(typeof(Designer.VisionPro.Properties.Resources), 0, "FrameGrabber", "Camera", typeof(string), "", "VProFrameGrabber")]
    [ParameterLink("VideoFormat", "FrameGrabber")]
    [Managed]
    [TypeName("VisionProCamera")]
    [Category(typeof(Designer.VisionPro.Properties.Resources), "Cameras", "Camera")]
    [DisplayNameAttribute(typeof(Designer.VisionPro.Properties.Resources), "Basic")]
    [Parameter(typeof(Designer.VisionPro.Properties.Resources), 1, "VideoFormat", "VideoFormat", typeof(string), "", "VProVideoFormat")]
    public class VisionProCamera : Designer.Imaging.ImageDeviceCore, IBrowsableObject, IAddressableObject, IApplicationComponent, IInternalObjectAccess, INotifyProjectComponent, IProjectComponent, IVisionProAcqDevice
    {
        #region Fields

        /// <summary>
        /// The VisionPro hardware
        /// </summary>
        protected readonly IVisionProHardware Hardware;

        /// <summary>
        /// Trace calls below are guarded by IsTraceEnabled so message arguments such as Handle.Name
        /// are not evaluated when tracing is off.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(VisionProCamera));

        /// <summary>
        /// The acquire fifo
        /// </summary>
        protected ICogAcqFifo _acq;

        /// <summary>
        /// Cache for GetChildren, filled on the first call that has a FIFO and returned unchanged
        /// afterwards.
        /// </summary>
        private CameraTagDetail[] _children;

        /// <summary>
        /// Guards AttachEnabledChangedHandler so OnEnabledChanged is subscribed at most once.
        /// </summary>
        private bool _isEnabledHandlerAttached;

        /// <summary>
        /// Set at the start of InternalConnect and not cleared in this class; once true, GetUID
        /// appends the hash code while no frame grabber is attached.
        /// </summary>
        private bool _inOverload;

        /// <summary>
        /// Counts filled by UpdateFifoState from GetFifoState and exposed through NumberPending and
        /// NumberReady.
        /// </summary>
        private int _numPending;
        private int _numReady;
        /// <summary>
        /// Port id chosen for the camera; after a FIFO is assigned, UpdateFromAcq replaces it with
        /// the id computed from the FIFO's frame grabber and port.
        /// </summary>
        private string _frameGrabber;
        private string _videoFormat;

        #endregion


        #region Constructors

        public VisionProCamera(IVisionProHardware hardware)
        {
            // A null hardware argument is rejected here, so later calls to Hardware need no null
            // check.
            Hardware = hardware ?? throw new ArgumentNullException(nameof(hardware));
            AttachEnabledChangedHandler();
        }

        #endregion


        #region Events

        /// <summary>
        ///     Event that's signaled when a browsable property has changed
        /// </summary>
        public event EventHandler<BrowsableDataChangedEventArgs> BrowsableDataChanged;

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets/sets the acquire fifo (the camera interface)
        /// </summary>
        [Saved]
        public virtual ICogAcqFifo Acq
        {
            get => _acq;
            set
            {
                // Unsubscribing from the old FIFO and subscribing to the new one happen under the
                // same lock, so a concurrent reader never sees a FIFO whose events are half wired.
                lock (Lock)
                {
                    ICogAcqFifo previous = _acq;
                    // When SetBackingField reports no change, the method returns without rewiring,
                    // so assigning the same FIFO twice does not add duplicate handlers.
                    if (!SetBackingField(ref _acq, value))
                    {
                        return;
                    }

                    if (previous != null)
                    {
                        ((ICogChangedEvent)previous).Changed -= LocalState_Changed;
                        previous.Complete -= LocalState_Complete;
                        previous.Flushed -= LocalState_Flushed;
                        previous.MovePart -= LocalState_MovePart;
                        previous.Overrun -= LocalState_Overrun;
                    }

                    if (_acq != null)
                    {
                        ((ICogChangedEvent)_acq).Changed += LocalState_Changed;
                        _acq.Complete += LocalState_Complete;
                        _acq.Flushed += LocalState_Flushed;
                        _acq.MovePart += LocalState_MovePart;
                        _acq.Overrun += LocalState_Overrun;
                    }
                }

                // Without a Handle the identity refresh in UpdateFromAcq is skipped; the event
                // wiring above has already been done either way.
                if (Handle is null)
                {
                    return;
                }

                UpdateFromAcq();
            }
        }

        /// <summary>
        ///     The amount of exposure time given to each frame grabbed
        /// </summary>
        [Published]
        public double Exposure
        {
            get
            {
                // Reads as 0 when there is no FIFO or it has no owned exposure parameters.
                if (Acq?.OwnedExposureParams is ICogAcqExposure ex)
                {
                    lock (Lock)
                    {
                        return ex.Exposure;
                    }
                }

                return 0;
            }
            set
            {
                // Don't need to check things if nothing changed
                if (Math.Abs(value - Exposure) <= 0.0000001)
                {
                    return;
                }

                // With no FIFO or no exposure parameters the new value is dropped without an
                // error.
                if (Acq?.OwnedExposureParams is ICogAcqExposure ex)
                {
                    ex.Exposure = value;
                    OnPropertyChanged(nameof(Exposure));
                }
            }
        }

        [Saved]
        public string FrameGrabber
        {
            get => _frameGrabber;
            set => _frameGrabber = value;
        }

        [Published]
        public int NumberPending => _numPending;

        [Published]
        public int NumberReady => _numReady;

        /// <summary>
        /// Exposes the same Lock used for every FIFO access, so outside code can lock it to
        /// serialize with this camera's acquisitions.
        /// </summary>
        public object SyncObject => Lock;

        /// <summary>
        /// Gets/sets the trigger model
        /// </summary>
        [Published]
        public CogAcqTriggerModelConstants TriggerModel
        {
            // Returns the enum's default value when there is no FIFO or no trigger parameters.
            get => Acq?.OwnedTriggerParams?.TriggerModel ?? default(CogAcqTriggerModelConstants);

            set => SetTriggerModel(value);
        }

        [Saved]
        public string VideoFormat
        {
            get => _videoFormat;
            set => _videoFormat = value;
        }

        #endregion


        #region Public Methods

        public void Added()
        {
        }

        public void Adding()
        {
        }

        /// <summary>
        /// Initiate acquisition on the underlying frame grabber using StartAcquire and a lock.
        /// CompleteAcquire or EndAcquire must be called before calling BeginAcquire again to maintain
        /// the one-to-one relation of acquisition initiation and completion.
        /// </summary>
        [Published]
        public int BeginAcquire()
        {
            // Acq must be set; the returned ticket can be passed to EndAcquire to complete that
            // specific acquisition.
            lock (Lock)
            {
                return Acq.StartAcquire();
            }
        }

        /// <summary>
        /// Complete the asynchronous acquisition on the underlying frame grabber using CompleteAcquireEx()
        /// and publishing Images.  Since acquisition is being initiated with BeginAcquire,
        /// make sure to use EndAcquire when and only when outputs from the CompleteAcquire are required.
        /// </summary>
        /// <param name="requestedTicket"></param> Aquisition ticket to complete.  Negative values find the first complete
        /// acquisition ticket.
        [Published]
        public void EndAcquire(int requestedTicket = -1) => CompleteAcquire(requestedTicket);

        [Published]
        public void Flush()
        {
            // Without a FIFO or an attached frame grabber there is nothing to flush.
            if (Acq?.FrameGrabber == null)
            {
                return;
            }

            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("Flushing camera: {0}", Handle.Name);
            }

            lock (Lock)
            {
                // Triggering is turned off during the flush so no new frame arrives while the
                // queue is cleared; the finally block turns it on again even if Flush throws, so
                // triggering ends enabled whatever its earlier state was.
                Acq.OwnedTriggerParams.TriggerEnabled = false;

                try
                {
                    Acq.Flush();
                }
                finally
                {
                    Acq.OwnedTriggerParams.TriggerEnabled = true;
                }
            }
        }

        public IEnumerable<TagAddress> GetChildren(TagAddress parent)
        {
            if (Acq == null)
            {
                return new TagAddress[0];
            }

            // Uses ?? with an assignment, so the available data is listed from the FIFO once and
            // the cached array is returned on every later call.
            return _children ?? (_children = CameraUtilities.ListAvailableData(Acq));
        }

        public object GetInternalObject()
        {
            return Acq;
        }

        public ReadWriteResult[] GroupRead(ReadParameter[] readParameters)
        {
            return AddressableObjectHelper.IndividualGroupRead(readParameters, this);
        }

        public ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters)
        {
            return
                AddressableObjectHelper.IndividualGroupWrite(writeParameters, this);
        }

        /// <summary>
        /// Only the root (a null parent) reports children; the entries from GetChildren are leaves.
        /// </summary>
        public bool HasChildren(TagAddress parent) => parent is null;

        public object Read(ReadParameter parameter)
        {
            string readValue = VisionProCommands.GetCameraFeature(this, parameter.Path);

            // Numeric feature values come back as double and others as the raw string; for example
            // "12.5" is returned as 12.5 while "On" stays a string. TryParse uses the current
            // culture.
            if (double.TryParse(readValue, out double doubleValue))
            {
                return doubleValue;
            }

            return readValue;
        }

        public void Removed()
        {
            // Setting Acq to null goes through the setter, which unsubscribes every FIFO event
            // handler.
            Acq = null;
        }

        public void Removing()
        {
        }

        public void Write(WriteParameter parameter)
        {
            lock (Lock)
            {
                // Booleans are written as "True" or "False"; a null value is not a bool, so it
                // falls to the next check and is ignored.
                if (parameter.Value is bool)
                {
                    VisionProCommands.SetCameraFeature(this, parameter.Path,
                        Convert.ToBoolean(parameter.Value) ? "True" : "False");
                    return;
                }

                if (parameter.Value == null)
                {
                    return;
                }

                // Any other value is written as its ToString text.
                VisionProCommands.SetCameraFeature(this, parameter.Path, parameter.Value.ToString());
            }
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Complete the asynchronous acquisition on the underlying frame grabber using CompleteAcquireEx()
        /// and publishing Images.  Since acquisition is being initiated with BeginAcquire,
        /// make sure to use EndAcquire when and only when outputs from the CompleteAcquire are required.
        /// </summary>
        /// <param name="requestedTicket"></param> Aquisition ticket to complete.  Negative values find the first complete
        /// acquisition ticket.
        protected virtual void CompleteAcquire(int requestedTicket = -1)
        {
            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("Completing acquisition: {0}", Handle.Name);
            }

            // Stays -1 and img stays null if CompleteAcquireEx throws, so a failed acquisition
            // publishes a null image and a timestamp of -1.
            long ts = -1;
            ICogImage img = null;

            // Monitor.Enter is reentrant, so ManualAcquire can call this while it already holds
            // Lock.
            Monitor.Enter(Lock);
            try
            {
                // A negative ticket asks the FIFO for the first completed acquisition; a ticket
                // from StartAcquire completes that one.
                CogAcqInfo info = new CogAcqInfo { RequestedTicket = requestedTicket };
                img = Acq.CompleteAcquireEx(info);
                ts = info.TimeStamp;
            }
            catch (Exception ex)
            {
                // On a timeout the FIFO is flushed before the exception is logged and rethrown, so
                // the next acquisition does not pick up queued stale frames.
                if (ex is CogAcqTimeoutException)
                {
                    Acq.Flush();
                }

                Logger.ErrorException("Acquisition failed for camera: " + Handle.Name, ex);
                throw;
            }
            finally
            {
                // Outputs are updated after the lock is released and also on failure, so
                // downstream consumers always see the latest result, null included.
                Monitor.Exit(Lock);
                Outputs.Update("Image", img);
                Outputs.Update("AcquisitionTimeStamp", ts);
            }

            // The script runs only on success, because the catch rethrows before reaching here.
            RunScript("OnAcquisitionCompleted", img);

            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("Acquisition completed: {0}", Handle.Name);
            }
        }

        protected override void ExecuteBlock()
        {
            // Skips the block when an acquisition is already in progress.
            if (IsAcquiringImage)
            {
                return;
            }

            // Manual mode starts and completes a fresh acquisition; Auto, Semi and Slave wait for
            // the next frame the hardware has queued; any other model does nothing.
            switch (TriggerModel)
            {
                case CogAcqTriggerModelConstants.Manual:
                    ManualAcquire();
                    return;
                case CogAcqTriggerModelConstants.Auto:
                case CogAcqTriggerModelConstants.Semi:
                case CogAcqTriggerModelConstants.Slave:
                    CompleteAcquire();
                    return;
                default:
                    break;
            }
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new[]
            {
                new ScriptablePoint(
                    "OnAcquisitionOverrun",
                    "OnAcquisitionOverrun",
                    Resources.ScriptThatRunsOnAcquisitionOverrun,
                    false),
                new ScriptablePoint(
                    "OnAcquisitionStarting",
                    "OnAcquisitionStarting",
                    Resources.ScriptThatRunsWhenAcquisitionIsStarted,
                    new[]
                    {
                        new ArgumentDescriptor("NumberOfPendingAcquisitions",
                            typeof(int)),
                        new ArgumentDescriptor("NumberOfFreeAcquisitions",
                            typeof(int))
                    },
                    null,
                    false),
                new ScriptablePoint(
                    "OnAcquisitionCompleted",
                    "OnAcquisitionCompleted",
                    Resources.ScriptThatRunsOnAcquisitionComplete,
                    new[] { new ArgumentDescriptor("image", typeof(ICogImage)) },
                    null,
                    false),
            };
        }

        protected override string GetUID()
        {
            // With no port chosen the id is built from the hash code, so unconfigured instances
            // never share an id.
            if (string.IsNullOrEmpty(FrameGrabber))
            {
                return string.Format(Resources.NoSelectedFramegrabber0, GetHashCode());
            }

            // For example, FrameGrabber "P" gives "P" before any connect attempt and "P|<hash>"
            // after one while no frame grabber is attached.
            if (Acq?.FrameGrabber == null)
            {
                // Once a connect has been tried (even if no FIFO could be made), or when a FIFO
                // exists but has no frame grabber, the hash code is appended. This keeps the UID
                // from matching an instance that does own that port.
                if (_inOverload || Acq != null)
                {
                    return $"{FrameGrabber}|{GetHashCode()}";
                }

                return FrameGrabber;
            }

            // Once a frame grabber exists the id comes from the real hardware port.
            return CameraPort.GetPortId(Acq.FrameGrabber, Acq.CameraPort);
        }

        protected override bool InternalCheck()
        {
            return InternalIsConnected();
        }

        protected override void InternalConnect()
        {
            // Set before anything can fail, so GetUID changes form as soon as a connect has been
            // attempted.
            _inOverload = true;
            if (Acq == null)
            {
                if (!string.IsNullOrEmpty(FrameGrabber))
                {
                    CameraPort port = Hardware.GetCameraPort(FrameGrabber);

                    if (string.IsNullOrEmpty(VideoFormat))
                    {
                        // When no video format is saved, the first format the port offers becomes
                        // the saved one; with none offered, VideoFormat stays empty.
                        if (port.VideoFormats.Length > 0)
                        {
                            VideoFormat = port.VideoFormats[0];
                        }
                    }

                    // Assigning through Acq wires the FIFO events and, once a Handle exists,
                    // refreshes FrameGrabber, VideoFormat and the identity.
                    Acq = (ICogAcqFifo)Hardware.CreateFifo(FrameGrabber, VideoFormat);
                }
            }

            // Notifications are raised even when a FIFO already existed or none could be made, so
            // listeners re-read the current state.
            OnPropertyChanged(nameof(Acq));
            BrowsableDataChanged?.Invoke(this, new BrowsableDataChangedEventArgs(this));
            base.InternalConnect();
        }

        protected override void InternalDisconnect()
        {
            // Failures while disabling triggers or flushing are swallowed so
            // base.InternalDisconnect always runs; triggering is left disabled afterwards.
            try
            {
                lock (Lock)
                {
                    var frameGrabber = Acq?.FrameGrabber;
                    if (frameGrabber != null)
                    {
                        if (Acq.OwnedTriggerParams != null)
                        {
                            Acq.OwnedTriggerParams.TriggerEnabled = false;
                        }

                        Acq.Flush();
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            OnPropertyChanged(nameof(Acq));
            base.InternalDisconnect();
        }

        protected override Type InternalGetSimulationType()
        {
            return typeof(ImageFileCamera);
        }

        protected override bool InternalIsConnected()
        {
            // Connected means a FIFO exists and has a frame grabber; InternalCheck uses the same
            // test.
            return Acq?.FrameGrabber != null;
        }

        protected override void ManualAcquire()
        {
            // The lock is held across start and completion, so no other acquisition on this FIFO
            // can interleave with this ticket.
            lock (Lock)
            {
                if (!IsConnected)
                {
                    throw new Exception("Device '" + Name + "' is not connected.");
                }

                int ticket = Acq.StartAcquire();
                CompleteAcquire(ticket);
            }
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Outputs are added after base registration completes, since they come from
            // CameraDefinition's required outputs.
            SetUpOutputs();
        }

        protected override void OnSimulationValueLoaded(NamedOutput namedOutput)
        {
            base.OnSimulationValueLoaded(namedOutput);
            // Only the simulated OutputImage is adjusted; other loaded outputs keep the base
            // handling.
            if (namedOutput.Name != "OutputImage")
            {
                return;
            }

            var img = (ICogImage)namedOutput.Value;
            var acq = Acq;
            if (acq?.OwnedROIParams == null)
            {
                return;
            }

            acq.OwnedROIParams.GetROIXYWidthHeight(out int x, out int y, out var width, out var height);
            // Shifts the image's pixel coordinates by the ROI origin; for example an ROI at (100,
            // 50) gives a translation of (-100, -50) from root space.
            img.PixelFromRootTransform = new CogTransform2DLinear
            {
                TranslationX = -x,
                TranslationY = -y
            };
        }

        protected virtual void SetUpOutputs()
        {
            foreach (ImageDeviceOutput image in CameraDefinition.GetRequiredOutputs())
            {
                Outputs.Add(image.Name, image.TagName, image.DataType, image.OutputMode);
            }

            // Starts the timestamp at -1, the same value a failed acquisition publishes.
            Outputs.Update("AcquisitionTimeStamp", -1);
        }

        protected void SetTriggerMode(CogAcqTriggerModelConstants triggerMode)
        {
            if (Acq is null)
            {
                return;
            }

            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("Setting trigger mode: {0}", Handle.Name);
            }

            lock (Lock)
            {
                // Assumes the FIFO has trigger parameters; only a missing FIFO is handled above.
                Acq.OwnedTriggerParams.TriggerModel = triggerMode;
            }
        }

        #endregion


        #region Private Methods

        private void LocalState_Changed(object sender, CogChangedEventArgs e)
        {
            if (!Logger.IsTraceEnabled)
            {
                return;
            }

            Logger.Trace(
                "Exposure changed: {0} => {1}", Name, e.GetStateFlagNames(sender));
        }

        private void LocalState_Complete(object sender, CogCompleteEventArgs e)
        {
            // Called by the FIFO when an acquisition completes, after which the pending and ready
            // counts are refreshed for the script and properties.
            Logger.Trace("Complete");

            UpdateFifoState();

            RunScript("OnAcquisitionStarting", _numReady, _numPending);

            // In Manual mode ManualAcquire completes the acquisition itself, so no acquired event
            // is raised here; other modes signal the event so the frame can be collected.
            if (TriggerModel == CogAcqTriggerModelConstants.Manual)
            {
                return;
            }

            Logger.Trace("Raising acquired event");
            RaiseAcquiredEvent();
        }

        private void LocalState_Flushed(object sender, EventArgs e)
        {
            if (!Logger.IsTraceEnabled)
            {
                return;
            }

            Logger.Trace("Flushed: {0}", Name);
        }

        private void LocalState_MovePart(object sender, CogMovePartEventArgs e)
        {
            if (!Logger.IsTraceEnabled)
            {
                return;
            }

            Logger.Trace("{0}", Name);
        }

        private void LocalState_Overrun(object sender, CogOverrunEventArgs e)
        {
            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("{0}", Name);
            }

            // The overrun script runs before the overrun event is raised.
            RunScript("OnAcquisitionOverrun");
            RaiseOverrunEvent();
        }

        private void UpdateFromAcq()
        {
            // Called from the Acq setter once a Handle exists; FrameGrabber and VideoFormat are
            // then taken from the FIFO so they match the hardware actually in use.
            OnPropertyChanged(nameof(Acq));

            if (Acq != null)
            {
                if (Acq.FrameGrabber != null)
                {
                    FrameGrabber = CameraPort.GetPortId(Acq.FrameGrabber, Acq.CameraPort);
                }

                VideoFormat = Acq.VideoFormat;
            }

            // GetUID reads FrameGrabber and Acq, so its listeners are told the identity may have
            // changed.
            NotifyUniqueIdentifierChanged();
        }

        /// <summary>
        /// Sets the exposure time.
        /// </summary>
        /// <param name="value">
        /// The value to set the exposure time to.
        /// </param>
        private void SetExposureTime(double value)
        {
            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("Setting exposure time: {0}", Handle.Name);
            }

            lock (Lock)
            {
                // Acq and its exposure parameters must exist; no null checks are made here.
                Acq.OwnedExposureParams.Exposure = value;
            }
        }

        /// <summary>
        /// Sets the trigger model
        /// </summary>
        /// <param name="value">
        /// The value to set the trigger model to.
        /// </param>
        private void SetTriggerModel(
            CogAcqTriggerModelConstants triggerMode)
        {
            // SetTriggerMode takes the same lock again, which is allowed because Monitor locks are
            // reentrant.
            lock (Lock)
            {
                SetTriggerMode(triggerMode);
            }
        }

        private void AttachEnabledChangedHandler()
        {
            if (_isEnabledHandlerAttached)
            {
                return;
            }

            _isEnabledHandlerAttached = true;
            EnabledChanged += OnEnabledChanged;
        }

        private void UpdateFifoState()
        {
            Logger.Trace("Updating acquisition FIFO state");

            lock (Lock)
            {
                if (Acq == null)
                {
                    Logger.Trace("No acquisition FIFO available");
                    return;
                }

                // The counts are written under the lock; the third value from GetFifoState is
                // discarded.
                Acq.GetFifoState(out _numPending, out _numReady, out _);
            }

            // Change notifications are raised after the lock is released.
            OnPropertyChanged(nameof(NumberReady));
            OnPropertyChanged(nameof(NumberPending));
            Logger.Trace("Acquisition FIFO state updated");
        }

        private void OnEnabledChanged(object sender, EventArgs e)
        {
            // Only a change to enabled triggers a flush, so frames queued while disabled are
            // discarded.
            if (!Enabled)
            {
                return;
            }

            try
            {
                Flush();
            }
            catch (Exception ex)
            {
                // A failed flush is only logged, so enabling the device does not fail because of
                // it.
                Logger.WarnException("Failed to flush camera after it was enabled", ex);
            }
        }

        #endregion
    }
}
