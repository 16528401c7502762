/*
 * Exposes the display recorder's playback folder through the results-queue interfaces, so a
 * filmstrip can browse recorded images as if they were a results queue. The constructor subscribes
 * to the recorder's folder, index and folder-size events, and Dispose unsubscribes from them.
 * Those events are forwarded as ResultsIndexChanged, StatusChanged and RequestRejectAction. Queue
 * size and current index are read from the recorder. Thumbnails come from three cached windows at
 * the start, around the requested position and at the end of the folder; these are refilled from
 * the recorder on demand and cleared when the folder or its size changes, or when thumbnails of a
 * different image index are requested.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Hidden from COM; instances are created around one display and its recorder.
    /// </summary>
    [ComVisible(false)]
    public class SolmetorInSightPlayback : ITelvarenResultsQueueService, ITelvarenResultsQueueEditService, ITelvarenResultsQueueRejectActionService , ITelvarenMultiResultsQueueService, IDisposable
    {
        /// <summary>
        /// Kept only to reach the recorder in the constructor; Dispose leaves it for its owner to
        /// free.
        /// </summary>
        private readonly SolmetorInSightDisplay _display;
        /// <summary>
        /// Taken from the display at construction and set to null in Dispose, after which the
        /// recorder-backed members can no longer reach it.
        /// </summary>
        private SolmetorInSightDisplayRecorder _recorder;
        /// <summary>
        /// Cached thumbnails for playback indices 0 up to the window size.
        /// </summary>
        private TelvarenImage[] _firstThumbnails;
        /// <summary>
        /// Cached thumbnails covering three window sizes, starting at _middleStartIndex.
        /// </summary>
        private TelvarenImage[] _middleThumbnails;
        /// <summary>
        /// Cached thumbnails for the last window of the folder.
        /// </summary>
        private TelvarenImage[] _lastThumbnails;
        /// <summary>
        /// Playback index of _middleThumbnails[0]; requests are served from this cache by
        /// subtracting it from the start index.
        /// </summary>
        private int _middleStartIndex;
        /// <summary>
        /// Image index the three caches were filled for; it starts at 0, which matches the default
        /// used by the shorter GetThumbnailImages overload.
        /// </summary>
        private int _thumbnailImageIndex;

        /// <summary>
        /// Starts frozen, so ResultsIndex can be set without first calling FreezeQueue.
        /// </summary>
        private bool _frozen = true;
        private bool _paused;
        private bool _saving;
        // is used by FilmStrip to pause/resume or freeze livevideo
        private bool _pauseOrFreeze;


        // You can change the diagnostic level to get higher levels of playback data
        // without making a new build.
        private readonly TraceSwitch mSwitch = new TraceSwitch("FilmstripControl", "Trace Level");

        /// <summary>
        /// Expects display.Recorder to be non-null, because the event subscriptions below
        /// dereference it straight away.
        /// </summary>
        public SolmetorInSightPlayback(SolmetorInSightDisplay display)
        {
            this._display = display;
            _recorder = _display.Recorder;
            this._recorder.PlaybackFolderChanged += new EventHandler(this.PlaybackFolderChanged);
            this._recorder.PlaybackIndexChanged += new EventHandler(this.PlaybackIndexChanged);
            this._recorder.PlaybackFolderSizeChanged += new EventHandler(this.PlaybackFolderSizeChanged);

            GC.KeepAlive(FrozenChanging);
        }

        #region ITelvarenResultQueue Methods.

        /// <summary>
        /// Delegates directly to the recorder; any resulting notifications arrive through the
        /// recorder events subscribed in the constructor.
        /// </summary>
        public void Refresh()
        {
            _recorder.Refresh();
        }

        public event EventHandler RequestRejectAction;

        #endregion

        /// <summary>
        /// Forwards a recorder index change to queue listeners and also asks for the reject action
        /// to be re-evaluated.
        /// </summary>
        private void PlaybackIndexChanged(object sender, EventArgs e)
        {
            if (this.ResultsIndexChanged != null)
            {
                this.ResultsIndexChanged(this, EventArgs.Empty);
            }
            if (this.RequestRejectAction != null)
            {
                this.RequestRejectAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Drops all three thumbnail caches, since they describe the previous folder, so the next
        /// thumbnail request refetches them before listeners are told that the status changed.
        /// </summary>
        private void PlaybackFolderChanged(object sender, EventArgs e)
        {
            _firstThumbnails = null;
            _middleThumbnails = null;
            _lastThumbnails = null;
            if (this.StatusChanged != null)
            {
                this.StatusChanged(this, EventArgs.Empty);
            }
            if (this.RequestRejectAction != null)
            {
                this.RequestRejectAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handled the same way as a folder change, because a different image count shifts the end
        /// window and invalidates the cached ranges.
        /// </summary>
        private void PlaybackFolderSizeChanged(object sender, EventArgs e)
        {
            _firstThumbnails = null;
            _middleThumbnails = null;
            _lastThumbnails = null;
            if (this.StatusChanged != null)
            {
                this.StatusChanged(this, EventArgs.Empty);
            }
            if (this.RequestRejectAction != null)
            {
                this.RequestRejectAction(this, EventArgs.Empty);
            }
        }

        #region ITelvarenResultsQueueEditService Members

        public void DeleteItem(Int64 sequenceNumber)
        {
        }

        public void ClearQueue()
        {
        }

        #endregion

        #region ITelvarenStateResultsQueueService Members

        public bool IsFrozen
        {
            get { return _frozen; }
        }

        public bool IsPaused
        {
            get { return _paused; }
        }

        /// <summary>
        /// SavingChanged is raised only when the value actually changes; setting the same value
        /// twice raises it once.
        /// </summary>
        public bool IsSaving
        {
            get { return _saving; }
            set
            {
                if (_saving != value)
                {
                    _saving = value;
                    if (this.SavingChanged != null)
                    {
                        this.SavingChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public void FreezeQueue()
        {
            this.SetFrozen(true);
        }

        /// <summary>
        /// Freezes before setting the index, because the ResultsIndex setter rejects indices other
        /// than -1 while not frozen.
        /// </summary>
        public void FreezeQueue(int index)
        {
            this.SetFrozen(true);
            this.ResultsIndex = index;
        }

        public void UnfreezeQueue()
        {
            this.SetFrozen(true);
        }

        private void SetFrozen(bool value)
        {
            if (_frozen != value)
            {
                _frozen = true;
                if (this.FrozenChanged != null)
                {
                    this.FrozenChanged(this, EventArgs.Empty);
                }
                if (this.PausedChanged != null)
                {
                    this.PausedChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler FrozenChanged;
        public event EventHandler FrozenChanging;

        public event EventHandler PausedChanged;

        public event EventHandler SavingChanged;

        #endregion

        #region ITelvarenStateResultsQueueService Members
        public ITelvarenTaskResult[] GetStatus()
        {
            // One entry per playback image; each is named by its slot number starting at "1", with
            // the default status and the current UTC time.
            TelvarenTaskResult[] result = new TelvarenTaskResult[this._recorder.PlaybackImageCount];
            int startingIndex = 0x1;
            TelvarenStatusLevel status = default(TelvarenStatusLevel);

            for (int i = 0; i < result.Length; i++)
            {
                string name = startingIndex.ToString();
                result[i] = new TelvarenTaskResult(name, name, "Slot Status", startingIndex, DateTime.UtcNow, status, "", null);
                startingIndex++;
            }

            return result;
        }

        public event EventHandler StatusChanged;
        #endregion

        #region ITelvarenStateResultsQueueService Members

        /// <summary>
        /// Follows the number of images in the playback folder, so it changes whenever the
        /// recorder's folder or its size changes.
        /// </summary>
        public int MaxQueueSize
        {
            get { return _recorder.PlaybackImageCount; }
        }

        /// <summary>
        /// Clamps the recorder's index to the last valid slot; for example, with index 5 and 3
        /// images, this returns 2.
        /// </summary>
        public int ResultsIndex
        {
            get
            {
                int index = this._recorder.PlaybackIndex;
                int max = this._recorder.PlaybackImageCount - 1;
                return Math.Min(index, max);
            }

            // Accepts -1 or 0 through PlaybackImageCount - 1 and raises ResultsIndexChanged only
            // if the recorder's index actually changes.
            set
            {
                // -1 is let through in any frozen state; every other value requires the queue to
                // be frozen.
                if (!this._frozen && value != -1)
                {
                    throw new InvalidOperationException("Cannot set the ResultsIndex when Frozen = false");
                }

                // With 10 images, values -1 through 9 pass this check, and 10 or -2 throw.
                if (value < -1 || value >= _recorder.PlaybackImageCount)
                {
                    throw new IndexOutOfRangeException(
                        "Value must be greater than or equal to zero and less than the size of the playback folder.");
                }
                if (_recorder.PlaybackIndex != value)
                {
                    _recorder.PlaybackIndex = value;
                    if (this.ResultsIndexChanged != null)
                    {
                        this.ResultsIndexChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Cognex.InSight.SolmetorResultSet SlotResult
        {
            get
            {
                return null;
            }
        }

        public event EventHandler ResultsIndexChanged;

        #endregion

        #region ITelvarenStateResultsQueueService Members

        public ITelvarenImage GetQueuedImage()
        {
            return null;
        }

        public ITelvarenImage GetQueuedImage(int index, TelvarenImageConfiguration configuration)
        {
            return null;
        }

        public bool GetQueuedImageCallableFromAnyThread
        {
            get { return false; }
        }

        public TelvarenRectangleF GetQueuedImageBounds()
        {
            return TelvarenRectangleF.Empty;
        }

        public void RequestQueuedImage()
        {
        }

        #endregion

        #region ITelvarenResultsQueueEditService Members

        public ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, TelvarenVector2F desiredSize)
        {
            return this.GetThumbnailImages(startIndex, maxImages, 0, desiredSize);
        }

        /// <summary>
        /// Serves a page of maxImages thumbnails starting at startIndex. The first and last pages
        /// are returned straight from their caches; any other page is copied out of the middle
        /// cache, which is refetched whenever the requested page is not fully inside it. All
        /// fetches ask the recorder for 48x36 thumbnails of the given image index.
        /// </summary>
        public ITelvarenImage[] GetThumbnailImages(int startIndex, int maxImages, int imageIndex, TelvarenVector2F desiredSize)
        {
            Trace.WriteLineIf(mSwitch.TraceInfo,
            "Thumbnail request: Start = " + startIndex.ToString() + " Number = " + maxImages.ToString());

            // Changing the image index invalidates every cache and records the new index, so a
            // later call with the same index reuses what is fetched now.
            if (imageIndex != this._thumbnailImageIndex)
            {
                // The caches hold thumbnails of one image index only.
                this._firstThumbnails = null;
                this._middleThumbnails = null;
                this._lastThumbnails = null;
                this._thumbnailImageIndex = imageIndex;
            }

            int firstThumbnailCount;
            if (this._firstThumbnails == null)
            {
                firstThumbnailCount = 0;
            }
            else
            {
                firstThumbnailCount = this._firstThumbnails.Length;
            }

            int middleThumbnailCount;
            if (this._middleThumbnails == null)
            {
                middleThumbnailCount = 0;
            }
            else
            {
                middleThumbnailCount = this._middleThumbnails.Length;
            }

            int lastThumbnailCount;
            if (this._lastThumbnails == null)
            {
                lastThumbnailCount = 0;
            }
            else
            {
                lastThumbnailCount = this._lastThumbnails.Length;
            }

            // is the first array valid?
            int valid = Math.Min(maxImages, _recorder.PlaybackImageCount);
            // The window size is capped by the folder size; with 100 images and maxImages 10 it is
            // 10, and with 4 images it is 4. The start cache is refetched only when it holds fewer
            // images than that.
            if (firstThumbnailCount < valid)
            {
                this._firstThumbnails = null;
                this._firstThumbnails = new TelvarenImage[valid];
                int SE = _recorder.GetPlaybackThumbnails(
                    ref _firstThumbnails, 0, valid, imageIndex, new Size(48, 36));
                // The recorder returns how many entries it filled; trimming to that count means a
                // short cache is detected and refetched on a later call.
                if (SE < _firstThumbnails.Length)
                {
                    // return results are not always filled. 
                    Array.Resize<TelvarenImage>(ref _firstThumbnails, SE);
                }
            }

            // is the middle array valid?
            if (startIndex < this._middleStartIndex || startIndex + valid > this._middleStartIndex + middleThumbnailCount)
            {
                // Refetched when the page [startIndex, startIndex + valid) is not inside the
                // cached range, and loaded as three pages beginning one page before the request.
                this._middleThumbnails = null;
                this._middleThumbnails = new TelvarenImage[3 * valid];
                // Example: startIndex 25 and maxImages 10 give a middle start of 15 and request 30
                // images, covering indices 15 to 44; startIndex 5 starts at 0.
                this._middleStartIndex = Math.Max(0, startIndex - maxImages);
                int SE = _recorder.GetPlaybackThumbnails(
                    ref _middleThumbnails, _middleStartIndex, valid * 3, imageIndex, new Size(48, 36));
                if (SE < _middleThumbnails.Length)
                {
                    // return results are not always filled. 
                    Array.Resize<TelvarenImage>(ref _middleThumbnails, SE);
                }
            }

            // is the last array valid?
            if (lastThumbnailCount < valid)
            {
                this._lastThumbnails = null;
                // Sized at maxImages but filled from PlaybackImageCount - valid for valid images;
                // the trim below shrinks it to the number actually returned.
                this._lastThumbnails = new TelvarenImage[maxImages];
                int SE = _recorder.GetPlaybackThumbnails(
                    ref _lastThumbnails, _recorder.PlaybackImageCount - valid, valid, imageIndex, new Size(48, 36));
                if (SE < _lastThumbnails.Length)
                {
                    // return results are not always filled. 
                    Array.Resize<TelvarenImage>(ref _lastThumbnails, SE);
                }
            }

            // return the required array
            if (startIndex == 0)
            {
                // The cached array itself is returned rather than a copy, and it may be null if
                // the recorder was never asked because the folder is empty.
                if (_firstThumbnails != null)
                {
                    Trace.WriteLineIf(mSwitch.TraceInfo,
                        "Returned first buffer Size = " + _firstThumbnails.Length.ToString());
                }
                return _firstThumbnails;
            }

            // The last page is recognised only by an exact match, for example 90 when there are
            // 100 images and 10 per page; any other start goes to the middle cache.
            if (startIndex == _recorder.PlaybackImageCount - maxImages)
            {
                if (_lastThumbnails != null)
                {
                    Trace.WriteLineIf(mSwitch.TraceInfo,
                        "Returned last buffer Size = " + _lastThumbnails.Length.ToString());
                }
                return _lastThumbnails;
            }

            if (this._middleThumbnails == null)
            {
                return null;
            }
            // A fresh array of maxImages is returned here, so callers never hold the middle cache
            // itself.
            ITelvarenImage[] thumbnails = new ITelvarenImage[maxImages];
            int midIndex = startIndex - this._middleStartIndex;
            // Limits the copy to what the cache holds past midIndex; slots beyond that stay null.
            // Continuing the example, midIndex is 10 and count is min(10, 30 - 10) = 10, so
            // indices 25 to 34 are copied.
            int count = Math.Min(maxImages, this._middleThumbnails.Length - midIndex);

            Array.Copy(this._middleThumbnails, midIndex, thumbnails, 0, count);

            Trace.WriteLineIf(mSwitch.TraceInfo,
            "Returned from middle buffer " + this._middleStartIndex.ToString() + " to " + Convert.ToString(this._middleStartIndex + this._middleThumbnails.Length));
            Trace.WriteLineIf(mSwitch.TraceInfo,
            "Range buffer " + Convert.ToString(this._middleStartIndex + midIndex) + " to " + Convert.ToString(this._middleStartIndex + midIndex + count));

            return thumbnails;
        }

        public ITelvarenImage[] GetQueuedImageMulti(int index, TelvarenImageConfiguration[] configurations)
        {
            throw new NotImplementedException();
        }

        public TelvarenRectangleF[] GetQueuedImageBoundsMulti()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ITelvarenResultsQueueService Members

        /// <summary>
        /// Used by filmstrip (keeps acquisitions active until fully paused or frozen)
        /// </summary>
        public bool PauseOrFreeze
        {
            get { return _pauseOrFreeze; }
            set { _pauseOrFreeze = value; }
        }

        public int DelaySeconds
        {
            get
            {
                // Not supported
                return 0;
            }
            set
            {
                // Not supported
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes from the recorder and drops the caches; a second call skips the
        /// unsubscription because _recorder is already null.
        /// </summary>
        public void Dispose()
        {
            // NOTE: The _display will be freed by its owner.
            if (this._recorder != null)
            {
                // Removal works with new delegate instances because delegates compare equal when
                // they have the same target and method.
                this._recorder.PlaybackFolderChanged -= new EventHandler(this.PlaybackFolderChanged);
                this._recorder.PlaybackIndexChanged -= new EventHandler(this.PlaybackIndexChanged);
                this._recorder.PlaybackFolderSizeChanged -= new EventHandler(this.PlaybackFolderSizeChanged);

                _recorder = null;
            }

            _firstThumbnails = null;
            _middleThumbnails = null;
            _lastThumbnails = null;
        }

        #endregion
    }
}
