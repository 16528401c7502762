using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using MivaNix;
using ArgumentException = System.ArgumentException;
using MivaNix.Acquisition;
using MivaNix.Display;
using System.Linq;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// Runs a background loop that keeps two acquisitions outstanding on a fifo and shows each
    /// completed frame on the display control.
    /// </summary>
    public class LiveDisplayController
    {
        /// <summary>
        /// ThreadTicketQueue
        /// </summary>
        private class LiveThreadTicketQueue : ConcurrentQueue<int>
        {
            /// <summary>
            /// Dequeues everything up to and including ticket, so older tickets ahead of it are
            /// discarded too. For example, 3,4,5 with Remove(4) leaves 5. Returns false and removes
            /// nothing when ticket is absent.
            /// </summary>
            public bool Remove(int ticket)
            {
                // If it exists, look at each item and remove until and including the one we want.

                if (this.Contains(ticket))
                {
                    while (!IsEmpty)
                    {
                        if (TryDequeue(out int temp) && temp == ticket)
                            break;
                    }

                    return true;
                }

                return false;
            }

            public void Clear()
            {
                while (!IsEmpty)
                    TryDequeue(out int _);
            }
        }

        /// <summary>
        /// Single-bit state flags, matched by exact value in the switches below. A stateFlags value
        /// with more than one bit set matches no case and is ignored.
        /// </summary>
        private const long ChangedFlagBrightness = 16384L;
        private const long ChangedFlagContrast = 32768L;
        private const long ChangedFlagExposure = 1048576L;
        private const long ChangedFlagEndpoint = 16777216L;
        private const long ChangedFlagTriggerEnabled = 33554432L;
        private const long ChangedFlagCustomProperties = 4294967296L;
        private const long ChangedFlagROI = 4503599627370496L;

        private readonly DisplayControl _displayInstance;
        private readonly object _startStopLock = new object();
        private CancellationTokenSource _cancelTokenSource;

        /// <summary>
        /// Live fifo used for acquire
        /// </summary>
        private IAcqFifo _liveFifo;

        /// <summary>
        /// Semaphore object to coordinate with live thread.
        /// </summary>
        private Semaphore _liveThreadPool;

        /// <summary>
        /// Original fifo object 
        /// </summary>
        private IAcqFifo _origFifo;

        private readonly LiveThreadTicketQueue _completedAcquires = new LiveThreadTicketQueue();
        private readonly LiveThreadTicketQueue _startedAcquires = new LiveThreadTicketQueue();

        /// <summary>
        /// Constructor for the class which takes the display control instance as its one
        /// and only parameter.
        /// </summary>
        ///
        /// <param name="display">
        /// Instance of the DisplayControl to use as the target for updating the display with
        /// the latest frames from the camera.
        /// </param>
        ///
        /// <returns>
        /// Always returns an instance of a LiveDisplayController.
        /// </returns>
        public LiveDisplayController(DisplayControl display)
        {
            _displayInstance = display;
        }

        /// <summary>
        /// Returns true if an existing live display is currently active.
        /// </summary>
        public bool Running { get; private set; }

        #region #Finalizer

        /// <summary>
        /// Class finalizer.
        /// </summary>
        ~LiveDisplayController()
        {
            Stop();
        }
        #endregion

        #region #Start
        /// <summary>
        /// Start the live display.
        /// </summary>
        ///
        /// <param name="acqFifo">
        /// acqFifo is an instance of the live fifo which will be used for acquisition and
        /// all updates.  Note that a duplicate instance of this fifo is created when the
        /// fifo is not owned, and the copy will be updated any time the original fifo is
        /// modified.  This is done primarily to avoid interference with fifo fill in any
        /// other classes.
        /// </param>
        /// <param name="own">
        /// If true the acquisition fifo instance will be owned by this class, otherwise
        /// it will be copied as described above.This should typically be false unless
        /// the fifo acquisition isthe only operation that the class is expected to perform.
        /// </param>
        ///
        /// <returns>
        /// void- no return</returns>
        public void Start(IAcqFifo acqFifo, bool own = false)
        {
            // Any running session is stopped first, so each Start replaces the current fifo.
            Stop();


            lock (_startStopLock)
            {
                var triggerModel = acqFifo.OwnedTriggerParams.TriggerModel;

                // If we are not supposed to own this fifo and the trigger model is not
                // Manual we need to throw an exception as
                // we can't use a fifo with another trigger model.
                if ((triggerModel != AcqTriggerModelConstants.Manual) && !own)
                {
                    throw new ArgumentException("AcqWrongTriggerModelException: The operation is not allowed with the current trigger model.");
                }

                // If we don't own the fifo, work on a copy.
                if ((triggerModel == AcqTriggerModelConstants.Manual) && own == false)
                {
                    // Special case -- make a copy so we can leave the original one alone.
                    if (Serializer.DeepCopyObject(acqFifo) is IAcqFifo liveFifoCopy)
                    {
                        _liveFifo = liveFifoCopy;
                        _origFifo = acqFifo;
                    }
                    else
                    {
                        // Use the original if the clone failed.
                        _liveFifo = acqFifo;
                    }
                }
                else
                {
                    // We own the fifo, flush it.
                    acqFifo.Flush();

                    // Reference the original fifo so we can begin acquisition.
                    _liveFifo = acqFifo;
                }
            }

            _cancelTokenSource = new CancellationTokenSource();

            try
            {
                // Running is set by the task itself, so it becomes true only once the loop begins.
                var liveThreadStarter = 
                    new Task(() => { Running = true; LiveThread(_cancelTokenSource.Token); }, _cancelTokenSource.Token);

                liveThreadStarter.Start();
            }
            catch (Exception)
            {
                // Cancel our cancel token source
                _cancelTokenSource.Cancel();
                _cancelTokenSource = null;

                // Release resources if we have any remaining
                Running = false;
                _liveFifo = null;
                _origFifo = null;

                throw;
            }
        }
        #endregion

        #region #Stop
        /// <summary>
        /// Stop the live display.
        /// </summary>
        ///
        /// <returns>
        /// void- no return</returns>
        public void Stop()
        {
            lock (_startStopLock)
            {
                // With no live fifo, Stop does nothing. This covers repeated calls and the
                // finalizer.
                if (_liveFifo == null)
                    return;

                // Cancel the cancel token source to stop acquisition
                _cancelTokenSource.Cancel();

                // Leave live mode
                Running = false;

                // Check if CanStart if the live fifo is still controllable.
                if (CanStart)
                {
                    try
                    {
                        // Get any completed acquired frames
                        while (_completedAcquires.IsEmpty == false)
                        {
                            // Only dequeue if we succeed with the TryDequeue method (another thread 
                            // could have succeeded before us and removed the item).
                            if (_completedAcquires.TryDequeue(out int ticket))
                                _liveFifo.CompleteAcquire(ticket, out int _, out int _);
                        }

                        // Get any started (but not yet completed) acquired frames
                        while (_startedAcquires.IsEmpty == false)
                        {
                            // Only dequeue if we succeed with the TryDequeue method
                            if (_startedAcquires.TryDequeue(out int ticket))
                                _liveFifo.CompleteAcquire(ticket, out int _, out int _);
                        }
                    }
                    catch (Exception)
                    {
                        // If an exception occurs clean things up as best as we can.
                        _startedAcquires.Clear();
                        _completedAcquires.Clear();

                        // No logger available - just make sure the fifo is flushed.
                        _liveFifo.Flush();
                    }
                }
                else
                {
                    // Drain any remaining queue entries to keep things clean e.g. fifo flushed but
                    // there are still the ticket queues to worry about.
                    _startedAcquires.Clear();
                    _completedAcquires.Clear();

                    // Fifo is not controllable, just make sure the fifo is flushed.
                    _liveFifo.Flush();
                }

                if (_liveFifo != null)
                {
                    // remove the complete callback event
                    _liveFifo.Complete -= liveFifo_Complete;
                    _liveFifo.Changed -= acqFifo_Changed;

                    // Release the acq fifo object (which we should own at this
                    // point)
                    this._liveFifo = null;
                }

                if (_origFifo != null)
                {
                    _origFifo.Changed -= acqFifo_Changed;

                    // Release our reference to orig fifo object if we have one.
                    this._origFifo = null;
                }
            }
        }
        #endregion

        #region #CanStart property
        private bool CanStart
        {
            get
            {
                try
                {
                    // A VisionException from the fifo counts as not startable instead of
                    // propagating.
                    return ((_liveFifo != null) && _liveFifo.CanStart());
                }
                catch (VisionException)
                {
                    return false;
                }
            }
        }
        #endregion
        #region #IsLiveFifoCopied property
        private bool IsLiveFifoCopied
        {
            get
            {
                return (_origFifo != null);
            }
        }
        #endregion

        #region #Copying subroutine
        /// <summary>
        /// Something on the original fifo changed. Let's copy a few things into the _liveFifo.
        /// </summary>
        ///
        /// <param name="stateFlags">
        /// Indicates what value has changed within the source(original) fifo.
        /// </param>
        ///
        /// <returns>
        /// void- no return</returns>
        private void UpdateCopiedFifo(long stateFlags)
        {
            // Copies only the setting named by the flag from the original into the copy. Unlisted
            // flags are ignored. Custom properties copy both the property set and its string form.
            if (!IsLiveFifoCopied)
                return;

            switch (stateFlags)
            {
                case ChangedFlagBrightness:
                {
                    var cogAcqBrightness = _origFifo.OwnedBrightnessParams;
                    _liveFifo.OwnedBrightnessParams.Brightness = cogAcqBrightness.Brightness;
                    break;
                }
                case ChangedFlagContrast:
                {
                    var cogAcqContrast = _origFifo.OwnedContrastParams;
                    _liveFifo.OwnedContrastParams.Contrast = cogAcqContrast.Contrast;
                    break;
                }
                case ChangedFlagExposure:
                {
                    var cogAcqExposure = _origFifo.OwnedExposureParams;
                    _liveFifo.OwnedExposureParams.Exposure = cogAcqExposure.Exposure;
                    break;
                }
                case ChangedFlagCustomProperties:
                {
                    var cogAcqCustomProperties = _origFifo.OwnedCustomPropertiesParams;
                    _liveFifo.OwnedCustomPropertiesParams.SetCustomProps(cogAcqCustomProperties.GetCustomProps());

                    _liveFifo.OwnedCustomPropertiesParams.CustomPropsAsString =
                        cogAcqCustomProperties.CustomPropsAsString;
                    break;
                }
                case ChangedFlagROI:
                {
                    var cogAcqRoi = _origFifo.OwnedROIParams;
                    _liveFifo.OwnedROIParams.ROIMode = cogAcqRoi.ROIMode;
                    cogAcqRoi.GetROIXYWidthHeight(out int x, out int y,
                        out int width, out int height);

                    _liveFifo.OwnedROIParams.SetROIXYWidthHeight(x, y, width, height);
                    break;
                }
                case ChangedFlagTriggerEnabled:
                {
                    var cogAcqTrigger = _origFifo.OwnedTriggerParams;
                    _liveFifo.OwnedTriggerParams.TriggerEnabled = cogAcqTrigger.TriggerEnabled;
                    break;
                }
            }
        }
        #endregion
        #region #OnOriginalFifo subroutine
        private void OnOriginalFifo(long stateFlags)
        {
            // Runs only when the fifo is used directly. An endpoint change re-primes if still
            // startable. Turning the trigger off re-primes only when nothing is pending, and
            // turning it on does nothing.
            if (_liveFifo == null)
                return;

            switch (stateFlags)
            {
                case ChangedFlagEndpoint:
                {
                    if (CanStart)
                        Flush();
                    break;
                }
                case ChangedFlagTriggerEnabled:
                {
                    if (_liveFifo.OwnedTriggerParams.TriggerEnabled)
                        return;

                    _liveFifo.GetFifoState(out int numPendingAcqs, out _, out _);
                    if (numPendingAcqs == 0)
                        Flush();
                    break;
                }
            }
        }
        #endregion

        #region #Prime subroutine
        private void Prime()
        {
            // Tops the started queue up to two outstanding acquisitions. Does nothing when the
            // fifo cannot start.
            if (CanStart)
            {
                while (_startedAcquires.Count < 2)
                {
                    var ticket = _liveFifo.StartAcquire();
                    _startedAcquires.Enqueue(ticket);
                }
            }
        }
        #endregion
        #region #AcqRestart function

        // ReSharper disable once InconsistentNaming
        private IImage AcqRestart()
        {
            // Takes the oldest completed ticket and at once starts a replacement, keeping the
            // pipeline depth. When the fifo cannot start, no ticket is taken and null is returned.
            var canStart = CanStart;

            // -1 marks that no completed ticket is available.
            int completeTicket = canStart && _completedAcquires.TryDequeue(out int temp) ? temp : -1;

            int startTicket;
            if (canStart)
            {
                startTicket = _liveFifo.StartAcquire();
                _startedAcquires.Enqueue(startTicket);
            }

            if (completeTicket == -1)
                return null;

            return _liveFifo.CompleteAcquire(completeTicket, out int _, out int _);
            
        }
        #endregion

        #region #Flush subroutine
        private void Flush()
        {
            // Started tickets are forgotten without being completed, then two new ones are primed.
            // Later Complete events for forgotten tickets fail Remove and are ignored.
            _startedAcquires.Clear();
            Prime();
        }
        #endregion

        #region #LiveThread subroutine
        private void LiveThread(CancellationToken cancelToken)
        {
            // Starts at zero. Each Complete event releases one count, with at most 32 pending.
            Semaphore liveThreadPool = _liveThreadPool = new Semaphore(0, 32);

            // Activate the complete event to enable image updates as images
            // are acquired.
            _liveFifo.Complete += liveFifo_Complete;

            // When copied, changes are watched on the original so they can be mirrored into the
            // copy. Otherwise they are watched on the live fifo itself.
            if (IsLiveFifoCopied)
                _origFifo.Changed += acqFifo_Changed;
            else
                _liveFifo.Changed += acqFifo_Changed;

            try
            {
                Prime();

                while (!cancelToken.IsCancellationRequested)
                {
                    // Blocks until a Complete event releases a count or cancellation is requested.
                    if (WaitHandle.WaitAny(new WaitHandle[] { liveThreadPool, cancelToken.WaitHandle }) != 0)
                        break;
                    try
                    {
                        // An exception on one frame is swallowed so the loop keeps running.
                        SetDisplayImage(AcqRestart());
                    }
                    catch (Exception)
                    {
                        // No logger - must supress any exceptions.
                    }
                }
            }
            catch (Exception) { /* No logger - must supress any exceptions. */ if (!cancelToken.IsCancellationRequested) Stop(); }

            liveThreadPool.Close();

        }

        private void SetDisplayImage(IImage image)
        {
            // BeginInvoke marshals to the display's UI thread without waiting, so the loop never
            // blocks on painting.
            if (_displayInstance.InvokeRequired)
                _displayInstance.BeginInvoke(new Action<IImage>(SetDisplayImage), image);
            else
                _displayInstance.Image = image;
        }
        #endregion
        #region #Events
        private void acqFifo_Changed(object sender, ChangedEventArgs args)
        {
            if (IsLiveFifoCopied)
                UpdateCopiedFifo(args.StateFlags);
            else
                OnOriginalFifo(args.StateFlags);
        }

        private void liveFifo_Complete(object sender, CompleteEventArgs args)
        {
            // When the fifo cannot start, the loop is still woken. AcqRestart then returns null,
            // which clears the display image.
            if (!CanStart)
            {
                _liveThreadPool.Release(1);
                return;
            }

            // Trigger the drawing thread to update the display to reduce the amount of time
            // the complete thread has to wait and return as soon as possible to allow the fifo
            // to advance.

            // If this is one of our known tickets, add it to our completedAcquires list and
            // notify the waiting thread.  Otherwise, the fifo has been flushed so we shouldn't
            // trigger another refresh of the display.
            if (_startedAcquires.Remove(args.Ticket))
            {
                _completedAcquires.Enqueue(args.Ticket);
                _liveThreadPool.Release(1);
            }
        }

        #endregion
    }
}
