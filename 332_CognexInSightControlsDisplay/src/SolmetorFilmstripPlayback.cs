/*
 * Adapts a display recorder to the filmstrip queue interface, turning its playback buffer into a
 * status array and its playback state into enabled or disabled navigation actions. The Recorder
 * setter is the main entry point: it disconnects the old recorder and connects the new one.
 * Connect subscribes to recorder and display events, and each event ends in UpdateResults,
 * UpdateControl, or both. UpdateResults rebuilds the status array, marking every entry as Pass, so
 * QueueSize follows the buffer count as of the last rebuild. The constructor builds the
 * shortcut-key map and theme colours, and Dispose drops the recorder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Math;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// A playback filmstrip queue.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ComSourceInterfaces("")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SolmetorFilmstripPlayback : ISolmetorFilmQueue
    {
        #region Public API

        /// <summary>
        /// Sets a recorder to playback and connects to it.
        /// </summary>
        public SolmetorInSightDisplayRecorder Recorder
        {
            get { return mRecorder; }
            // Disconnect clears mRecorder before the new value is stored, so assigning the same
            // recorder unsubscribes and then resubscribes. Assigning null leaves the queue
            // disconnected and already refreshed.
            set
            {
                // disconnect from current recorder
                if (mRecorder != null)
                {
                    Disconnect();
                }
                mRecorder = value;
                // connect to new recorder
                if (mRecorder != null)
                {
                    Connect();
                }
            }
        }

        /// <summary>
        /// Establish connection with the recorder.
        /// </summary>
        public void Connect()
        {
            // Call only while disconnected: each call adds every handler again, so a second
            // Connect makes each event fire its handler twice.
            if (mRecorder != null)
            {
                // attach events
                mRecorder.PlaybackFolderChanged += new EventHandler(OnPlaybackFolderChanged);
                // A change to the record folder rebuilds the results the same way as a change to
                // the playback folder.
                mRecorder.RecordFolderChanged += new EventHandler(OnPlaybackFolderChanged);
                mRecorder.PlaybackIndexChanged += new EventHandler(mRecorder_PlaybackIndexChanged);
                mRecorder.RecorderDisplay.PlayActiveChanged += new EventHandler(RecorderDisplay_PlayActiveChanged);
                mRecorder.RecorderDisplay.StateChanged += new EventHandler(RecorderDisplay_StateChanged);
                // InSightChanged shares the StateChanged handler, because both only require the
                // enabled state to be recomputed.
                mRecorder.RecorderDisplay.InSightChanged += new EventHandler(RecorderDisplay_StateChanged);
            }

            // The filmstrip is styled even with no recorder, so a filmstrip set before Connect is
            // styled the same way either way.
            if (mFilmstrip != null)
            {
                mFilmstrip.SummaryThemeColors = mFilmstripThemeColors;
                mFilmstrip.SummaryBarBold = true;
                mFilmstrip.SummaryHighlightFilled = true;
            }

            // Results are rebuilt before the control update, so the filmstrip has current statuses
            // when it is refreshed.
            UpdateResults();
            UpdateControl();
        }

        /// <summary>
        /// Drops connection with the recorder.
        /// </summary>
        public void Disconnect()
        {
            if (mRecorder != null)
            {
                // stop playback
                mRecorder.PlayActive = false;

                // detatch events
                mRecorder.PlaybackFolderChanged -= new EventHandler(OnPlaybackFolderChanged);
                mRecorder.RecordFolderChanged -= new EventHandler(OnPlaybackFolderChanged);
                mRecorder.PlaybackIndexChanged -= new EventHandler(mRecorder_PlaybackIndexChanged);
                if (mRecorder.RecorderDisplay != null)
                {
                    mRecorder.RecorderDisplay.PlayActiveChanged -= new EventHandler(RecorderDisplay_PlayActiveChanged);
                    mRecorder.RecorderDisplay.StateChanged -= new EventHandler(RecorderDisplay_StateChanged);
                    mRecorder.RecorderDisplay.InSightChanged -= new EventHandler(RecorderDisplay_StateChanged);
                }
            }
            // With mRecorder null, UpdateResults clears both arrays and UpdateControl disables
            // every action.
            mRecorder = null;

            // Runs even when no recorder was connected, so calling Disconnect also resets the
            // queue state.
            UpdateResults();
            UpdateControl();
        }

        #region ISolmetorFilmQueue Members

        /// <summary><see cref="ISolmetorFilmQueue.Play">See Base Class</see></summary>
        public SolmetorActionToggle Play
        {
            get { return _Play; }
        }

        /// <summary>
        /// Writes PlayActive and refreshes only when the state actually changes; a recorder must be
        /// connected.
        /// </summary>
        private void DoPlay()
        {
            if (!mRecorder.PlayActive)
            {
                mRecorder.PlayActive = true;
                UpdateControl();
            }
        }

        private void DontPlay()
        {
            if (mRecorder.PlayActive)
            {
                mRecorder.PlayActive = false;
                UpdateControl();
            }
        }

        /// <summary><see cref="ISolmetorFilmQueue.SelectedIndex">See Base Class</see></summary>
        public int SelectedIndex
        {
            get
            {
                // Returns -1 when no recorder is connected, the same value used for no selection.
                if (mRecorder != null)
                {
                    return mRecorder.PlaybackIndex;
                }
                return -1;
            }
            set
            {
                if (mRecorder != null)
                {
                    // Setting an index with no recorder is silently ignored; out-of-range values
                    // are filtered by SafeSetResultsIndex.
                    SafeSetResultsIndex(value);
                }
            }
        }

        /// <summary><see cref="ISolmetorFilmQueue.SupportsEdit">See Base Class</see></summary>
        public bool SupportsEdit
        {
            get { return mSupportEdit; }
        }

        /// <summary><see cref="ISolmetorFilmQueue.ThumbnailImages">See Base Class</see></summary>
        public Object[] ThumbnailImages
        {
            get { return mThumbnailImages; }
        }

        /// <summary><see cref="ISolmetorFilmQueue.ResultsStatus">See Base Class</see></summary>
        public Object[] ResultsStatus
        {
            get { return mResultsStatus; }
        }

        /// <summary><see cref="ISolmetorFilmQueue.SelectFirst">See Base Class</see></summary>
        [SolmetorShortcut(Keys.Home)]
        [SolmetorShortcut(Keys.Control | Keys.H)]
        public SolmetorAction SelectFirst
        {
            get { return _SelectFirst; }
        }

        private void DoSelectFirst()
        {
            mRecorder.PlayFirst();
        }

        /// <summary><see cref="ISolmetorFilmQueue.SelectLast">See Base Class</see></summary>
        [SolmetorShortcut(Keys.End)]
        [SolmetorShortcut(Keys.Control | Keys.E)]
        public SolmetorAction SelectLast
        {
            get { return _SelectLast; }
        }

        private void DoSelectLast()
        {
            mRecorder.PlayLast();
        }

        /// <summary><see cref="ISolmetorFilmQueue.SelectNext">See Base Class</see></summary>
        [SolmetorShortcut(Keys.Control | Keys.N)]
        public SolmetorAction SelectNext
        {
            get { return _SelectNext; }
        }

        private void DoSelectNext()
        {
            mRecorder.PlayNext();
        }

        /// <summary><see cref="ISolmetorFilmQueue.SelectPrevious">See Base Class</see></summary>
        [SolmetorShortcut(Keys.Control | Keys.P)]
        [SolmetorShortcut(Keys.Back)]
        public SolmetorAction SelectPrevious
        {
            get { return _SelectPrevious; }
        }

        private void DoSelectPrevious()
        {
            mRecorder.PlayPrevious();
        }

        /// <summary><see cref="ISolmetorFilmQueue.SelectNextPage">See Base Class</see></summary>
        [SolmetorShortcut(Keys.Next)]
        public SolmetorAction SelectNextPage
        {
            get { return _SelectNextPage; }
        }

        /// <summary>
        /// Moves the visible window and the selection forward by one page. For example, with
        /// QueueSize 20, 5 thumbnails shown, first thumbnail 12 and selection 14: the first
        /// thumbnail becomes max(0, min(15, 17)) = 15 and the selection becomes min(19, 19) = 19.
        /// The page size is at least 1 even when no thumbnails are shown.
        /// </summary>
        private void DoSelectNextPage()
        {
            if (SelectedIndex < (QueueSize - 1))
            {
                int pageSize = Math.Max(1, mFilmstrip.ThumbnailsDisplayed);
                mFilmstrip.FirstThumbnailIndex = Math.Max(0, Math.Min(QueueSize - mFilmstrip.ThumbnailsDisplayed,
                                                          mFilmstrip.FirstThumbnailIndex + pageSize));
                this.SafeSetResultsIndex(Math.Min(QueueSize - 1, SelectedIndex + pageSize));
            }
        }

        /// <summary><see cref="ISolmetorFilmQueue.SelectPrevPage">See Base Class</see></summary>
        [SolmetorShortcut(Keys.Prior)]
        public SolmetorAction SelectPrevPage
        {
            get { return _SelectPrevPage; }
        }

        /// <summary>
        /// Moves back one page, stopping at 0. For example, with first thumbnail 3, selection 2 and
        /// 5 thumbnails shown, both become 0.
        /// </summary>
        private void DoSelectPrevPage()
        {
            if (SelectedIndex > 0)
            {
                int pageSize = Math.Max(1, mFilmstrip.ThumbnailsDisplayed);
                mFilmstrip.FirstThumbnailIndex = Math.Max(0, mFilmstrip.FirstThumbnailIndex - pageSize);
                this.SafeSetResultsIndex(Math.Max(0, SelectedIndex - pageSize));
            }
        }

        /// <summary><see cref="ISolmetorFilmQueue.ClearQueue">See Base Class</see></summary>
        public SolmetorAction ClearQueue
        {
            get { return _ClearQueue; }
        }

        /// <summary>
        /// Editing the queue is not offered here: SupportsEdit stays false, and the clear, save and
        /// delete actions throw NotSupportedException.
        /// </summary>
        private void DoClearQueue()
        {
            throw new NotSupportedException();
        }

        /// <summary><see cref="ISolmetorFilmQueue.SaveQueue">See Base Class</see></summary>
        public SolmetorAction SaveQueue
        {
            get { return _SaveQueue; }
        }

        private void DoSaveQueue()
        {
            throw new NotSupportedException();
        }

        /// <summary><see cref="ISolmetorFilmQueue.DeleteSelectedItem">See Base Class</see></summary>
        public SolmetorAction DeleteSelectedItem
        {
            get { return _DeleteSelectedItem; }
        }

        private void DoDeleteSelectedItem()
        {
            throw new NotSupportedException();
        }

        /// <summary><see cref="ISolmetorFilmQueue.QueueSize">See Base Class</see></summary>
        public int QueueSize
        {
            get
            {
                // Counts the status array rather than the live buffer, so the size changes only
                // when UpdateResults runs.
                if (mResultsStatus != null)
                {
                    return mResultsStatus.Length;
                }
                return 0;
            }
        }

        /// <summary><see cref="ISolmetorFilmQueue.Filmstrip">See Base Class</see></summary>
        public SolmetorFilmstrip Filmstrip
        {
            get { return mFilmstrip; }
            set { mFilmstrip = value; }
        }

        /// <summary><see cref="ISolmetorFilmQueue.ProcessShortcutKeys">See Base Class</see></summary>
        public void ProcessShortcutKeys(KeyEventArgs e)
        {
            // The key map is the one returned by SolmetorAction.InitializeActionFields in the
            // constructor.
            SolmetorAction.ProcessShortcutKey(e.KeyData, this.mShortcutKeys);
        }

        /// <summary><see cref="ISolmetorFilmQueue.Enabled">See Base Class</see></summary>
        public bool Enabled
        {
            get { return mEnabled; }
            // The setter refreshes at once, so turning the queue off disables the filmstrip and
            // every action without waiting for a recorder event.
            set { mEnabled = value; UpdateControl(); }
        }

        /// <summary><see cref="ISolmetorFilmQueue.RequestThumbnailImagesUpdate">See Base Class</see></summary>
        public void RequestThumbnailImagesUpdate()
        {
            // Every thumbnail is requested at 48 by 36 pixels.
            System.Drawing.Size thumbSize = new System.Drawing.Size(48, 36);
            // With no recorder or an empty buffer, the previous thumbnail array is kept unchanged.
            if ((mRecorder != null) && // recorder is connected
                (mResultsStatus != null) && // there are results in the playback buffer
                (mResultsStatus.Length > 0)) // there is at least one result in the playback buffer
            {
                // get thumbnails for all results in the playback buffer
                try
                {
                    Telvaren.Imaging.Implementation.TelvarenImage[] images = new Telvaren.Imaging.Implementation.TelvarenImage[mResultsStatus.Length];
                    // Requests thumbnails for buffer entries 0 through Length - 1 into a
                    // preallocated array of the same length, passed by reference so it can be
                    // filled or replaced.
                    mRecorder.GetPlaybackThumbnails(ref images, 0, mResultsStatus.Length, thumbSize);
                    mThumbnailImages = images;
                }
                catch (Exception ex)
                {
                    // On failure, no thumbnails are shown rather than a partial set, and the error
                    // is only traced.
                    mThumbnailImages = null;
                    Trace.TraceError("Unable to get thumbnail images: " + ex.Message);
                }
            }
        }

        #endregion

        #region IDisposable Members
        /// <summary><see cref="IDisposable.Dispose">See base class</see></summary>
        public void Dispose()
        {
            // Assigning null goes through the Recorder setter, which disconnects and clears all
            // state.
            Recorder = null;
        }

        #endregion
        #endregion

        #region Private API

        /// <summary>
        /// Handles <see cref="SolmetorInSightDisplayRecorder.PlaybackFolderChanged">PlaybackFolderChanged</see>
        /// and <see cref="SolmetorInSightDisplayRecorder.RecordFolderChanged">RecordFolderChanged</see> events from recorder.
        /// </summary>
        /// <param name="sender">Recorder that raised event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnPlaybackFolderChanged(object sender, EventArgs e)
        {
            // Exceptions are traced and swallowed so they do not propagate back into the recorder
            // raising the event.
            try
            {
                this.UpdateResults();
                this.UpdateControl();
            }
            catch (Exception ex)
            {
                Trace.TraceError("PlaybackFolderChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Update the state of the GUI control (filmstrip) and commands.
        /// </summary>
        private void UpdateControl()
        {
            // Every capability starts false, so with no recorder or no display every navigation
            // action is disabled and Play is not activated.
            bool fSupportsPlayback = false;
            bool fSupportsNavigation = false;
            bool fSupportsNext = false;
            bool fSupportsPrevious = false;
            bool fSupportsLast = false;
            bool fSupportsFirst = false;
            bool fPlayingBack = false;

            if (mFilmstrip != null)
            {
                // The filmstrip follows the queue's Enabled flag alone, whatever the recorder
                // state.
                mFilmstrip.Enabled = mEnabled;
            }

            if (mRecorder != null)
            {
                if (mRecorder.RecorderDisplay != null)
                {
                    // Without an Edit object both playback and navigation stay false, which in
                    // turn disables first, last, next and previous.
                    if (mRecorder.RecorderDisplay.Edit != null)
                    {
                        fSupportsPlayback = mRecorder.RecorderDisplay.CanPlay && mRecorder.RecorderDisplay.Edit.ImagePlaybackAllowed;
                        fSupportsNavigation = mRecorder.RecorderDisplay.Edit.ImageNavigationAllowed;
                    }
                    fSupportsFirst = (mRecorder.RecorderDisplay.CanPlayFirst && fSupportsNavigation);
                    fSupportsLast = (mRecorder.RecorderDisplay.CanPlayLast && fSupportsNavigation);
                    fSupportsNext = (mRecorder.RecorderDisplay.CanPlayNext && fSupportsNavigation);
                    fSupportsPrevious = (mRecorder.RecorderDisplay.CanPlayPrevious && fSupportsNavigation);
                    fPlayingBack = mRecorder.PlayActive;
                }
            }

            // Activated mirrors PlayActive even while the queue is disabled.
            Play.Activated = fPlayingBack;

            // Each step action is disabled during playback, so manual navigation cannot compete
            // with the running playback.
            SolmetorAction.SetEnabled(SelectFirst, fSupportsFirst && !fPlayingBack && mEnabled);
            SolmetorAction.SetEnabled(SelectLast, fSupportsLast && !fPlayingBack && mEnabled);
            SolmetorAction.SetEnabled(SelectNext, fSupportsNext && !fPlayingBack && mEnabled);
            SolmetorAction.SetEnabled(SelectPrevious, fSupportsPrevious && !fPlayingBack && mEnabled);

            // The page actions reuse the next and previous capabilities, since they move in the
            // same directions.
            SolmetorAction.SetEnabled(SelectNextPage, fSupportsNext && !fPlayingBack && mEnabled);
            SolmetorAction.SetEnabled(SelectPrevPage, fSupportsPrevious && !fPlayingBack && mEnabled);

            // Play does not depend on fPlayingBack, so it stays enabled during playback and can be
            // toggled off.
            SolmetorAction.SetEnabled(Play, fSupportsPlayback && mEnabled);
        }

        /// <summary>
        /// True only for the Full and Protected access levels.
        /// </summary>
        private bool IsFullOrProtected(SolmetorInSightSecurityAccess access)
        {
            return access == SolmetorInSightSecurityAccess.Full ||
                      access == SolmetorInSightSecurityAccess.Protected;
        }

        /// <summary>
        /// Update results status objects using the number of results in the playback buffer.
        /// </summary>
        private void UpdateResults()
        {
            int numResults = 0;
            if (mRecorder != null)
            {
                // The buffer is read directly, so a connected recorder must have a non-null
                // PlaybackBuffer.
                numResults = mRecorder.PlaybackBuffer.Count;

                // A new array is built on each call, with one entry per buffered result; an empty
                // buffer gives an empty array rather than null.
                mResultsStatus = new SolmetorPlaybackResultStatus[numResults];

                for (int i = 0; i < numResults; ++i)
                {
                    // Every entry is given the Pass level; no per-result status is read from the
                    // recorder.
                    mResultsStatus[i] = new SolmetorPlaybackResultStatus(TelvarenStatusLevel.Pass);
                }
            }
            else
            {
                // Thumbnails are cleared only when disconnected; a reconnect or folder change
                // keeps the old thumbnails until the next RequestThumbnailImagesUpdate.
                mResultsStatus = null;
                mThumbnailImages = null;
            }

            if (mFilmstrip != null)
            {
                // Lets the filmstrip re-read QueueSize and ResultsStatus after the rebuild.
                mFilmstrip.UpdateStatus();
            }
        }

        /// <summary>
        /// Set the playback buffer index with exception handling.
        /// </summary>
        /// <param name="index">Index</param>
        private void SafeSetResultsIndex(int index)
        {
            try
            {
                // Accepts -1, meaning no selection, up to QueueSize - 1, and skips the write when
                // the index is unchanged. For example, with QueueSize 10, 10 is ignored silently.
                // A null recorder throws inside the try and is only traced.
                if (((index >= -1) && (index < this.QueueSize)) && (mRecorder.PlaybackIndex != index))
                {
                    mRecorder.PlaybackIndex = index;
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("Exception setting ResultsIndex: " + e.Message);
            }
        }

        void mRecorder_PlaybackIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the filmstrip selection in step with the recorder's index; a null
                // filmstrip throws here and is only traced.
                mFilmstrip.SelectedIndex = mRecorder.PlaybackIndex;
                UpdateControl();
            }
            catch (Exception ex)
            {
                Trace.TraceError("PlaybackIndexChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Display state and InSight changes affect only the action states, so the results are left
        /// untouched.
        /// </summary>
        private void RecorderDisplay_StateChanged(object sender, EventArgs e)
        {
            this.UpdateControl();
        }

        /// <summary>
        /// Refreshing here makes Play.Activated and the navigation actions follow playback started
        /// or stopped outside this class.
        /// </summary>
        void RecorderDisplay_PlayActiveChanged(object sender, EventArgs e)
        {
            this.UpdateControl();
        }
        #endregion Private API

        #region Action Members
        #region Public API
        /// <summary>
        /// Unlike the other action fields, the Play field is not readonly.
        /// </summary>
        private SolmetorActionToggle _Play;
        private readonly SolmetorAction _SelectFirst;
        private readonly SolmetorAction _SelectLast;
        private readonly SolmetorAction _SelectNext;
        private readonly SolmetorAction _SelectPrevious;
        private readonly SolmetorAction _SelectNextPage;
        private readonly SolmetorAction _SelectPrevPage;
        private readonly SolmetorAction _ClearQueue;
        private readonly SolmetorAction _SaveQueue;
        private readonly SolmetorAction _DeleteSelectedItem;
        #endregion
        #endregion Action Members

        #region Private Fields
        private Telvaren.Imaging.Implementation.TelvarenImage[] mThumbnailImages = null;
        private SolmetorPlaybackResultStatus[] mResultsStatus = null;
        /// <summary>
        /// Maps shortcut keys to actions; built once in the constructor and used by
        /// ProcessShortcutKeys.
        /// </summary>
        private Hashtable mShortcutKeys;
        private SolmetorFilmstrip mFilmstrip = null;
        /// <summary>
        /// Starts enabled, so the actions depend only on the recorder until Enabled is set to
        /// false.
        /// </summary>
        private bool mEnabled = true;
        private SolmetorInSightDisplayRecorder mRecorder = null;
        private bool mSupportEdit = false;
        #endregion Private Fields

        /// <summary>
        /// Construct a film queue connected to the specified filmstrip control.
        /// </summary>
        public SolmetorFilmstripPlayback(SolmetorFilmstrip _filmstrip)
            : this()
        {
            // initialize control connection with filmstrip.
            mFilmstrip = _filmstrip;
        }

        #region Construction
        /// <summary>
        /// Construct a playback queue object.
        /// </summary>
        public SolmetorFilmstripPlayback()
        {
            // initialize the goo internals
            mFilmstrip = null;
            mRecorder = null;
            // The map is built from this instance, so the action properties and their shortcut
            // attributes take part in it.
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);

            // Four colours are prepared here and assigned to the filmstrip's summary theme in
            // Connect.
            mFilmstripThemeColors = new TelvarenColor[4];
            mFilmstripThemeColors[0] = TelvarenColors.Black;
            mFilmstripThemeColors[1] = TelvarenColors.DarkGreen;
            mFilmstripThemeColors[2] = TelvarenColors.Amber;
            mFilmstripThemeColors[3] = TelvarenColors.Black;
        }
        #endregion Construction

        #region Private Fields
        /// <summary>
        /// Filled in the constructor and only read by Connect.
        /// </summary>
        private TelvarenColor[] mFilmstripThemeColors;
        #endregion
    }
}
