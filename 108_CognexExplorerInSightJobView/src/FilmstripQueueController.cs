/*
 * Connects a filmstrip view to a results queue service obtained from the current sensor, and keeps
 * the view's queue display and toolbar in step with display, sensor and service events. Assigning
 * Display subscribes to the display and adopts its sensor; the private InSight setter then fetches
 * the queue service when the sensor is not disconnected and hooks its freeze, pause, index and
 * status events. Service handlers reach the view only while Connected is true, and nearly every
 * path ends in UpdateToolbar, which recomputes each button's enabled state from the cached status
 * snapshot, the frozen flag and the display state. Saving steps through the queue slots, setting
 * the results index and waiting for its change event before writing each image as a bitmap file.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer.InSight.JobView.Internal;

using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace Cognex.Explorer.InSight.JobView
{
  public class FilmstripQueueController : IFilmstripController
  {

    /// <summary>
    /// Static, so one switch gates the info-level trace output of the service handlers for every
    /// instance.
    /// </summary>
    private static TraceSwitch mSwitch = new TraceSwitch("FilmstripControl", "Trace Level");

    #region Constructor and finalize
    // ----------------------------------------------------------------------
    public FilmstripQueueController(IFilmstripView view)
    {
      // The view is used unchecked throughout; nothing else is hooked until Display is assigned.
      mView = view;
    }

    // ----------------------------------------------------------------------
    public void Dispose()
    {
      // The service's handlers are removed before the sensor reference is dropped; DiscardService
      // also asks the view to re-read the service if still connected.
      DiscardService();
      if (mInSight != null)
        mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
      mInSight = null;
      if (mDisplay != null)
      {
        mDisplay.InSightChanged -= new EventHandler(Display_InSightChanged);
        mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
        mDisplay.ConnectedChanged -= new EventHandler(mDisplay_ConnectedChanged);
      }
      mDisplay = null;
      mStatus = null;
    }
    #endregion

    #region Public properties
    // ----------------------------------------------------------------------
    public bool IsAvailable
    {
      get
      {
        // Reads the sensor's own results queue, so the result does not depend on whether a service
        // is currently held in mResultsQueueService.
        return ((mInSight != null) && (mInSight.ResultsQueue != null) && (mInSight.ResultsQueue.IsAvailable));
      }
    }
    #endregion

    #region Private properties
    // ----------------------------------------------------------------------
    private SolmetorInSight InSight
    {
      get
      {
        return mInSight;
      }
      set
      {
        // Assigning the sensor already held returns early, so its StateChanged handler is never
        // subscribed twice.
        if (mInSight == value)
          return;

        // Remove ties to existing InSight
        if (mInSight != null)
        {
          // Dropping the old service first matters because GetService returns at once while any
          // service is still held.
          DiscardService();
          mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
        }

        // Set the new value
        mInSight = value;

        // Make new ties to InSight
        if (mInSight != null)
        {
          // If the new sensor is disconnected no service is obtained here; mInSight_StateChanged
          // fetches it once the sensor leaves Disconnected.
          GetService();
          mInSight.StateChanged += new SolmetorStateChangedEventHandler(mInSight_StateChanged);
        }

        UpdateToolbar();
      }
    }
    #endregion

    #region InSight and IService event handlers, and GetService() and DiscardService()
    // ----------------------------------------------------------------------
    private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
    {
      // Every state except Disconnected tries to obtain the service, which is a no-op when one is
      // held; on Online a frozen queue is unfrozen, so going online returns the queue to live
      // updates.
      if (mInSight.State != SolmetorInSightState.Disconnected)
      {
        GetService();
        if ((mInSight.State == SolmetorInSightState.Online) && (mResultsQueueService != null) && (mResultsQueueService.IsFrozen))
          mResultsQueueService.UnfreezeQueue();
      }
      else
        DiscardService();
    }

    // ----------------------------------------------------------------------
    private void ResultsQueueService_StatusChanged(object sender, EventArgs e)
    {
      // Set during SaveQueuedImages, so the slot changes made while saving do not reach the view
      // or toolbar.
      if (mIgnoreServiceMessages) return;

      Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("StatusChanged IsFrozen = ") + mResultsQueueService.IsFrozen.ToString());

      if (mResultsQueueService == null) return;

      // The status array is cached as mStatus; its length bounds the navigation methods and
      // decides whether results exist. The snapshot is refreshed even while not connected, only
      // the view notification waits for mConnected.
      mStatus = mResultsQueueService.GetStatus();
      if (mConnected)
      {
        // mPrevQueueSize starts at 0, so the first status with a non-zero MaxQueueSize raises
        // QueueSizeChanged; later ones raise it only when the size differs from the last one seen.
        if (mResultsQueueService.MaxQueueSize != mPrevQueueSize)
        {
          mPrevQueueSize = mResultsQueueService.MaxQueueSize;
          mView.QueueSizeChanged();
        }
        mView.QueueStatusChanged();
        UpdateToolbar();
      }
    }

    // ----------------------------------------------------------------------
    private void ResultsQueueService_ResultsIndexChanged(object sender, EventArgs e)
    {
      if (mIgnoreServiceMessages) return;

      Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("ResultsIndexChanged IsFrozen = ") + mResultsQueueService.IsFrozen.ToString() + Strings.NL("     Index = ") + mResultsQueueService.ResultsIndex.ToString());
      if (!mConnected) return;
      UpdateToolbar();
    }

    //----------------------------------------------------------------------
    private void ResultsQueueService_PausedChanged(object sender, EventArgs e)
    {
      if (mIgnoreServiceMessages) return;

      Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("PausedChanged"));
      if (!mConnected) return;
      mView.ViewQueuedResultsChanged();
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    private void ResultsQueueService_FrozenChanged(object sender, EventArgs e)
    {
      if (mIgnoreServiceMessages) return;

      Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("FrozenChanged IsFrozen = ") + mResultsQueueService.IsFrozen.ToString() + Strings.NL("     Index = ") + mResultsQueueService.ResultsIndex.ToString());
      if (!mConnected) return;
      // The service's frozen flag is mirrored into the view's FilmstripFrozen; SetViewQueue also
      // refreshes the toolbar and notifies the view itself.
      SetViewQueue(mResultsQueueService.IsFrozen);
      mView.ViewQueuedResultsChanged();
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    private void mResultsQueueService_FrozenChanging(object sender, EventArgs e)
    {
      if (mIgnoreServiceMessages) return;

      Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("FrozenChanging"));
      if (!mConnected) return;
      // Forwarded ahead of FrozenChanged so the view can act before the queue's frozen state
      // flips.
      mView.FireFrozenChanging();
    }

    // ----------------------------------------------------------------------
    private void GetService()
    {
      // At most one service is held; a second call while one is held only skips straight out
      // without re-notifying the view.
      if (mResultsQueueService != null)
        return;

      if ((mInSight != null) && (mInSight.State != SolmetorInSightState.Disconnected))
      {
        DiscardService();
        // The service is looked up by interface type through the sensor's internal provider; a
        // null result leaves no handlers attached and the field null.
        mResultsQueueService = (ITelvarenResultsQueueService)mInSight.GetInternalIsp().GetService(typeof(ITelvarenResultsQueueService));
        if (mResultsQueueService != null)
        {
          mResultsQueueService.FrozenChanged += new EventHandler(ResultsQueueService_FrozenChanged);
          mResultsQueueService.FrozenChanging += new EventHandler(mResultsQueueService_FrozenChanging);
          mResultsQueueService.PausedChanged += new EventHandler(ResultsQueueService_PausedChanged);
          mResultsQueueService.ResultsIndexChanged += new EventHandler(ResultsQueueService_ResultsIndexChanged);
          mResultsQueueService.StatusChanged += new EventHandler(ResultsQueueService_StatusChanged);
          // Applies the view's current display action to the newly obtained service.
          SetDisplayAction();
        }
      }

      // The view is told to re-read the service whether or not a service was found.
      if (mConnected)
        mView.UpdateService();
    }

    // ----------------------------------------------------------------------
    private void SetDisplayAction()
    {
      if (mInSight == null) return;
      // The reject-action settings are obtained by requesting ITelvarenResultsQueueService and casting
      // the result. If the service object does not implement that interface, the cast throws.
      ITelvarenResultsQueueRejectActionService service = (ITelvarenResultsQueueRejectActionService)mInSight.GetInternalIsp().GetService(typeof(ITelvarenResultsQueueService));
      if (service != null)
      {
        // NoChange and Pause both set PauseOrFreeze true, NoChange with a delay of 0 seconds and
        // Pause with Options.PauseDelay; any other action sets it false. Exceptions are swallowed
        // only in the first branch.
        if ((mView.DisplayAction == SolmetorResultsQueueDisplayAction.NoChange) || (mView.DisplayAction == SolmetorResultsQueueDisplayAction.Pause))
        {
          try
          {
            service.PauseOrFreeze = true;
            if (mView.DisplayAction == SolmetorResultsQueueDisplayAction.NoChange)
              service.DelaySeconds = 0;
            else
              service.DelaySeconds = mView.Options.PauseDelay;
          }
          catch
          {
          }
        }
        else
          service.PauseOrFreeze = false;
      }
    }

    // ----------------------------------------------------------------------
    private void DiscardService()
    {
      if (mResultsQueueService != null)
      {
        mResultsQueueService.FrozenChanged -= new EventHandler(ResultsQueueService_FrozenChanged);
        mResultsQueueService.FrozenChanging -= new EventHandler(mResultsQueueService_FrozenChanging);
        mResultsQueueService.PausedChanged -= new EventHandler(ResultsQueueService_PausedChanged);
        mResultsQueueService.ResultsIndexChanged -= new EventHandler(ResultsQueueService_ResultsIndexChanged);
        mResultsQueueService.StatusChanged -= new EventHandler(ResultsQueueService_StatusChanged);
      }
      // The field is cleared even when no service was held, so this is also how the service is
      // dropped on disconnect.
      mResultsQueueService = null;
      if (mConnected)
        mView.UpdateService();
    }
    #endregion

    #region IFilmstripController Members
    SolmetorInSightDisplay IFilmstripController.Display
    {
      get
      {
        return mDisplay;
      }
      set
      {
        // Handlers on the previous display are removed first, so swapping displays never leaves
        // the controller listening to two of them.
        if (mDisplay != null)
        {
          mDisplay.InSightChanged -= new EventHandler(Display_InSightChanged);
          mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
          mDisplay.ConnectedChanged -= new EventHandler(mDisplay_ConnectedChanged);
        }
        mDisplay = value;
        if (mDisplay != null)
        {
          mDisplay.InSightChanged += new EventHandler(Display_InSightChanged);
          mDisplay.StateChanged += new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
          mDisplay.ConnectedChanged += new EventHandler(mDisplay_ConnectedChanged);
          // The sensor is adopted only for a non-null display; assigning null keeps the previous
          // sensor and service.
          InSight = mDisplay.InSight;
        }
        UpdateToolbar();
      }
    }

    // ----------------------------------------------------------------------
    ITelvarenResultsQueueService IFilmstripController.ResultsQueueService
    {
      get
      {
        return mResultsQueueService;
      }
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.ShowFilmstrip()
    {
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    bool IFilmstripController.Connected
    {
      get
      {
        return mConnected;
      }
      set
      {
        // On disconnect the view is unfrozen while mConnected still holds its old value, so
        // SetViewQueue's view calls run before the flag drops.
        if (!value)
          SetViewQueue(false);
        mConnected = value;
        if (mConnected)
        {
          // Connecting forces results to show and replaces the snapshot; with no service mStatus
          // stays null, which disables every navigation method.
          mView.ShowResults = true;
          mStatus = null;
          if (mResultsQueueService != null)
          {
            mStatus = mResultsQueueService.GetStatus();
          }
          UpdateToolbar();
        }
      }
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.ResumeUpdates()
    {
      SetViewQueue(false);
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.ViewQueuedResults()
    {
      SetViewQueue(true);
    }

    // ----------------------------------------------------------------------
    private void SetViewQueue(bool frozen)
    {
      if (frozen)
      {
        // Both branches set the view flag and refresh the toolbar; the view is then told the
        // queued-results state changed in either case.
        mView.FilmstripFrozen = true;
        UpdateToolbar();
      }
      else
      {
        mView.FilmstripFrozen = false;
        UpdateToolbar();
      }
      mView.ViewQueuedResultsChanged();
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.DeleteResult()
    {
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.ClearQueue()
    {
      ((ITelvarenResultsQueueEditService)mResultsQueueService).ClearQueue();
      // The toolbar is refreshed from the old mStatus snapshot; the snapshot changes only when the
      // service raises StatusChanged.
      UpdateToolbar();
      mView.UpdateFilmstrip();
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.SaveResults()
    {
      // Every enabled expression in UpdateToolbar includes !savingImages, so this disables the
      // whole toolbar while the save runs synchronously on this thread.
      mSavingQueuedImages = true;
      UpdateToolbar();
      SaveQueuedImages();
      mSavingQueuedImages = false;
      UpdateToolbar();
      mView.UpdateFilmstrip();
    }

    // ----------------------------------------------------------------------
    private void SaveQueuedImages()
    {
      string filename = null;
      // Kept locally so the finally block unhooks the temporary handler from the same object even
      // if mResultsQueueService is replaced or cleared while messages are pumped.
      ITelvarenResultsQueueService service = mResultsQueueService;
      try
      {
        // One base name is made per save; SaveCurrentImage adds the slot index to it for each
        // file.
        filename = CreateFilename();

        // Make sure the directory exists
        string dir = Path.GetDirectoryName(filename);
        if (!Directory.Exists(dir))
          Directory.CreateDirectory(dir);

        mDisplay.Cursor = System.Windows.Forms.Cursors.WaitCursor;

        // Tell the results queue service that we want to know when the results index changed
        mIgnoreServiceMessages = true;
        // The temporary handler only sets mIndexChanged; the regular index handler is still
        // attached but returns early because messages are being ignored.
        mResultsQueueService.ResultsIndexChanged += new EventHandler(SaveResults_ResultsIndexChanged);

        ITelvarenTaskResult[] status = mResultsQueueService.GetStatus();
        for (int i = 0; i < status.Length; ++i)
        {
          // Slots whose SequenceNumber is 0 are skipped and produce no file.
          if (status[i].SequenceNumber != 0)
          {
            // Load the slot
            mIndexChanged = false;
            // When the slot is already current no index event would arrive, so the wait is
            // skipped.
            if (mResultsQueueService.ResultsIndex != i)
            {
              mResultsQueueService.ResultsIndex = i;
              // Wait for the slot to load before saving it
              int start = Environment.TickCount;
              // Polls for up to 10000 ms in 50 ms sleeps, pumping messages so the index event can
              // be delivered on this thread. For example, if 10 seconds pass with no event, a
              // warning is shown and the save stops, keeping the files already written.
              while (((Environment.TickCount - start) < 10000))
              {
                if (mIndexChanged)
                  break;
                Thread.Sleep(50);
                Application.DoEvents();
              }
              if (!mIndexChanged)
              {
                SolmetorMessageBox.Show(Strings.FailedToSaveAllImages(), null,
                  SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                return;
              }
            }

            // Saves whatever slot the service reports as current, which is i after a successful
            // load; on failure SaveCurrentImage has already shown its error, this adds the summary
            // warning and stops.
            if (!SaveCurrentImage(filename, mResultsQueueService.ResultsIndex))
            {
              SolmetorMessageBox.Show(Strings.FailedToSaveAllImages(), null,
                SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
              return;
            }
          }
        }
      }
      catch (Exception exc)
      {
        SolmetorMessageBox.Show(Strings.FailedToSaveAllImages() + Strings.NL("\n\n") + exc.Message, null,
          SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
      }
      finally
      {
        // Runs for the early returns and for exceptions alike, restoring the cursor, service
        // message handling and the temporary subscription.
        mDisplay.Cursor = System.Windows.Forms.Cursors.Default;
        mIgnoreServiceMessages = false;
        if (service != null)
          service.ResultsIndexChanged -= new EventHandler(SaveResults_ResultsIndexChanged);
      }
    }

    // ----------------------------------------------------------------------
    private string CreateFilename()
    {
      string path = mView.Options.SavePath + Strings.NL("\\");
      DateTime now = DateTime.Now;
      StringBuilder sb = new StringBuilder();
      // The short date, hour, minute and second all come from the same clock read. The parts are not zero-padded: 14:05:09
      // gives "14.5.9". The '/' separators are replaced with '-' because '/' cannot appear in a
      // file name. A save started within the same second reuses the same names.
      sb.Append(now.ToShortDateString()).Append(Strings.NL(" - "));
      sb.Append(now.Hour.ToString()).Append(Strings.NL("."));
      sb.Append(now.Minute.ToString()).Append(Strings.NL("."));
      sb.Append(now.Second.ToString());
      sb.Replace('/', '-');
      sb.Append(Strings.NL(".bmp"));

      return Path.Combine(path, sb.ToString());
    }

    // ----------------------------------------------------------------------
    private bool SaveCurrentImage(string filename, int slotID)
    {
      try
      {
        // The slot index goes before the extension, so a base name ending "14.5.9.bmp" with slot 3
        // becomes "14.5.9_3.bmp".
        string newFilename = filename.Replace(Strings.NL(".bmp"), Strings.NL("_") + slotID.ToString().Trim() + Strings.NL(".bmp"));
        // For color sensors the image is redrawn onto a 24-bit RGB bitmap of the sensor's width
        // and height and written through System.Drawing; other images are saved by their own Save
        // method.
        if (mInSight.Sensor.ProcessorConstants.IsColor)
        {
          int width = mInSight.Sensor.ProcessorConstants.ImageWidth;
          int height = mInSight.Sensor.ProcessorConstants.ImageHeight;
          Rectangle imageSize = new Rectangle(0, 0, width, height);

          // The image comes from the results queue's current slot result; slotID is used only to
          // name the file.
          Cognex.Image isgpImage = InSight.ResultsQueue.SlotResult.Image;
          using (Bitmap sourceImage = isgpImage.ToBitmap())
          {
            using (Bitmap destImage = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
              using (Graphics graphics = Graphics.FromImage(destImage))
              {
                // Draws the source rectangle from 0,0 of the sensor's width and height onto the
                // destination at 0,0, copying that region pixel for pixel.
                graphics.DrawImage((System.Drawing.Image)sourceImage, 0, 0, imageSize, GraphicsUnit.Pixel);
              }
              destImage.Save(newFilename, ImageFormat.Bmp);
            }
          }
        }
        else
        {
          Cognex.Image isgpImage = this.InSight.ResultsQueue.SlotResult.Image;
          isgpImage.Save(newFilename);
        }
        return true;
      }
      catch (Exception exc)
      {
        SolmetorMessageBox.Show(Strings.ErrorWhileSavingImages() + Strings.NL("\n\n") + exc.Message, null,
          SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
        // Returning false makes SaveQueuedImages stop the loop after this message.
        return false;
      }
    }

    // ----------------------------------------------------------------------
    private void SaveResults_ResultsIndexChanged(object sender, EventArgs e)
    {
      mIndexChanged = true;
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.OnQueueSizeChanged()
    {
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.OnOptionsChanged()
    {
      // A change of options reapplies the display action to the held service.
      SetDisplayAction();
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.Settings()
    {
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.LoadFirst()
    {
      // mStatus is the last status snapshot. The navigation methods do nothing while it is null,
      // which is the case until a status update or a connect with a service present.
      if (mStatus != null && mStatus.Length > 0)
        mView.HighlightIndex = 0;
      // The toolbar is refreshed even when nothing moved, so First and Previous turn off once
      // index 0 is highlighted.
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.LoadPrevious()
    {
      if (mStatus != null && mStatus.Length > 0)
      {
        // Previous stops at index 0 and Next at the last index of the snapshot; HighlightIndex
        // itself lives in the view.
        if (mView.HighlightIndex > 0)
          --mView.HighlightIndex;
      }
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.LoadNext()
    {
      if (mStatus != null && mStatus.Length > 0)
        if (mView.HighlightIndex < (mStatus.Length - 1))
          ++mView.HighlightIndex;
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    void IFilmstripController.LoadLast()
    {
      if (mStatus != null && mStatus.Length > 0)
        mView.HighlightIndex = mStatus.Length - 1;
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    private void UpdateToolbar()
    {
      // The navigation buttons need a frozen queue, a display in ReadyToOnline, a sensor not
      // disconnected and no save in progress; First and Previous also need the highlight off index
      // 0, Next and Last off the last index.
      bool ready2run = mDisplay != null && mDisplay.State == SolmetorDisplayState.ReadyToOnline;
      bool connected = (mInSight != null) && (mInSight.State != SolmetorInSightState.Disconnected);
      bool gotResults = (mStatus != null && mStatus.Length > 0);
      bool frozen = (mResultsQueueService != null && mResultsQueueService.IsFrozen);
      bool first = (mView.HighlightIndex == 0);
      // With a snapshot of 5 results and HighlightIndex 4, 5 == 4 + 1 so last is true and Next and
      // Last are disabled; with no snapshot last is false.
      bool last = (mStatus != null && mStatus.Length == mView.HighlightIndex + 1);
      bool savingImages = mSavingQueuedImages;
      bool accessDenied = (mDisplay != null && mDisplay.State == SolmetorDisplayState.AccessDenied);

      mView.LoadFirstEnabled = frozen && !first && ready2run && connected && frozen && !savingImages;
      mView.LoadPreviousEnabled = frozen && !first && ready2run && connected && frozen && !savingImages;
      mView.LoadNextEnabled = frozen && !last && ready2run && connected && !savingImages;
      mView.LoadLastEnabled = frozen && !last && ready2run && connected && !savingImages;
      // The filmstrip stays enabled whether or not the queue is frozen or holds results, unless
      // access is denied.
      mView.FilmstripEnabled = !accessDenied && connected && !savingImages;
      mView.ViewQueuedResultsEnabled = gotResults && ready2run && connected && !savingImages;
      mView.DeleteResultEnabled = frozen && ready2run && connected && !savingImages;
      mView.ClearQueueEnabled = gotResults && ready2run && connected && !savingImages;
      // Saving needs both a non-empty snapshot and a frozen queue.
      mView.SaveResultsEnabled = gotResults && frozen && ready2run && connected && !savingImages;
    }

    // ----------------------------------------------------------------------
    private void LoadResult()
    {
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    private void Display_InSightChanged(object sender, EventArgs e)
    {
      // The display's new sensor goes through the InSight setter, which moves the service and its
      // handlers across.
      InSight = mDisplay.InSight;
      mView.UpdateFilmstrip();
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    private void Display_StateChanged(object sender, EventArgs e)
    {
      mView.UpdateFilmstrip();
      UpdateToolbar();
    }

    // ----------------------------------------------------------------------
    private void mDisplay_ConnectedChanged(object sender, EventArgs e)
    {
      mView.UpdateFilmstrip();
      UpdateToolbar();
    }
    #endregion

    #region Private Data
    private IFilmstripView mView;
    private SolmetorInSight mInSight;
    private SolmetorInSightDisplay mDisplay;
    /// <summary>
    /// Last status array from the service; null until a status event or a connect with a service
    /// present.
    /// </summary>
    private ITelvarenTaskResult[] mStatus;
    /// <summary>
    /// True only while SaveQueuedImages runs; makes every service handler return at once.
    /// </summary>
    private bool mIgnoreServiceMessages;
    /// <summary>
    /// Set by SaveResults_ResultsIndexChanged and polled by the save loop's wait for each slot.
    /// </summary>
    private bool mIndexChanged;
    private bool mSavingQueuedImages;
    /// <summary>
    /// Last MaxQueueSize reported to the view, used to raise QueueSizeChanged only on a real
    /// change.
    /// </summary>
    private int mPrevQueueSize;
    private ITelvarenResultsQueueService mResultsQueueService;
    /// <summary>
    /// Gates all view notifications from the service handlers, GetService and DiscardService.
    /// </summary>
    private bool mConnected;
    #endregion

  }
}
