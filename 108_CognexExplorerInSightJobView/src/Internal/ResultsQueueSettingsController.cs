/*
 * Connects a results-queue settings view (mView) to the results queue of the sensor object shown
 * by a display control, and to a set of local filmstrip options. Assigning Display subscribes to
 * its InSightChanged event and attaches to its current mInSight. Attaching fills the mode list
 * according to the sensor version and then assigns ResultsQueue, which reads the device settings
 * and mOptions into the view. The view's On... handlers recompute which controls are enabled and
 * check the save path. OnClosing with OK writes the view values back to the queue and to mOptions,
 * so Options must be set before Display or ResultsQueue, because InitializeDialog reads it without
 * a null check.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Explorer.Resources;
using System.Globalization;

namespace Cognex.Explorer.InSight.JobView.Internal
{
    public class ResultsQueueSettingsController
    {
        /// <summary>
        /// The view is kept for the controller's lifetime; every read and write of dialog state
        /// goes through it.
        /// </summary>
        public ResultsQueueSettingsController(IResultsQueueSettingsView view)
        {
            mView = view;
        }

        /// <summary>
        /// Assigning a non-null queue at once loads its settings into the view; assigning null only
        /// drops the reference and leaves the view's current values as they are.
        /// </summary>
        public ISolmetorResultsQueue ResultsQueue
        {
            get { return mRQ; }
            set
            {
                mRQ = value;
                if (mRQ != null)
                {
                    InitializeDialog();
                }
            }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set
            {
                // Returning on the same instance keeps the InSightChanged handler from being added
                // twice.
                if (mDisplay == value)
                    return;
                // The old display is unhooked and its sensor detached before the new one is
                // stored, so no events from the previous sensor reach this controller.
                if (mDisplay != null)
                {
                    mDisplay.InSightChanged -= Display_InSightChanged;
                    DetachFromInSight();
                }
                mDisplay = value;
                if (mDisplay != null)
                {
                    mDisplay.InSightChanged += Display_InSightChanged;
                    AttachToInSight();
                }
                else
                {
                    // With no display there is no sensor, so SetEnabled takes its branch that
                    // disables every control.
                    SetEnabled();
                }
            }
        }

        /// <summary>
        /// Detaches from the old sensor, which clears ResultsQueue and removes the StateChanged
        /// handler, then attaches to whatever the display now holds. A null sensor leaves all
        /// controls disabled.
        /// </summary>
        void Display_InSightChanged(object sender, EventArgs e)
        {
            DetachFromInSight();
            mInSight = mDisplay.InSight;
            if (mInSight != null)
            {
                AttachToInSight();
            }
            else
            {
                SetEnabled();
            }
        }

        /// <summary>
        /// Any state change on the device, such as moving to or from Idle, can change which
        /// settings may be edited, so the enabled states are recomputed.
        /// </summary>
        void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            SetEnabled();
        }

        void AttachToInSight()
        {
            mInSight = mDisplay.InSight;
            if (mInSight != null)
            {
                // The mode list is loaded before ResultsQueue is assigned, because
                // InitializeDialog maps the device mode to a list index through
                // mQueuePassesAvailable, which this call sets.
                LoadQueueModeItems();
                ResultsQueue = mInSight.ResultsQueue;
                mInSight.StateChanged += mInSight_StateChanged;
            }
        }

        void DetachFromInSight()
        {
            if (mInSight != null)
            {
                // Setting ResultsQueue to null does not run InitializeDialog; it only stops
                // OnClosing from writing settings.
                ResultsQueue = null;
                mInSight.StateChanged -= mInSight_StateChanged;
                mInSight = null;
            }
        }

        /// <summary>
        /// Sensors at or above the version built here get four mode entries, including a pass-only
        /// entry; older ones get three. The choice is stored in mQueuePassesAvailable so the two
        /// mapping methods below match the list in the view.
        /// </summary>
        void LoadQueueModeItems()
        {
            if (mInSight != null)
            {
                if (mInSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(4, 4, 0, 1, 0)) >= 0)
                {
                    mQueuePassesAvailable = true;
                    mView.QueueModeItems = new string[] {
                        Strings.Disabled(),
                        Strings.PassResults(),
                        Strings.FailResults(),
                        Strings.PassAndFailResults()};
                }
                else
                {
                    mQueuePassesAvailable = false;
                    mView.QueueModeItems = new string[] {
                        Strings.Disabled(),
                        Strings.FailResults(),
                        Strings.PassAndFailResults()};
                }
            }
        }

        /// <summary>
        /// Turns a selected list index into a queue mode, using the layout chosen by
        /// LoadQueueModeItems. With four entries, index 2 gives Fail; with three, index 2 gives
        /// PassAndFail. Any index not listed, including -1 for no selection, gives Disabled.
        /// </summary>
        SolmetorResultsQueueMode QueueModeIndexToMode(int index)
        {
            if (mQueuePassesAvailable)
            {
                switch (index)
                {
                    case 1:
                        return SolmetorResultsQueueMode.Pass;
                    case 2:
                        return SolmetorResultsQueueMode.Fail;
                    case 3:
                        return SolmetorResultsQueueMode.PassAndFail;
                    default:
                        return SolmetorResultsQueueMode.Disabled;
                }
            }
            else
            {
                switch (index)
                {
                    case 1:
                        return SolmetorResultsQueueMode.Fail;
                    case 2:
                        return SolmetorResultsQueueMode.PassAndFail;
                    default:
                        return SolmetorResultsQueueMode.Disabled;
                }
            }
        }

        /// <summary>
        /// Reverses QueueModeIndexToMode for the same list layout. A mode the list cannot show,
        /// such as Pass when only three entries exist, maps to index 0, the Disabled entry.
        /// </summary>
        int QueueModeToIndex(SolmetorResultsQueueMode mode)
        {
            if (mQueuePassesAvailable)
            {
                switch (mode)
                {
                    case SolmetorResultsQueueMode.Pass:
                        return 1;
                    case SolmetorResultsQueueMode.Fail:
                        return 2;
                    case SolmetorResultsQueueMode.PassAndFail:
                        return 3;
                    default:
                        return 0;
                }
            }
            else
            {
                switch (mode)
                {
                    case SolmetorResultsQueueMode.Fail:
                        return 1;
                    case SolmetorResultsQueueMode.PassAndFail:
                        return 2;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Holds the display, pause, LED and save-path choices kept outside the device;
        /// InitializeDialog reads it and OnClosing writes it, so it must be non-null before either
        /// runs.
        /// </summary>
        public global::Cognex.InSight.Controls.Filmstrip.SolmetorFilmstripResultsQueueOptions Options { get { return mOptions; } set { mOptions = value; } }

        #region Private Methods

        /// <summary>
        /// Asks the queue to refresh its status and then reads it. If the status or its settings
        /// are null the view keeps its current values, and the finally block still updates the
        /// enabled states.
        /// </summary>
        private void InitializeDialog()
        {
            try
            {
                mRQ.RequestStatus();
                SolmetorResultsQueueStatus queueStatus = mRQ.GetStatus();
                if (queueStatus == null)
                    return;

                SolmetorResultsQueueSettings queueSettings = queueStatus.Settings;
                if (queueSettings == null)
                    return;

                mView.ClearOnline = queueSettings.ClearOnline;
                // The mode is shown as a list index, so this depends on the mode items loaded for
                // the current sensor version.
                mView.Mode = QueueModeToIndex(queueSettings.Mode);
                mView.QueueSize = queueSettings.QueueSize;
                // The type list is filled before Type is set, so the view has entries to select
                // from.
                LoadTypeItems();
                mView.Type = queueSettings.Type;
                mView.WatchCell = queueSettings.WatchCell;
                // One view checkbox stands for two device conditions: it is checked only when both
                // CellEqualsZero and CellIsNegative are Enabled. If only one is Enabled, it shows
                // unchecked, and saving from OnClosing then disables both.
                mView.CellEqualsNeg = queueSettings.CellEqualsZero == SolmetorResultsQueueCondition.Enabled && queueSettings.CellIsNegative == SolmetorResultsQueueCondition.Enabled;
                mView.CellEqualsErr = queueSettings.CellEqualsErr == SolmetorResultsQueueCondition.Enabled;
                mView.CellEqualsPos = queueSettings.CellIsPositive == SolmetorResultsQueueCondition.Enabled;

                mView.DisplayAction = mOptions.DisplayAction;
                mView.PauseDelay = mOptions.PauseDelay;
                mView.LedStyle = mOptions.LedStyle;

                // save path
                mView.SavePath = mOptions.SavePath;
            }
            catch (SolmetorCommunicationException ex)
            {
                // Dropping the queue after a communication failure makes OnClosing skip writing
                // settings, because it needs mRQ to be non-null.
                mRQ = null;
                SolmetorMessageBox.Show(Strings.UnableToCompleteRequestedAction() + Strings.NL(": ") + ex.Message, GlobalResources.GetString("GeneralStringError"), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                SetEnabled();
            }
        }

        /// <summary>
        /// Only an Idle sensor allows editing. When idle, the mode control stays enabled even if
        /// the queue is Disabled, so the user can turn queueing back on, while every other control
        /// follows the selected mode. Pause delay is editable only when the display action is
        /// Pause.
        /// </summary>
        private void SetEnabled()
        {
            if (mDisplay != null && mDisplay.InSight != null && mDisplay.InSight.State == SolmetorInSightState.Idle)
            {
                if (QueueModeIndexToMode(mView.Mode) == SolmetorResultsQueueMode.Disabled)
                {
                    mView.QueueSizeEnabled = false;
                    mView.QueueModeEnabled = true;
                    mView.QueueTypeEnabled = false;
                    mView.DisplayActionEnabled = false;
                    mView.PauseDelayEnabled = false;
                    mView.ClearOnlineEnabled = false;
                    mView.ConditionEnabled = false;

                    mView.LedStyleEnabled = false;
                    mView.SavePathEnabled = false;
                }
                else
                {
                    mView.QueueModeEnabled = true;
                    mView.QueueSizeEnabled = true;
                    mView.QueueTypeEnabled = true;
                    mView.DisplayActionEnabled = true;
                    mView.PauseDelayEnabled = mView.DisplayAction == SolmetorResultsQueueDisplayAction.Pause;
                    mView.ClearOnlineEnabled = true;
                    mView.ConditionEnabled = true;

                    mView.LedStyleEnabled = true;
                    mView.SavePathEnabled = true;
                }
            }
            else
            {
                mView.QueueSizeEnabled = false;
                mView.QueueModeEnabled = false;
                mView.QueueTypeEnabled = false;
                mView.DisplayActionEnabled = false;
                mView.PauseDelayEnabled = false;
                mView.ClearOnlineEnabled = false;
                mView.ConditionEnabled = false;

                mView.LedStyleEnabled = false;
                mView.SavePathEnabled = false;
            }
        }

        /// <summary>
        /// Enables the cell condition controls only while the watch cell text parses to a valid
        /// cell location.
        /// </summary>
        void SetConditionEnabled()
        {
            if (WatchCellIsValid(mView.WatchCell))
            {
                mView.CellConditionEnabled = true;
            }
            else
            {
                mView.CellConditionEnabled = false;
            }
        }

        /// <summary>
        /// Null or empty text is rejected before a location is built from it; any other text is
        /// valid only if the parsed location reports IsValid.
        /// </summary>
        bool WatchCellIsValid(string cell)
        {
            if (cell != null && cell.Length > 0)
            {
                SolmetorCellLocation location = new SolmetorCellLocation(cell);

                if (location.IsValid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares entries after lower-casing both sides with the current culture and returns the
        /// first match, or -1 when items is null or nothing matches. text must not be null, since
        /// it is lower-cased before any check.
        /// </summary>
        private int IndexOf(string[] items, string text)
        {
            string tmp = text.ToLower(CultureInfo.CurrentCulture);
            int index = -1;
            if (items != null)
            {
                for (int i = 0; i < items.Length; ++i)
                {
                    if (items[i].ToLower(CultureInfo.CurrentCulture).Equals(tmp))
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Colors match by their ARGB value, so two colors with the same components match whether
        /// or not they carry a name; the result is the first match or -1.
        /// </summary>
        private int IndexOf(Color[] items, Color color)
        {
            int index = -1;
            if (items != null)
            {
                for (int i = 0; i < items.Length; ++i)
                {
                    if (items[i].ToArgb() == color.ToArgb())
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        private void LoadTypeItems()
        {
            // The device QueueType values are assumed to line up with these two entries in this
            // order, since Type is passed to and from the view without any mapping.
            mView.QueueTypeItems = new string[]{
            Strings.QueueType.MostRecent(),
            Strings.QueueType.FirstOnly()};
        }

        #endregion Private Methods

        #region Event handlers

        public void OnSavePathTextChanged(string path)
        {
            ValidateSavePath(path);
        }

        /// <summary>
        /// After the cut, copy and paste check, Handled is reset to false so the key still reaches
        /// the text box.
        /// </summary>
        public void OnSavePathKeyDown(TextBox textBox, KeyEventArgs e)
        {
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(textBox, e);
            e.Handled = false;
        }
        public void OnSavePathKeyPress(KeyPressEventArgs e)
        {
            // Colon and backslash are allowed through even when the folder-path check marked them
            // handled, so drive letters and path separators can be typed.
            CommonControlSupport.ValidateKeyPressForFolderPath(e);

            if (e.KeyChar.Equals(':') || e.KeyChar.Equals('\\'))
            {
                if (e.Handled) { e.Handled = false; }
            }
        }

        /// <summary>
        /// Sets mSavePathValid and the error text shown in the view. Empty text or bad characters
        /// mark the path invalid. A folder that does not exist still counts as valid but shows a
        /// warning. An existing folder is valid unless reading its attributes throws, and a path
        /// that is too long gets its own message.
        /// </summary>
        private void ValidateSavePath(string path)
        {
            if (path.Length > 0)
            {
                bool validPath = CommonControlSupport.ValidatePathCharacters(path);

                if (validPath)
                {
                    if (Directory.Exists(path))
                    {
                        try
                        {
                            File.GetAttributes(path);
                            mSavePathValid = true;
                            mView.SavePathErrorInfo = Strings.NL("");
                        }
                        catch (PathTooLongException)
                        {
                            mSavePathValid = false;
                            mView.SavePathErrorInfo = Strings.FolderNameIsTooLong();
                        }
                        catch (System.Exception)
                        {
                            mSavePathValid = false;
                            mView.SavePathErrorInfo = Strings.FolderHasInvalidFormat();
                        }
                    }
                    else
                    {
                        mSavePathValid = true;
                        mView.SavePathErrorInfo = Strings.FolderDoesNotExist();
                    }
                }
                else // invalid path
                {
                    mSavePathValid = false;
                    mView.SavePathErrorInfo = Strings.InvalidCharactersInFileName();
                }
            }
            else // empty path
            {
                mSavePathValid = false;
                mView.SavePathErrorInfo = Strings.FolderPathCannotBeEmptyString();
            }
        }

        public void OnQueueSizeChanged()
        {
            // The type list is rebuilt before the enabled states are recomputed.
            LoadTypeItems();
            SetEnabled();
        }

        public void OnModeChanged()
        {
            SetEnabled();
        }

        public void OnTypeChanged()
        {
        }

        public void OnDisplayActionChanged()
        {
            SetEnabled();
        }

        public void OnLedStyleChanged()
        {
        }

        public void OnPauseDelayChanged()
        {
        }

        public void OnClearOnlineChanged()
        {
        }

        public void OnWatchCellChanged()
        {
            // Controls are refreshed first, then the cell condition controls are enabled or
            // disabled according to whether the new watch cell text is valid.
            SetEnabled();
            SetConditionEnabled();
        }

        public void OnCellConditionChanged()
        {
        }

        /// <summary>
        /// The current location is saved so a cancelled edit can restore it. The display then edits
        /// a single red reference range starting at that location and calls
        /// EditCellReferencesCompleted when the edit ends.
        /// </summary>
        public void OnSelectWatchCell(SolmetorCellLocation currentCellLocation)
        {
            mPreviousReferenceLocation = currentCellLocation;

            mReferenceCell = new SolmetorReferenceRange(new SolmetorCellRange(mPreviousReferenceLocation), Color.Red, false, true, true, true, true);
            mDisplay.EditCellReferences(new SolmetorReferenceRange[] { mReferenceCell }, null, new SolmetorEditEventHandler(EditCellReferencesCompleted), SolmetorCellRange.Empty);
        }

        /// <summary>
        /// A cancelled edit writes back the saved location; an accepted one writes the location of
        /// the edited range.
        /// </summary>
        private void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
        {
            if (!e.Accept)
            {
                // Restore original value
                RefreshReferenceValue(mPreviousReferenceLocation);
            }
            else
            {
                RefreshReferenceValue(mReferenceCell.Range.Location);
            }
        }

        private void RefreshReferenceValue(SolmetorCellLocation referenceLocation)
        {
            // An Invalid location leaves the watch cell text unchanged, so cancelling with no
            // earlier selection changes nothing.
            if (referenceLocation != SolmetorCellLocation.Invalid)
            {
                mView.WatchCell = referenceLocation.ToString();
            }
        }

        /// <summary>
        /// Settings are written only when the dialog closed with OK, a queue is held, and the
        /// sensor is Idle. A null status or settings ends the method without writing anything, and
        /// any exception is shown in a message box instead of being rethrown.
        /// </summary>
        public void OnClosing(DialogResult dialogResult)
        {
            try
            {
                if (mRQ != null && dialogResult == DialogResult.OK)
                {
                    if (mDisplay != null && mDisplay.InSight != null && mDisplay.InSight.State == SolmetorInSightState.Idle)
                    {
                        SolmetorResultsQueueStatus queueStatus = mRQ.GetStatus();
                        if (queueStatus == null)
                            return;

                        SolmetorResultsQueueSettings queueSettings = queueStatus.Settings;
                        if (queueSettings == null)
                            return;

                        // A change to size, mode or type empties the device queue before the new
                        // settings are stored; a change to only the watch cell, conditions or
                        // clear-online setting keeps the queued results.
                        if (queueSettings.QueueSize != this.mView.QueueSize ||
                            queueSettings.Mode != QueueModeIndexToMode(this.mView.Mode) ||
                            queueSettings.Type != this.mView.Type)
                        {
                            mRQ.ClearQueue();
                        }

                        queueSettings.QueueSize = this.mView.QueueSize;
                        queueSettings.Mode = QueueModeIndexToMode(this.mView.Mode);
                        queueSettings.Type = this.mView.Type;
                        queueSettings.ClearOnline = this.mView.ClearOnline;

                        queueSettings.WatchCell = this.mView.WatchCell;
                        // The single Neg checkbox sets both the negative and the equals-zero
                        // conditions together, matching how InitializeDialog reads them.
                        if (this.mView.CellEqualsNeg)
                        {
                            queueSettings.CellIsNegative = SolmetorResultsQueueCondition.Enabled;
                            queueSettings.CellEqualsZero = SolmetorResultsQueueCondition.Enabled;
                        }
                        else
                        {
                            queueSettings.CellIsNegative = SolmetorResultsQueueCondition.Disabled;
                            queueSettings.CellEqualsZero = SolmetorResultsQueueCondition.Disabled;
                        }
                        queueSettings.CellEqualsErr = this.mView.CellEqualsErr ? SolmetorResultsQueueCondition.Enabled : SolmetorResultsQueueCondition.Disabled;
                        queueSettings.CellIsPositive = this.mView.CellEqualsPos ? SolmetorResultsQueueCondition.Enabled : SolmetorResultsQueueCondition.Disabled;

                        // The display action also decides the device reject action: Freeze and
                        // Pause stop queueing, while Nothing and any other value ignore rejects.
                        switch (mView.DisplayAction)
                        {
                            case SolmetorResultsQueueDisplayAction.Freeze:
                            case SolmetorResultsQueueDisplayAction.Pause:
                                queueSettings.RejectAction = SolmetorResultsQueueRejectAction.StopQueueing;
                                break;
                            case SolmetorResultsQueueDisplayAction.Nothing:
                                queueSettings.RejectAction = SolmetorResultsQueueRejectAction.Ignore;
                                break;
                            default:
                                queueSettings.RejectAction = SolmetorResultsQueueRejectAction.Ignore;
                                break;
                        }

                        mOptions.DisplayAction = mView.DisplayAction;
                        mOptions.PauseDelay = mView.PauseDelay;
                        mOptions.LedStyle = mView.LedStyle;

                        // An invalid save path keeps the previous SavePath in mOptions while the
                        // other options are still updated.
                        if (mSavePathValid)
                        {
                            mOptions.SavePath = mView.SavePath;
                        }

                        // The settings object read from the status is changed in place above and
                        // then sent back to the queue.
                        mRQ.SetSettings(queueStatus.Settings, true);
                    }
                }
            }
            catch (Exception ex)
            {
                SolmetorMessageBox.Show(Strings.UnableToCompleteRequestedAction() + Strings.NL(": ") + ex.Message, GlobalResources.GetString("GeneralStringError"), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }
        #endregion Event handlers

        #region Private fields

        IResultsQueueSettingsView mView;

        /// <summary>
        /// Set only by ValidateSavePath; it stays false until the save path text has been checked
        /// at least once.
        /// </summary>
        bool mSavePathValid;
        /// <summary>
        /// Starts as Invalid, so cancelling a watch cell edit before any selection leaves the text
        /// untouched.
        /// </summary>
        SolmetorCellLocation mPreviousReferenceLocation = SolmetorCellLocation.Invalid;
        SolmetorReferenceRange mReferenceCell;
        /// <summary>
        /// True when the four-entry mode list is loaded; both mode mapping methods read it, so it
        /// must match the list currently in the view.
        /// </summary>
        bool mQueuePassesAvailable;
        ISolmetorResultsQueue mRQ;
        SolmetorInSightDisplay mDisplay;
        /// <summary>
        /// The sensor whose StateChanged event is subscribed; it is null while detached.
        /// </summary>
        SolmetorInSight mInSight;
        global::Cognex.InSight.Controls.Filmstrip.SolmetorFilmstripResultsQueueOptions mOptions;

        #endregion Private fields
    }
}
