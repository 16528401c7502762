/*
 * Keeps a filmstrip's playback controls in step with a display recorder. The class subscribes to
 * recorder and display events and rebuilds a per-entry result status array when the playback
 * buffer count changes. It then recomputes which navigation actions are enabled. Setting Recorder
 * runs Disconnect on the old recorder and Connect on the new one. Navigation actions call into the
 * recorder, and the page actions also scroll the filmstrip's first visible thumbnail. QueueSize
 * comes from the status array, so index checks depend on UpdateResults having run. Dispose
 * releases the recorder and disposes the actions held in the shortcut table.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Controls.Filmstrip
{
    /// <summary>
    /// Class used by SolmetorFilmstrip to manage playback control
    /// </summary>
    [Guid("FB4BA2C3-0E08-46BD-AD54-68B56D86ACD8")]
    [ComSourceInterfaces("")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class SolmetorFilmstripPlayback : ISolmetorFilmQueue, IDisposable
    {
        /// <summary>
        /// Holds only the range fetched by the latest RequestThumbnailImagesUpdate call. It is set
        /// to null when there is no recorder or when fetching fails.
        /// </summary>
        private TelvarenImage[] mThumbnailImages;
        /// <summary>
        /// Holds one status per playback buffer entry. Its length is what QueueSize reports, and
        /// every entry is created as Pass.
        /// </summary>
        private SolmetorPlaybackResultStatus[] mResultsStatus;
        /// <summary>
        /// Maps key data to actions. ProcessShortcutKeys looks up keys here, and Dispose disposes
        /// the actions stored as values.
        /// </summary>
        private Hashtable mShortcutKeys;
        private SolmetorFilmstrip mFilmstrip;
        private SolmetorInSightDisplayRecorder mRecorder;
        private bool mSupportEdit;
        /// <summary>
        /// Holds four colors that Connect hands to the filmstrip's SummaryThemeColors.
        /// </summary>
        private readonly TelvarenColor[] mFilmstripThemeColors;
        /// <summary>
        /// Chains to the parameterless constructor so the action fields and shortcut table exist
        /// before the filmstrip is stored.
        /// </summary>
        public SolmetorFilmstripPlayback(SolmetorFilmstrip _filmstrip):this()
        {
            this.mFilmstrip = _filmstrip;
        }
        public SolmetorFilmstripPlayback()
        {
            mFilmstrip = null;
            mRecorder = null;
            // The action fields are created here, and the shortcut table is built from the
            // SolmetorShortcut attributes on the action properties.
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);

            // set the colors on the summary bar of the filmstrip 
            // This is passed to the filmstrip.SummaryThemeColors property.   
            // -for playback the summary colors are the same as the run colors. 
            mFilmstripThemeColors = new TelvarenColor[4];
            mFilmstripThemeColors[0] = TelvarenColors.Black;     // for thumbnails, this is the text color under thumbnail
            mFilmstripThemeColors[1] = TelvarenColors.DarkGreen;
            mFilmstripThemeColors[2] = TelvarenColors.Amber;
            mFilmstripThemeColors[3] = TelvarenColors.Black;
        }


        /// <summary>
        /// Handles both PlaybackFolderChanged and RecordFolderChanged. Exceptions are traced so
        /// they do not propagate back into the recorder that raised the event.
        /// </summary>
        private void OnPlaybackFolderChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateResults();
                UpdateControl();
            }
            catch ( Exception ex )
            {
                Trace.TraceError("PlaybackFolderChanged: " + ex.Message);
            }
        }
        /// <summary>
        /// Acts as a master switch. It is pushed to the filmstrip's Enabled and ANDed into every
        /// action's enabled state.
        /// </summary>
        private bool mEnabled = true;
        /// <summary>
        /// All flags start false, so with no recorder or no display every action is disabled and
        /// Play is not activated. While playing, the navigation actions are disabled, but Play's
        /// enabled state does not depend on activated. For example, with CanPlayNext and navigation
        /// allowed, not playing and mEnabled true, both SelectNext and SelectNextPage become
        /// enabled.
        /// </summary>
        private void UpdateControl()
        {
            bool play = false;
            bool enablenav = false;
            bool enablenext = false;
            bool enableprevious = false;
            bool enablefirst = false;
            bool enablelast = false;
            bool activated = false;
            if(this.mFilmstrip != null)
            {
                this.mFilmstrip.Enabled =this.mEnabled;
            }

            if( mRecorder != null && mRecorder.RecorderDisplay != null )
            {
                if( mRecorder.RecorderDisplay.Edit != null )
                {
                    // When Edit is null, play and enablenav stay false. Every first, last, next
                    // and previous flag below is therefore false too.
                    play = mRecorder.RecorderDisplay.CanPlay && mRecorder.RecorderDisplay.Edit.ImagePlaybackAllowed;
                    enablenav = mRecorder.RecorderDisplay.Edit.ImageNavigationAllowed;
                }

                enablefirst = mRecorder.RecorderDisplay.CanPlayFirst && enablenav;
                enablelast = mRecorder.RecorderDisplay.CanPlayLast && enablenav;
                enablenext = mRecorder.RecorderDisplay.CanPlayNext && enablenav;
                enableprevious = mRecorder.RecorderDisplay.CanPlayPrevious && enablenav;

                activated = mRecorder.PlayActive;
            }

            Play.Activated = activated;
            SolmetorAction.SetEnabled(Play, play && this.mEnabled);
            SolmetorAction.SetEnabled(SelectFirst, enablefirst && !activated && this.mEnabled);
            SolmetorAction.SetEnabled(SelectLast, enablelast && !activated && this.mEnabled);
            SolmetorAction.SetEnabled(SelectNext, enablenext && !activated && this.mEnabled);
            SolmetorAction.SetEnabled(SelectPrevious, enableprevious && !activated && this.mEnabled);
            // The page actions reuse the next and previous flags, because paging is only checked
            // against single-step availability.
            SolmetorAction.SetEnabled(SelectNextPage, enablenext && !activated && this.mEnabled);
            SolmetorAction.SetEnabled(SelectPrevPage, enableprevious && !activated && this.mEnabled);
        }


        /// <summary>
        /// The array is reallocated only when the buffer count differs. A folder change that keeps
        /// the same count leaves the statuses alone and skips UpdateStatus. For example, a buffer
        /// going from 10 to 12 entries gives a new 12-entry all-Pass array and notifies the
        /// filmstrip. Without a recorder, both statuses and thumbnails are cleared and the
        /// filmstrip is notified.
        /// </summary>
        private void UpdateResults()
        {
            int count = 0;
            bool newstatus = false;

            // update results status from new recorder
            if( mRecorder != null )
            {
                count = mRecorder.PlaybackBuffer.Count;

                // update the result status and thumbnail bitmap collections           
                if( mResultsStatus == null || mResultsStatus.Length != count )
                {
                    // update results
                    mResultsStatus = new SolmetorPlaybackResultStatus[count];
                    for( int index = 0; index < count; index++ )
                    {
                        // No per-entry result is read here; every slot is filled with Pass.
                        mResultsStatus[index] = new SolmetorPlaybackResultStatus(TelvarenStatusLevel.Pass);
                    }

                    newstatus = true;
                }
            }
            else
            {
                // clear out results and thumbnails
                mResultsStatus = null;
                mThumbnailImages = null;
                newstatus = true;
            }

            // update the filmstrip if results have been updated
            if( mFilmstrip != null && newstatus )
            {
                mFilmstrip.UpdateStatus();
            }
        }
        /// <summary>
        /// Accepts indices from -1 to QueueSize - 1 and silently ignores anything else. When
        /// QueueSize is 0, only -1 passes. Exceptions from the recorder are traced, not thrown.
        /// </summary>
        private void SafeSetResultsIndex(int index)
        {
            try
            {
                // if this value is set when the device is offline, all actions (even going online) will generate an exception
                if( index >= -1 && index < QueueSize )
                {
                    this.mRecorder.PlaybackIndex = index;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Exception setting ResultsIndex: " + ex.Message);
            }
        }
        /// <summary>
        /// Gets/Sets the underlying recorder associated with this filmstrip
        /// </summary>
        public SolmetorInSightDisplayRecorder Recorder
        {
            get { return mRecorder; }
            // The old recorder is disconnected first, so its handlers are removed and its playback
            // stopped. Disconnect also nulls mRecorder before the new value is stored.
            set
            {
                if( mRecorder != null )
                {
                    Disconnect();
                }
                mRecorder = value;
                if( mRecorder != null )
                {
                    Connect();
                }
            }
        }
        /// <summary>
        /// Handlers are added on every call, so call it once per recorder. The Recorder setter
        /// already does this. Display handlers are attached only if RecorderDisplay exists at this
        /// moment.
        /// </summary>
        public void Connect()
        {
            // listen for device sequence changes
            if( mRecorder != null )
            {
                mRecorder.PlaybackFolderChanged += new System.EventHandler(this.OnPlaybackFolderChanged);
                mRecorder.RecordFolderChanged += new System.EventHandler(this.OnPlaybackFolderChanged);
                mRecorder.PlaybackIndexChanged += new System.EventHandler(this.mRecorder_PlaybackIndexChanged);
                if( mRecorder.RecorderDisplay != null )
                {
                    mRecorder.RecorderDisplay.PlayActiveChanged += new System.EventHandler(RecorderDisplay_PlayActiveChanged);
                    mRecorder.RecorderDisplay.StateChanged += new SolmetorDisplayStateChangedEventHandler(RecorderDisplay_StateChanged);
                    // InSightChanged is routed to the same handler as StateChanged, so both
                    // trigger a full refresh.
                    mRecorder.RecorderDisplay.InSightChanged += new System.EventHandler(RecorderDisplay_StateChanged);
                }
            }

            // configure filmstrip
            if( mFilmstrip != null )
            {
                // The filmstrip is only styled if it was assigned before Connect runs.
                mFilmstrip.SummaryThemeColors = mFilmstripThemeColors;
                mFilmstrip.SummaryBarBold = true;
                mFilmstrip.SummaryHighlightFilled = true;
            }

            // Refreshes immediately so results and action states reflect the new recorder without
            // waiting for its first event.
            this.UpdateResults();
            this.UpdateControl();
        }

        void RecorderDisplay_StateChanged(object sender, EventArgs e)
        {
            this.UpdateResults();
            this.UpdateControl();
        }

        /// <summary>
        /// Mirrors the recorder's index into the filmstrip selection, then refreshes. Exceptions
        /// are traced rather than thrown.
        /// </summary>
        private void mRecorder_PlaybackIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.mFilmstrip.SelectedIndex = this.mRecorder.PlaybackIndex;
                this.UpdateResults();
                this.UpdateControl();
            }
            catch (Exception ex)
            {
                Trace.TraceError("PlaybackIndexChanged: " + ex.Message);
            }
        }

        void RecorderDisplay_PlayActiveChanged(object sender, EventArgs e)
        {
            this.UpdateControl();
        }

        /// <summary>
        /// Stops playback before unhooking. Removing handlers with new delegate instances works
        /// because delegates compare equal by target and method. Nulling the recorder and
        /// refreshing then clears the results and disables every action.
        /// </summary>
        public void Disconnect()
        {
            if( mRecorder != null )
            {
                mRecorder.PlayActive = false;

                mRecorder.PlaybackFolderChanged -= new System.EventHandler(this.OnPlaybackFolderChanged);
                mRecorder.RecordFolderChanged -= new System.EventHandler(this.OnPlaybackFolderChanged);
                mRecorder.PlaybackIndexChanged -= new EventHandler(mRecorder_PlaybackIndexChanged);
                if( mRecorder.RecorderDisplay != null )
                {
                    mRecorder.RecorderDisplay.PlayActiveChanged -= new System.EventHandler(this.RecorderDisplay_PlayActiveChanged);
                    mRecorder.RecorderDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(RecorderDisplay_StateChanged);
                    mRecorder.RecorderDisplay.InSightChanged -= new System.EventHandler(this.RecorderDisplay_StateChanged);
                }
            }

            mRecorder = null;
            this.UpdateResults();
            this.UpdateControl();
        }


        #region SolmetorActions
        private readonly SolmetorActionToggle _Play;               // Play the current queue
        public SolmetorActionToggle Play { get { return _Play; } }
        /// <summary>
        /// Acts only on a state change, so repeated triggers do not reset PlayActive or refresh
        /// needlessly. DontPlay below follows the same rule.
        /// </summary>
        private void DoPlay()
        {
            if( mRecorder != null && !mRecorder.PlayActive )
            {
                mRecorder.PlayActive = true;
                this.UpdateControl();
            }
        }
        private void DontPlay()
        {
            if( mRecorder != null && mRecorder.PlayActive )
            {
                mRecorder.PlayActive = false;
                this.UpdateControl();
            }
        }

        /// <summary>
        /// Returns -1 without a recorder. The setter is ignored without a recorder and otherwise
        /// goes through the range check in SafeSetResultsIndex.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if( mRecorder != null )
                {
                    return mRecorder.PlaybackIndex;
                }
                return -1;
            }
            set
            {
                if( mRecorder != null )
                {
                    SafeSetResultsIndex(value);
                }
            }
        }

        public bool SupportsEdit
        {
            get { return mSupportEdit; }
        }

        /// <summary>
        /// Builds a new wrapper array on each read. It returns null when no thumbnails have been
        /// fetched.
        /// </summary>
        public ISolmetorFilmstripImage[] ThumbnailImages
        {
            get
            {
                SolmetorFilmstripImage[] images = null;
                if( mThumbnailImages != null )
                {
                    images = new SolmetorFilmstripImage[mThumbnailImages.Length];
                    for( int index = 0; index < images.Length; index++ )
                    {
                        images[index] = new SolmetorFilmstripImage(mThumbnailImages[index]);
                    }
                }
                return images;
            }
        }

        /// <summary>
        /// Wraps each status in a new object on each read. It returns null when there is no
        /// recorder.
        /// </summary>
        public ISolmetorFilmstripResultStatus[] ResultsStatus
        {
            get
            {
                SolmetorFilmstripResultStatus[] status = null;
                if( mResultsStatus != null )
                {
                    status = new SolmetorFilmstripResultStatus[mResultsStatus.Length];
                    for( int index = 0; index < status.Length; index++ )
                    {
                        status[index] = new SolmetorFilmstripResultStatus(mResultsStatus[index]);
                    }
                }
                return status;
            }
        }

        private readonly SolmetorAction _SelectFirst;               // Home & ^H 
        [SolmetorShortcut(Keys.Home)]
        [SolmetorShortcut(Keys.H | Keys.Control)]
        public SolmetorAction SelectFirst { get { return _SelectFirst; } }
        private void DoSelectFirst()
        {
            mRecorder.PlayFirst();
        }

        private readonly SolmetorAction _SelectLast;                // End & ^E
        [SolmetorShortcut(Keys.End)]
        [SolmetorShortcut(Keys.E | Keys.Control)]
        public SolmetorAction SelectLast { get { return _SelectLast; } }
        private void DoSelectLast()
        {
            mRecorder.PlayLast();
        }

        private readonly SolmetorAction _SelectNext;                // ^N  
        [SolmetorShortcut(Keys.N | Keys.Control)]
        public SolmetorAction SelectNext { get { return _SelectNext; } }
        private void DoSelectNext()
        {
            mRecorder.PlayNext();
        }

        private readonly SolmetorAction _SelectPrevious;            // Backspace & ^P   
        [SolmetorShortcut(Keys.Back)]
        [SolmetorShortcut(Keys.P | Keys.Control)]
        public SolmetorAction SelectPrevious { get { return _SelectPrevious; } }
        private void DoSelectPrevious()
        {
            mRecorder.PlayPrevious();
        }

        private readonly SolmetorAction _SelectNextPage;              // PageDown
        [SolmetorShortcut(Keys.PageDown)]
        public SolmetorAction SelectNextPage { get { return _SelectNextPage; } }
        /// <summary>
        /// Does nothing on the last entry. The increment is at least 1, even if the filmstrip
        /// reports zero thumbnails displayed.
        /// </summary>
        private void DoSelectNextPage()
        {
            if( SelectedIndex < QueueSize - 1 )
            {
                // move full thumbnail page if that page is not already displayed
                int increment = Math.Max(1, this.mFilmstrip.ThumbnailsDisplayed );

                // The first visible thumbnail is clamped so a full page stays in view at the end.
                // For example, with QueueSize 20, 8 thumbnails shown and FirstThumbnailIndex 10,
                // this gives min(12, 18), which is 12. The result is never below 0, even when
                // the queue holds fewer entries than are shown.
                this.mFilmstrip.FirstThumbnailIndex = Math.Max(0, Math.Min(QueueSize - this.mFilmstrip.ThumbnailsDisplayed, this.mFilmstrip.FirstThumbnailIndex + increment));
                // Moves the selection by one page, capped at the last entry. For example, index 17
                // in a queue of 20 with 8 shown gives min(19, 25), which is 19.
                this.SafeSetResultsIndex(Math.Min(QueueSize - 1, this.SelectedIndex + increment));
            }
        }

        private readonly SolmetorAction _SelectPrevPage;            // PageUp    
        [SolmetorShortcut(Keys.PageUp)]
        public SolmetorAction SelectPrevPage { get { return _SelectPrevPage; } }
        /// <summary>
        /// Does nothing at index 0 or below. For example, with FirstThumbnailIndex 3, SelectedIndex
        /// 5 and 8 shown, both values clamp to 0.
        /// </summary>
        private void DoSelectPrevPage()
        {
            if( SelectedIndex > 0 )
            {
                // move full thumbnail page if that page is not already displayed
                int increment = Math.Max(1, this.mFilmstrip.ThumbnailsDisplayed);

                this.mFilmstrip.FirstThumbnailIndex = Math.Max(0, this.mFilmstrip.FirstThumbnailIndex - increment);
                this.SafeSetResultsIndex(Math.Max(0, this.SelectedIndex - increment));
            }
        }

        private readonly SolmetorAction _ClearQueue;                // delete queue 
        public SolmetorAction ClearQueue { get { return _ClearQueue; } }
        private void DoClearQueue() { throw new NotSupportedException(); }

        private readonly SolmetorAction _SaveQueue;                 // save queue
        public SolmetorAction SaveQueue { get { return _SaveQueue; } }
        private void DoSaveQueue() { throw new NotSupportedException(); }

        private readonly SolmetorAction _DeleteSelectedItem;        // Delete selected item from queue
        public SolmetorAction DeleteSelectedItem { get { return _DeleteSelectedItem; } }
        private void DoDeleteSelectedItem() { throw new NotSupportedException(); }

        /// <summary>
        /// Reads the status array rather than the playback buffer. It is 0 until UpdateResults has
        /// run with a recorder.
        /// </summary>
        public int QueueSize
        {
            get
            {
                if( mResultsStatus != null )
                {
                    return mResultsStatus.Length;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the filmstrip control associated with this control
        /// </summary>
        public SolmetorFilmstrip Filmstrip
        {
            get { return mFilmstrip; }
            set { mFilmstrip = value; }
        }

        /// <summary>
        /// KeyData includes modifier keys, so Ctrl+H matches the entry registered as Keys.H |
        /// Keys.Control.
        /// </summary>
        public void ProcessShortcutKeys(KeyEventArgs e)
        {
            SolmetorAction.ProcessShortcutKey(e.KeyData, this.mShortcutKeys);
        }

        #region IPM_FilmQueue
        /// <summary>
        /// Gets or sets whether this camera filmstrip controls are enabled
        /// </summary>
        public bool Enabled
        {
            get { return this.mEnabled; }
            // Setting the value refreshes the filmstrip and action states right away.
            set
            {
                this.mEnabled = value;
                this.UpdateControl();
            }
        }


        /// <summary>
        /// Returns at once when count is 0. Thumbnails are fetched only when statuses exist and are
        /// non-empty. The result replaces mThumbnailImages with just the requested range, so
        /// ThumbnailImages positions are relative to index, not to the queue start.
        /// </summary>
        public void RequestThumbnailImagesUpdate(int index, int count, int imageIndex)
        {
            if( count == 0 )
                return;

            // thumbnail size
            Size thumbSize = new Size(48, 36);

            if( mRecorder != null )
            {
                if( mResultsStatus != null && mResultsStatus.Length > 0 )
                {
                    try
                    {
                        TelvarenImage[] thumbImages = new TelvarenImage[count];
                        // The array is passed by reference, and whatever the recorder leaves in it
                        // is stored.
                        mRecorder.GetPlaybackThumbnails(ref thumbImages, index, count, thumbSize);
                        mThumbnailImages = thumbImages;
                    }
                    catch (Exception ex)
                    {
                        // On failure the old thumbnails are dropped rather than kept.
                        mThumbnailImages = null;
                        Trace.TraceError("Unable to get thumbnail images: " + ex.Message);
                    }
                }
            }
        }
        #endregion
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Set once cleanup has run, so repeated Dispose calls and a later finalizer run do
        /// nothing.
        /// </summary>
        private bool disposed = false;
        public void Dispose()
        {
            this.Dispose(true);
        }
        /// <summary>
        /// When disposing is true, managed resources are released; either way, the object is marked
        /// disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if( !this.disposed )
            {
                if( disposing )
                {
                    // Goes through the Recorder setter, so Disconnect unhooks the events and stops
                    // playback.
                    this.Recorder = null;
                    // Disposes only the table values that are SolmetorAction instances; the table
                    // is then cleared and released.
                    foreach( DictionaryEntry entry in this.mShortcutKeys )
                    {
                        SolmetorAction action = entry.Value as SolmetorAction;
                        if( action != null )
                        {
                            action.Dispose();
                        }
                    }
                    this.mShortcutKeys.Clear();
                    this.mShortcutKeys = null;
                }
                this.disposed = true;
                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// Passes false so the recorder and actions are not touched from the finalizer thread.
        /// </summary>
        ~SolmetorFilmstripPlayback()
        {
            this.Dispose(false);
        }
        #endregion
    }
}
