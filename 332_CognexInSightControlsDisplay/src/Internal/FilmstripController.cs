/*
 * Connects a filmstrip view to one of two image sources, the sensor results queue or a recorder
 * playback, depending on the view's Mode. Only the active source is assigned to
 * Filmstrip.FilmQueue; the other is cut off from its sensor or recorder and from the filmstrip.
 * The Display setter subscribes to InSightChanged and Edit.EnablesUpdated, so sensor swaps and
 * edit-state changes rerun the wiring and the enable logic. Filter support is offered only in
 * ResultsQueue mode when the queue counts as Separate, either because ApplyQueueMode requested it
 * or because the sensor reports it.
 */
using System;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class FilmstripController
    {
        private readonly IFilmstripView mFilmstripView;
        private readonly SolmetorFilmstripResultsQueue mFilmstripResultsQueue;
        private readonly SolmetorFilmstripPlayback mFilmstripPlayback;
        private IJobViewDisplay mDisplay;
        /// <summary>
        /// Queue mode requested through ApplyQueueMode; a null value means no request was made, so
        /// the sensor is asked instead.
        /// </summary>
        private SolmetorResultsQueueMode? mDesiredMode;

        /// <summary>
        /// Constructs an instance of the FilmstripController class.
        /// </summary>
        /// 
        /// <param name="filmstripView">
        ///   The FilmstripView associated with this
        ///   FilmstripController.
        /// </param>
        public FilmstripController(IFilmstripView filmstripView)
        {
            mFilmstripView = filmstripView;
            // Both sources are created once here and reused for every mode switch; a queue
            // settings change updates filter support.
            mFilmstripResultsQueue = new SolmetorFilmstripResultsQueue(mFilmstripView.Filmstrip);
            mFilmstripResultsQueue.SettingsChanged += mFilmstripResultsQueue_SettingsChanged;
            mFilmstripPlayback = new SolmetorFilmstripPlayback(mFilmstripView.Filmstrip);
        }

        /// <summary>
        /// Gets or sets the main ISight Display control to be interrogated
        /// for its state.
        /// </summary>
        public IJobViewDisplay Display
        {
            get { return mDisplay; }
            // Unsubscribes from the old display before subscribing to the new one, so events from
            // a replaced display are ignored.
            set
            {
                if (mDisplay != null)
                {
                    mDisplay.InSightChanged -= mDisplay_InSightChanged;
                    mDisplay.Edit.EnablesUpdated -= Edit_EnablesUpdated;
                }
                mDisplay = value;
                if (mDisplay != null)
                {
                    mDisplay.InSightChanged += mDisplay_InSightChanged;
                    mDisplay.Edit.EnablesUpdated += Edit_EnablesUpdated;
                    // A view with no mode is switched to ResultsQueue; if a mode is already set,
                    // the sources are rewired for it straight away.
                    if (mFilmstripView.Mode == SolmetorFilmstripMode.None)
                    {
                        mFilmstripView.Mode = SolmetorFilmstripMode.ResultsQueue;
                    }
                    else
                    {
                        OnModeChanged();
                    }
                }
                else
                {
                    // Clearing the display also sets the view's mode to None.
                    mFilmstripView.Mode = SolmetorFilmstripMode.None;
                }
            }
        }

        private void mDisplay_InSightChanged(object sender, EventArgs e)
        {
            OnModeChanged();
        }

        private void Edit_EnablesUpdated(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        /// <summary>
        /// Handler for when the mode has changed, and the filmstrip
        /// manager responsible for that mode needs to be updated.
        /// </summary>
        internal void OnModeChanged()
        {
            // Each branch gives the filmstrip to one source and removes the sensor, recorder and
            // filmstrip from the other source, so only one source is wired at a time.
            switch (mFilmstripView.Mode)
            {
                // The recorder is taken from the display and set to null when there is no display
                // or no recorder.
                case SolmetorFilmstripMode.Playback:
                    if (mDisplay != null && mDisplay.Recorder != null)
                    {
                        mFilmstripPlayback.Recorder = mDisplay.Recorder;
                    }
                    else
                    {
                        mFilmstripPlayback.Recorder = null;
                    }
                    mFilmstripPlayback.Filmstrip = mFilmstripView.Filmstrip;
                    mFilmstripView.Filmstrip.FilmQueue = mFilmstripPlayback;
                    mFilmstripResultsQueue.InSight = null;
                    mFilmstripResultsQueue.Filmstrip = null;
                    break;

                // The sensor comes from the display and is set to null when either one is missing.
                case SolmetorFilmstripMode.ResultsQueue:
                    if (mDisplay != null && mDisplay.InSightInternal != null)
                    {
                        mFilmstripResultsQueue.InSight = mDisplay.InSightInternal;
                    }
                    else
                    {
                        mFilmstripResultsQueue.InSight = null;
                    }
                    mFilmstripResultsQueue.Filmstrip = mFilmstripView.Filmstrip;
                    mFilmstripView.Filmstrip.FilmQueue = mFilmstripResultsQueue;
                    mFilmstripPlayback.Recorder = null;
                    mFilmstripPlayback.Filmstrip = null;
                    break;

                // None and any unknown mode detach both sources from the filmstrip.
                case SolmetorFilmstripMode.None:
                default:
                    mFilmstripView.Filmstrip.FilmQueue = null;
                    mFilmstripPlayback.Recorder = null;
                    mFilmstripPlayback.Filmstrip = null;
                    mFilmstripResultsQueue.InSight = null;
                    mFilmstripResultsQueue.Filmstrip = null;
                    break;
            }
            // Enable state and filter support depend on the new mode, so both are recomputed after
            // every rewiring.
            UpdateEnables();
            UpdateFilterSupport();
        }

        /// <summary>
        /// Handler to update the enable state based on the current display
        /// the filmstrip is connected to, and in response to changes due to
        /// changes from the EditObject, or the Display object.
        /// </summary>
        internal void UpdateEnables()
        {
            bool sensorRunning = false;
            bool setupMode = false;
            bool validCamera = false;
            bool validEditObject = false;

            if (mDisplay != null)
            {
                // Setup mode requires the display to be in the Normal state, and also no live
                // acquisition when a sensor is attached.
                setupMode = (mDisplay.State == SolmetorDisplayState.Normal);
                // The sensor connection might not be established yet, so guard against a null Sensor object.
                if (mDisplay.InSightInternal != null)
                {
                    setupMode = setupMode && (!mDisplay.InSightInternal.LiveAcquisition);
                    sensorRunning = (mDisplay.InSightInternal.State == SolmetorInSightState.Online);
                    validCamera = (mDisplay.InSightInternal.State != SolmetorInSightState.NotConnected);
                }
                // A valid edit object means at least one of the five play commands is enabled.
                validEditObject = (mDisplay.Edit.PlayFirst.Enabled ||
                                    mDisplay.Edit.PlayNext.Enabled ||
                                    mDisplay.Edit.PlayPrevious.Enabled ||
                                    mDisplay.Edit.PlayLast.Enabled ||
                                    mDisplay.Edit.Play.Enabled);
            }

            if (mFilmstripPlayback != null)
            {
                // Playback needs a play command and a sensor in any state other than NotConnected.
                // If there is no sensor, validCamera stays false and both sources are disabled.
                mFilmstripPlayback.Enabled = validEditObject && validCamera;
            }

            if (mFilmstripResultsQueue != null)
            {
                // For example, a Normal display with a connected sensor and no live acquisition
                // enables the queue; turning on live acquisition disables it.
                mFilmstripResultsQueue.Enabled = setupMode && validCamera;
            }
        }

        private void mFilmstripResultsQueue_SettingsChanged(object sender, EventArgs e)
        {
            UpdateFilterSupport();
        }

        private void UpdateFilterSupport()
        {
            if (mFilmstripView != null)
            {
                // Filtering is supported only while the results queue is the active mode and the
                // queue is in Separate mode.
                mFilmstripView.FilterSupported = (mFilmstripView.Mode == SolmetorFilmstripMode.ResultsQueue) && IsSeparateMode();
			}
        }

        internal bool IsSeparateMode()
        {
			// A requested Separate mode is accepted without asking the sensor; any other requested
			// value, or none, falls through to the sensor query.
			if (mDesiredMode == SolmetorResultsQueueMode.Separate)
			{
				return true;
			}
			try
            {
                if (mDisplay == null)
                {
                    return false;
                }
				SolmetorInSight sensor = mDisplay.InSightInternal;
                if (sensor == null)
                {
                    return false;
                }
            	// A missing display, sensor, status or settings, or any exception while asking for
            	// them, makes the answer false.
            	SolmetorResultsQueueStatus status = sensor.ResultsQueue.GetStatus();
				if (status == null)
				{
					return false;
				}
				SolmetorResultsQueueSettings settings = status.Settings;
				if (settings == null)
				{
					return false;
				}
				return settings.Mode == SolmetorResultsQueueMode.Separate;
            }
            catch
            {
				// If either the sensor interface is busy or the sensor has been removed,
				// there will be exceptions. Sweep the exception under the rug, and
				// report that the queue is not in separate mode.
            }
            // Reached only when the status query threw.
            return false;
        }

        internal void ApplyQueueMode(SolmetorResultsQueueMode? mode)
        {
            // The requested mode takes effect at once through UpdateFilterSupport; passing null
            // returns the decision to the sensor's reported settings.
            mDesiredMode = mode;
            UpdateFilterSupport();
        }
    }
}
