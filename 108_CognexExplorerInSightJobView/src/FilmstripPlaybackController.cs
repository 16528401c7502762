#region Using directives
using System;
using System.Resources;

using Cognex.Explorer.Framework;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Framework;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls;
using Cognex.InSight.Internal;
using System.Diagnostics;
#endregion Using directives

namespace Cognex.Explorer.InSight.JobView
{
  #region FilmstripPlaybackController class
  /// <summary>
  /// Class for control logic involving the filmstrip control.
  /// </summary>
	public class FilmstripPlaybackController : IFilmstripController
	{
    #region Constructors

    /// <summary>
    /// Default constructor.
    /// </summary>
    public FilmstripPlaybackController(IFilmstripView view)
    {
      mView = view;
    }

    #endregion

    #region Public methods
    /// <summary>
    /// Dispose method.
    /// </summary>
    public void Dispose()
    {
      // The results service is released before the InSight handler is removed, so a state change
      // arriving mid-teardown cannot rebuild a service that is then leaked.
      DiscardService();
      if (mInSight != null)
      {
        // Each handler removed here was added in the InSight or Display setter; removing a
        // delegate that was never added does nothing, so calling Dispose twice does no harm.
        mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
      }
      mInSight = null;
      if (mDisplay != null)
      {
        mDisplay.InSightChanged -= new EventHandler(Display_InSightChanged);
        mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
        mDisplay.PlayActiveChanged -= new EventHandler(Display_PlayActiveChanged);        
        mDisplay.ConnectedChanged -= new EventHandler(mDisplay_ConnectedChanged);
      }
      mDisplay = null;
      mStatus = null;
    }

    /// <summary>
    /// Returns whether the recorded results can be played back.
    /// </summary>
    public bool PlaybackAllowed
    {
      // Null until a display is assigned; callers get false rather than an exception while no
      // display is attached.
      get { return mDisplay != null && mDisplay.Recorder.PlaybackAllowed; }
    }

    #endregion

    #region Private properties

    /// <summary>
    /// The Display.InSight property.
    /// </summary>
    private SolmetorInSight InSight
    {
      get { return mInSight; }
      set
      {
        // Assigning the same instance returns early, so handlers are never attached twice and the
        // service is not rebuilt for no reason.
        if (mInSight == value)
          return;

        if (mInSight != null)
        {
          // The old instance's service is discarded before the field changes, because GetService
          // and DiscardService act on whatever mInSight holds at the time.
          DiscardService();
          mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
        }
        mInSight = value;        
        if (mInSight != null)
        {
          // GetService reads mInSight.State, so it must run after the field is assigned and is
          // reached only with a non-null instance.
          GetService();
          mInSight.StateChanged += new SolmetorStateChangedEventHandler(mInSight_StateChanged);          
        }
        UpdateToolbar();
      }
    }
    #endregion

    #region Event handlers

    /// <summary>
    /// StateChanged event handler for the InSight instance.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      // Any state other than NoExplorer builds a fresh service; GetService discards the old one
      // first, so repeated state changes never stack handlers.
      if (mInSight.State != SolmetorInSightState.NoExplorer)
        GetService();
      else
        DiscardService();
    }

    /// <summary>
    /// ResultQueueStatus event handler.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ResultsQueueService_StatusChanged(object sender, EventArgs e)
    {
      // While disconnected, queue events are dropped; the Connected setter refreshes and freezes
      // the queue when the connection returns.
      if (!mConnected)
        return;

      // The view hears about a size change only when MaxQueueSize differs from the last seen
      // value; mPrevQueueSize starts at 0, so the first nonzero size always counts as a change.
      if (mResultsQueueService.MaxQueueSize != mPrevQueueSize)
      {
        mPrevQueueSize = mResultsQueueService.MaxQueueSize;
        mView.QueueSizeChanged();
      }
      // The status snapshot is taken before QueueStatusChanged, so the view reads the new status
      // when it handles the notification.
      mStatus = mResultsQueueService.GetStatus();
      mView.QueueStatusChanged();
      UpdateToolbar();
    }

    /// <summary>
    /// Event handler for the ResultsIndexChanged event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ResultsQueueService_ResultsIndexChanged(object sender, EventArgs e)
    {
      if (!mConnected)
        return;

      mView.UpdateFilmstrip();
      UpdateToolbar();
    }

    /// <summary>
    /// Event handler for the QueuePausedChanged event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ResultsQueueService_PausedChanged(object sender, EventArgs e)
    {
      if (!mConnected)
        return;
      UpdateToolbar();
    }

    /// <summary>
    /// Event handler for the QueueFrozenChanged event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ResultsQueueService_FrozenChanged(object sender, EventArgs e)
    {
      if (!mConnected)
        return;
      UpdateToolbar();
    }
    
    #endregion

    #region Private methods

    /// <summary>
    /// Updates the ResultsQueueService by retrieving status and attaching to events.
    /// </summary>
    private void GetService()
    {
      // Drops any earlier service and its handlers first, so each call leaves at most one live
      // service.
      DiscardService();
      // Reads mInSight.State with no null check; callers must call this only when an InSight
      // instance is set.
      if (mInSight.State != SolmetorInSightState.NoExplorer)
      {
        // The playback service is built on the display, not on the InSight instance, so the
        // display must already be assigned.
        mResultsQueueService = new SolmetorInSightPlayback(mDisplay);
        if (mResultsQueueService != null)
        {
          mResultsQueueService.FrozenChanged += new EventHandler(ResultsQueueService_FrozenChanged);
          mResultsQueueService.PausedChanged += new EventHandler(ResultsQueueService_PausedChanged);
          mResultsQueueService.ResultsIndexChanged += new EventHandler(ResultsQueueService_ResultsIndexChanged);
          mResultsQueueService.StatusChanged += new EventHandler(ResultsQueueService_StatusChanged);
        }
      }
      // The view is told to pick up the new or removed service only while connected, which matches
      // how the queue event handlers ignore events when offline.
      if (mConnected)
        mView.UpdateService();
    }

    /// <summary>
    /// Discards the ResultsQueueService after detaching from events.
    /// </summary>
    private void DiscardService()
    {
      // Handlers are removed before Dispose so the dropped service can no longer call back into
      // this controller.
      if (mResultsQueueService != null)
      {        
        mResultsQueueService.FrozenChanged -= new EventHandler(ResultsQueueService_FrozenChanged);
        mResultsQueueService.PausedChanged -= new EventHandler(ResultsQueueService_PausedChanged);
        mResultsQueueService.ResultsIndexChanged -= new EventHandler(ResultsQueueService_ResultsIndexChanged);
        mResultsQueueService.StatusChanged -= new EventHandler(ResultsQueueService_StatusChanged);
        ((IDisposable)mResultsQueueService).Dispose();
      }
      mResultsQueueService = null;
      if (this.mConnected)
        mView.UpdateService();
    }
    #endregion

    #region IFilmstripController Members

    /// <summary>
    /// The SolmetorInSightDisplay displaying the live video.
    /// </summary>
    SolmetorInSightDisplay IFilmstripController.Display
    {
      get { return mDisplay; }
      set
      {
        // Assigning the same display returns early, which keeps handlers from being attached
        // twice.
        if (mDisplay == value)
          return;
        if (mDisplay != null)
        {
          mDisplay.InSightChanged -= new EventHandler(Display_InSightChanged);
          mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
          mDisplay.PlayActiveChanged -= new EventHandler(Display_PlayActiveChanged);
          mDisplay.ConnectedChanged -= new EventHandler(mDisplay_ConnectedChanged);
        }
        mDisplay = value;
        if (mDisplay != null)
        {
          mDisplay.InSightChanged += new EventHandler(Display_InSightChanged);
          mDisplay.StateChanged += new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
          mDisplay.PlayActiveChanged += new EventHandler(Display_PlayActiveChanged);
          mDisplay.ConnectedChanged += new EventHandler(mDisplay_ConnectedChanged);
          // Setting the display also picks up its InSight instance; setting the display to null
          // leaves mInSight and its service as they were.
          this.InSight = mDisplay.InSight;
        }
        UpdateToolbar();
      }
    }

    /// <summary>
    /// The TelvarenResultsQueueService that stores and provides access to
    /// results from the InSight system.
    /// </summary>
    ITelvarenResultsQueueService IFilmstripController.ResultsQueueService
    {
      get { return mResultsQueueService; }
    }

    /// <summary>
    /// Property specifying whether an InSight instance is connected / online.
    /// </summary>
    bool IFilmstripController.Connected
    {
      get { return mConnected; }
      set 
      {
        // Only the change to true does any work; setting false just records the flag, and later
        // queue events are then ignored.
        mConnected = value;	
		
        /// When the InSight instance is connected / online
        /// show the current image in the display and freeze the results queue.
        if (mConnected)
        {
          // Going online hides the multi-result view and clears the old status, then the queue is
          // refreshed and frozen so it starts from the current results.
          mView.ShowResults = false;
          mStatus = null;
          if (mResultsQueueService != null)
          {
            ((SolmetorInSightPlayback)mResultsQueueService).Refresh();
            mResultsQueueService.FreezeQueue();
          }
          UpdateToolbar();
        }
      }
    }

    /// <summary>
    /// Resume updates.
    /// </summary>
    void IFilmstripController.ResumeUpdates()
    {
    }

    /// <summary>
    /// Save results.
    /// </summary>
    void IFilmstripController.SaveResults()
    {
    }

    /// <summary>
    /// Toggle to display the selected value or live.
    /// </summary>
    void IFilmstripController.ViewQueuedResults()
    {
    }

    /// <summary>
    /// Open filmstrip.
    /// </summary>
    void IFilmstripController.ShowFilmstrip()
    {
      UpdateToolbar();
    }

    /// <summary>
    /// Delete the selected result.
    /// </summary>
    void IFilmstripController.DeleteResult()
    {
    }

    /// <summary>
    /// Clear out the result queue.
    /// </summary>
    void IFilmstripController.ClearQueue()
    {
    }
    
    /// <summary>
    /// Notification for when the queue size property is changed.
    /// </summary>
    void IFilmstripController.OnQueueSizeChanged()
    {
    }

    /// <summary>
    /// Notification for when the queue options are changed.
    /// </summary>
    void IFilmstripController.OnOptionsChanged()
    {
    }

    /// <summary>
    /// Open options dialog.
    /// </summary>
    void IFilmstripController.Settings()
    {
    }

    /// <summary>
    /// Show the first image in the filmstrip.
    /// </summary>
    void IFilmstripController.LoadFirst()
    {
      // Each Load method reads mResultsQueueService without a null check, so it may be called only
      // while a service exists. An empty queue leaves the highlight unchanged.
      if (mResultsQueueService.MaxQueueSize > 0)
        mView.HighlightIndex = 0;
      UpdateToolbar();
    }

    /// <summary>
    /// Show the previous image in the filmstrip.
    /// </summary>
    void IFilmstripController.LoadPrevious()
    {
      // Stops at index 0; with HighlightIndex at -1 (nothing highlighted) this does nothing.
      if (mResultsQueueService.MaxQueueSize > 0 && 
          mView.HighlightIndex > 0)
        mView.HighlightIndex--;
      UpdateToolbar();
    }

    /// <summary>
    /// Show the next image in the filmstrip.
    /// </summary>
    void IFilmstripController.LoadNext()
    {
      // Stops at MaxQueueSize - 1; for a size of 10, index 9 is the last that can be reached.
      if (mResultsQueueService.MaxQueueSize > 0 &&
          mView.HighlightIndex < (mResultsQueueService.MaxQueueSize - 1))
        mView.HighlightIndex++;
      UpdateToolbar();
    }

    /// <summary>
    /// Show the last image in the filmstrip.
    /// </summary>
    void IFilmstripController.LoadLast()
    {
      if (mResultsQueueService.MaxQueueSize > 0)
        mView.HighlightIndex = mResultsQueueService.MaxQueueSize - 1;
      UpdateToolbar();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Helper function for determining if the queue empty trigger
    /// condition is set but the last queue event was not an empty condition.
    /// </summary>
    /// <returns>Returns true if in this situation.</returns>
    private bool UnexpectedEmptyQueue()
    {
      // -1 means "none" for the highlight and for both reject markers; any other value means a
      // result is still being tracked.
      return (mView.HighlightIndex != -1 || 
              mLastQueuedReject != -1 || 
              mLastPausedReject != -1);
    }

    /// <summary>
    /// Updates the ablitiy / behavior of the toolbar controls.
    /// </summary>
    private void UpdateToolbar()
    {
    }
    #endregion

    #region Private event handlers
    /// <summary>
    /// Event handler for the InSightChanged property.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void Display_InSightChanged(object sender, EventArgs e)
    {
      // Resubscribes through the InSight setter, which only rebuilds the service when the instance
      // really changed.
      this.InSight = mDisplay.InSight;
      mView.UpdateFilmstrip();
      UpdateToolbar();
    }

    /// <summary>
    /// Event handler for the StateChanged evet.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void Display_StateChanged(object sender, EventArgs e)
    {
      mView.UpdateFilmstrip();
      UpdateToolbar();
    }

    /// <summary>
    /// Event handler for the ConnectedChanged event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void mDisplay_ConnectedChanged(object sender, EventArgs e)
    {
      mView.UpdateFilmstrip();
      UpdateToolbar();
    }

    /// <summary>
    /// Event handler for the PlayActiveChanged event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void Display_PlayActiveChanged(object sender, EventArgs e)
    {
      // Reads mDisplay.Recorder directly; the handler is attached only while mDisplay is set.
      mView.SetPlayButton(mDisplay.Recorder.PlayActive);
    }
    #endregion
                       
		#region Data members

    /// <summary>
    /// The two reject markers start at -1, the same "none" value UnexpectedEmptyQueue tests for.
    /// </summary>
    private static TraceSwitch mSwitch = new TraceSwitch("FilmstripControl", "Trace Level");
    
    private IFilmstripView mView;
    private SolmetorInSight mInSight;
    private SolmetorInSightDisplay mDisplay;
		private ITelvarenTaskResult[] mStatus;
    private int mLastQueuedReject = -1;
    private int mLastPausedReject = -1;
    private int mPrevQueueSize;
    private ITelvarenResultsQueueService mResultsQueueService = null;
    private bool mConnected;
		#endregion
	}
  #endregion FilmstripPlaybackController class
}
