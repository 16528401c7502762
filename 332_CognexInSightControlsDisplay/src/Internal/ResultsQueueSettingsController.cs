/*
 * Mediates between a results queue settings view and the results queue of a connected sensor
 * object, reading the queue's settings into the view and writing the user's edits back. Assigning
 * InSight subscribes to its state and live acquisition events, loads the mode list and assigns
 * ResultsQueue, which triggers InitializeDialog to fill the view. SetEnabled, called after almost
 * every change, decides which controls may be edited, and only allows editing when a display and
 * sensor are set, the sensor is Offline and no live acquisition is running. The view's Mode index
 * is translated to and from queue mode values through one of two mappings, chosen by whether the
 * sensor supports queuing pass results. OnClosing with OK copies view values into the queue
 * settings and the film strip options, then pushes the settings back to the queue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Data;
using System.IO;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Filmstrip;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Internal;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Controls.Display.Internal {

   /// <summary>
   /// Contract the controller drives: getters return what the user entered, setters push loaded
   /// values, and each Enabled flag toggles whether a control can be edited.
   /// </summary>
   public interface IResultsQueueSettingsView {
      // the queue size
      int QueueSize { get; set; }

      /// <summary>
      /// This is an index into QueueModeItems, not a SolmetorResultsQueueMode value; its meaning depends
      /// on which item list is loaded.
      /// </summary>
      int Mode { get; set; }

      /// <summary>
      /// Write-only; setting it replaces the list that the Mode index refers to, so Mode must be
      /// re-set afterwards to keep the same logical mode.
      /// </summary>
      string[] QueueModeItems { set; }

      // the queue type
      SolmetorResultsQueueType Type { get; set; }
      /// <summary>
      /// Write-only; the controller always loads exactly two entries here.
      /// </summary>
      string[] QueueTypeItems { set; }

      // display action
      SolmetorResultsQueueDisplayAction DisplayAction { get; set; }

      // pause delay in miliseconds
      int PauseDelay { get; set; }

      // event display style
      TelvarenStatusLevelStyle LedStyle { get; set; }

      // Allow queue commands while online.
      bool ClearOnline { get; set; }

      // cell to specify conditions about when to add result to queue.
      string WatchCell { get; set; }

      // specify add condition is cell equal zero or negative
      bool CellEqualsNeg { get; set; }

      // Flag whether cell EqualsErr condition added to cell condition mask
      bool CellEqualsErr { get; set; }

      // specify add condition is cell positive
      bool CellEqualsPos { get; set; }

      // path to where result images are logged or empty string.
      string SavePath { get; set; }

      // Cell condition features enabled
      bool CellConditionEnabled { get; set; }

      // Queue commands enabled regardless of state
      bool ClearOnlineEnabled { get; set; }

      bool QueueSizeEnabled { get; set; }
      bool QueueModeEnabled { get; set; }
      bool QueueTypeEnabled { get; set; }
      bool DisplayActionEnabled { get; set; }
      bool PauseDelayEnabled { get; set; }
      bool LedStyleEnabled { get; set; }
      bool ConditionEnabled { get; set; }
      bool SavePathEnabled { get; set; }

      /// <summary>
      /// Text shown for an invalid save path; the controller blanks it while the save path control
      /// is disabled and restores it once the control is enabled again.
      /// </summary>
      string SavePathErrorInfo { get; set; }
   }

   /// <summary>
   /// Holds no view logic of its own; it reacts to view callbacks and sensor events and writes
   /// results back only in OnClosing.
   /// </summary>
   public class ResultsQueueSettingsController {

      private readonly IResultsQueueSettingsView mView;
      /// <summary>
      /// Set by ValidateSavePath; OnClosing copies the view's SavePath into the options only while
      /// this is true.
      /// </summary>
      private bool mSavePathValid = false;
      /// <summary>
      /// Reference range shown on the display while the user picks a watch cell interactively.
      /// </summary>
      private SolmetorReferenceRange mReferenceCell = null;
      /// <summary>
      /// Selects which mode list and which index mapping are active; it must match the list last
      /// sent to the view, since Mode indices differ between the two lists.
      /// </summary>
      private bool mQueuePassesAvailable = false;
      private ISolmetorResultsQueue mRQ = null;
      private SolmetorInSightDisplay mDisplay = null;
      private SolmetorInSight mInSight = null;
      private SolmetorFilmstripResultsQueueOptions mOptions = null;
      /// <summary>
      /// Location the watch cell had when selection started, restored if the user cancels the edit.
      /// </summary>
      private SolmetorCellLocation mPreviousReferenceLocation = SolmetorCellLocation.Invalid;
      /// <summary>
      /// Holds the save path error text while it is hidden because the save path control is
      /// disabled.
      /// </summary>
      private string currentSavePathError = string.Empty;

      public ResultsQueueSettingsController(IResultsQueueSettingsView view) {
         mView = view;
      }

      /// <summary>
      /// Assigning a non-null queue reads its current settings into the view straight away;
      /// assigning null only drops the reference.
      /// </summary>
      public ISolmetorResultsQueue ResultsQueue {
         get { return mRQ; }
         set {
            mRQ = value;
            if (mRQ != null) {
               InitializeDialog();
            }
         }
      }

      public SolmetorInSightDisplay Display {
         get { return mDisplay; }
         set {
            // Returning early on the same instance avoids re-running SetEnabled for no change.
            if (mDisplay == value) return;
            mDisplay = value;
            SetEnabled();
         }
      }

      public SolmetorInSight InSight {
         get { return mInSight; }
         set {
            // Detaches from the previous sensor before replacing it so its events no longer reach
            // this controller; removal with a new delegate instance works because delegates
            // compare by target and method.
            if (mInSight != null) {
               ResultsQueue = null;
               mInSight.StateChanged -= new SolmetorStateChangedEventHandler(mInSight_StateChanged);
               mInSight.LiveAcquisitionChanged -= new EventHandler(mInSight_LiveAcquisitionChanged);
            }
            mInSight = value;
            if (mInSight != null) {
               // Must run before ResultsQueue is assigned, because InitializeDialog converts the
               // loaded mode to an index using the mQueuePassesAvailable flag set here.
               LoadQueueModeItems();
               ResultsQueue = mInSight.ResultsQueue;
               mInSight.StateChanged += new SolmetorStateChangedEventHandler(mInSight_StateChanged);
               mInSight.LiveAcquisitionChanged += new EventHandler(mInSight_LiveAcquisitionChanged);
            }
            SetEnabled();
         }
      }

      /// <summary>
      /// A state change can switch pass support on or off, so the current mode is captured as a
      /// value under the old mapping and re-mapped after the list reloads. Example: with passes
      /// available index 2 is FailResults; after a disconnect the list has no pass entry and
      /// FailResults becomes index 1.
      /// </summary>
      void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e) {
         SetEnabled();
         SolmetorResultsQueueMode currentMode = QueueModeIndexToMode(mView.Mode);
         LoadQueueModeItems();
         mView.Mode = QueueModeToIndex(currentMode);
      }

      void mInSight_LiveAcquisitionChanged(object sender, EventArgs args) {
         SetEnabled();
      }

      private void LoadQueueModeItems() {
         if (mInSight != null) {
            // The pass entry is offered only while connected and when the sensor reports support;
            // with no sensor set, both the list and the flag stay as they were.
            if ((mInSight.State != SolmetorInSightState.Disconnected) && mInSight.Sensor.ResultsQueuePassesSupported) {
               mQueuePassesAvailable = true;
               mView.QueueModeItems = new string[] { Strings.Disabled(), Strings.PassResults(), Strings.FailResults(), Strings.PassAndFailResults() };
            }
            else {
               mQueuePassesAvailable = false;
               mView.QueueModeItems = new string[] { Strings.Disabled(), Strings.FailResults(), Strings.PassAndFailResults() };
            }
         }
      }

      /// <summary>
      /// Maps a view index to a mode using the active list. Example: index 2 gives FailResults with
      /// passes available and PassAndFailResults without; 0, -1 or any out-of-range index gives
      /// Disabled.
      /// </summary>
      private SolmetorResultsQueueMode QueueModeIndexToMode(int index) {
         if (mQueuePassesAvailable) {
            switch (index) {
               case 1:
                  return SolmetorResultsQueueMode.PassResults;
               case 2:
                  return SolmetorResultsQueueMode.FailResults;
               case 3:
                  return SolmetorResultsQueueMode.PassAndFailResults;
               default:
                  return SolmetorResultsQueueMode.Disabled;
            }
         }
         else {
            switch (index) {
               case 1:
                  return SolmetorResultsQueueMode.FailResults;
               case 2:
                  return SolmetorResultsQueueMode.PassAndFailResults;
               default:
                  return SolmetorResultsQueueMode.Disabled;
            }
         }
      }

      /// <summary>
      /// Inverse of QueueModeIndexToMode; without pass support PassResults has no entry and maps to
      /// 0, so it shows as Disabled.
      /// </summary>
      private int QueueModeToIndex(SolmetorResultsQueueMode mode) {
         if (mQueuePassesAvailable) {
            switch (mode) {
               case SolmetorResultsQueueMode.PassResults:
                  return 1;
               case SolmetorResultsQueueMode.FailResults:
                  return 2;
               case SolmetorResultsQueueMode.PassAndFailResults:
                  return 3;
               default:
                  return 0;
            }
         }
         else {
            switch (mode) {
               case SolmetorResultsQueueMode.FailResults:
                  return 1;
               case SolmetorResultsQueueMode.PassAndFailResults:
                  return 2;
               default:
                  return 0;
            }
         }
      }

      /// <summary>
      /// Assigning non-null options copies display action, pause delay, LED style and save path
      /// into the view; null leaves the view unchanged.
      /// </summary>
      public SolmetorFilmstripResultsQueueOptions Options {
         get { return mOptions; }
         set {
            mOptions = value;
            if (mOptions != null) {
               mView.DisplayAction = mOptions.DisplayAction;
               mView.PauseDelay = mOptions.PauseDelay;
               mView.LedStyle = mOptions.LedStyle;
               mView.SavePath = mOptions.SavePath;
               
            }
         }
      }

      /// <summary>
      /// Asks the queue for fresh status and then reads it; a null status or settings object leaves
      /// the view as it was, communication failures are swallowed, and the finally block always
      /// refreshes enabled state.
      /// </summary>
      private void InitializeDialog() {
         try {
            mRQ.RequestStatus();
            SolmetorResultsQueueStatus status = mRQ.GetStatus();

            if (status == null) return;
            SolmetorResultsQueueSettings settings = status.Settings;

            if (settings == null) return;
            mView.ClearOnline = settings.ClearOnline;

            mView.Mode = QueueModeToIndex(settings.Mode);
            // Limits the shown size to the range 1 to 20, so a loaded 0 shows as 1 and 50 shows as
            // 20.
            mView.QueueSize = SolmetorMath.Clamp(settings.QueueSize, 1, 20);
            // The type list is loaded before Type is set so the view has items to select from.
            LoadTypeItems();
            mView.Type = settings.Type;
            mView.WatchCell = settings.WatchCell;
            // One checkbox stands for two device conditions and is checked only when both zero and
            // negative are enabled; zero enabled with negative disabled shows unchecked. OnClosing
            // writes both conditions together from this one value.
            mView.CellEqualsNeg = (settings.CellEqualsZero == SolmetorResultsQueueCondition.Enable) && (settings.CellIsNegative == SolmetorResultsQueueCondition.Enable);
            mView.CellEqualsErr = (settings.CellEqualsErr == SolmetorResultsQueueCondition.Enable);
            mView.CellEqualsPos = (settings.CellIsPositive == SolmetorResultsQueueCondition.Enable);

         }
         catch (SolmetorCommunicationException) { }
         finally {
            SetEnabled();
         }
      }

      /// <summary>
      /// Public entry point for reloading the view from the queue's current settings.
      /// </summary>
      public void RefreshSettingsFromInSight() {
         InitializeDialog();
      }

      /// <summary>
      /// Produces one of three outcomes: everything disabled, only the mode selector enabled, or
      /// all controls enabled with pause delay tied to the display action.
      /// </summary>
      private void SetEnabled() {
         // Editing is allowed only with both a display and a sensor set, the sensor Offline and
         // live acquisition off; any other case locks every control, including the mode selector.
         if ((this.Display != null && this.InSight != null) && (this.InSight.State == SolmetorInSightState.Offline && !this.InSight.LiveAcquisition)) {
            // With the queue disabled, only the mode selector stays editable so the user can turn
            // the queue on.
            if (QueueModeIndexToMode(mView.Mode) == SolmetorResultsQueueMode.Disabled) {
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
            else {
               mView.QueueModeEnabled = true;
               mView.QueueSizeEnabled = true;
               mView.QueueTypeEnabled = true;
               mView.DisplayActionEnabled = true;
               // Pause delay only applies to the Pause action; OnDisplayActionChanged re-runs this
               // check when the action changes.
               mView.PauseDelayEnabled = (mView.DisplayAction == SolmetorResultsQueueDisplayAction.Pause);
               mView.ClearOnlineEnabled = true;
               mView.ConditionEnabled = true;
               mView.LedStyleEnabled = true;
               mView.SavePathEnabled = true;
            }
         }
         else {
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
         // Runs after the flags are set so it sees the final SavePathEnabled value.
         UpdateSavePathErrorInfo();
      }

      /// <summary>
      /// When the save path control is disabled, a visible error is moved into currentSavePathError
      /// and the view text is blanked; when enabled, a stashed error is shown again once and the
      /// stash cleared. Example: an error shown while offline is hidden on going online and comes
      /// back on returning offline.
      /// </summary>
      private void UpdateSavePathErrorInfo() {
         bool localSavePathEnabled = mView.SavePathEnabled;
         if (!localSavePathEnabled) {
            if (!string.IsNullOrEmpty(mView.SavePathErrorInfo)) {
               currentSavePathError = mView.SavePathErrorInfo;
            }
            mView.SavePathErrorInfo = string.Empty;
         }
         else {
            if (!string.IsNullOrEmpty(currentSavePathError)) {
               mView.SavePathErrorInfo = currentSavePathError;
               currentSavePathError = string.Empty;
            }
         }
      }

      private void SetConditionEnabled() {
         if (WatchCellIsValid(mView.WatchCell)) {
            mView.CellConditionEnabled = true;
         }
         else {
            mView.CellConditionEnabled = false;
         }
      }

      /// <summary>
      /// Null or empty text is invalid without parsing; otherwise validity is decided by the cell
      /// location parsed from the text.
      /// </summary>
      private bool WatchCellIsValid(string cell) {
         if (cell != null && 0 < cell.Length) {
            SolmetorCellLocation cellLocation = new SolmetorCellLocation(cell);
            if (cellLocation.IsValid) return true;
            return false;
         }
         return false;
      }

      /// <summary>
      /// Case-insensitive match under the current culture, returning the first matching index, or
      /// -1 when nothing matches or items is null; text itself must be non-null.
      /// </summary>
      private int IndexOf(string[] items, string text) {
         string s2 = text.ToLower(CultureInfo.CurrentCulture);
         int rv = -1;
         if (items != null) {
            for (int i = 0; i < items.Length; ++i) {
               if (items[i].ToLower(CultureInfo.CurrentCulture).Equals(s2)) {
                  rv = i;
                  break;
               }
            }
         }
         return rv;
      }

      /// <summary>
      /// Compares by ARGB value, so colors with equal components match however they were created.
      /// </summary>
      private int IndexOf(Color[] items, Color color) {
         int rv = -1;
         if (items != null) {
            for (int i = 0; i < items.Length; ++i) {
               if (items[i].ToArgb() == color.ToArgb()) {
                  rv = i;
                  break;
               }
            }
         }
         return rv;
      }

      /// <summary>
      /// Replaces the type list on each call; OnQueueSizeChanged reloads it as well as
      /// InitializeDialog.
      /// </summary>
      private void LoadTypeItems() {
         mView.QueueTypeItems = new string[] { Strings.QueueType.MostRecent(), Strings.QueueType.FirstOnly() };
      }

      public void OnSavePathTextChanged(string path) {
         ValidateSavePath(path);
      }

      /// <summary>
      /// After the cut, copy and paste check, Handled is forced to false so the key always reaches
      /// the text box.
      /// </summary>
      public void OnSavePathKeyDown(CommonControlSupportInfo info, KeyEventArgs e) {
         CommonControlSupport.ValidateKeyDownForCutCopyPaste(info, e);
         e.Handled = false;
      }

      /// <summary>
      /// Colon and backslash are let through even if the folder path check marked them handled, so
      /// drive letters and separators can be typed.
      /// </summary>
      public void OnSavePathKeyPress(KeyPressEventArgs e) {
         CommonControlSupport.ValidateKeyPressForFolderPath(e);
         if (':' == e.KeyChar || '\\' == e.KeyChar) {
            if (e.Handled) {
               e.Handled = false;
            }
         }
      }

      /// <summary>
      /// Checks run in order: empty text, invalid characters, existing folder, then missing folder;
      /// each branch sets both the validity flag and the error text. The path must be non-null.
      /// </summary>
      private void ValidateSavePath(string path) {
         if (path.Length > 0) {
            bool validation = PathHelper.ValidatePathCharacters(path);
            if (validation) {
               if (Directory.Exists(path)) {
                  try {
                     FileAttributes fa = File.GetAttributes(path);
                     mSavePathValid = true;
                     mView.SavePathErrorInfo = Strings.NL("");
                  }
                  catch (PathTooLongException) {
                     mSavePathValid = false;
                     mView.SavePathErrorInfo = Strings.FolderNameIsTooLong();
                  }
                  catch (Exception) {
                     mSavePathValid = false;
                     mView.SavePathErrorInfo = Strings.FolderHasInvalidFormat();
                  }
               }
               else {
                  //Directory does not exist then write to status bar
                  mSavePathValid = true;
                  // A folder that does not exist still counts as valid, so OnClosing stores it;
                  // the user only sees a notice.
                  mView.SavePathErrorInfo = Strings.FolderDoesNotExist();
               }
            }
            else {
               //path with some invalid character typed in then write to status bar
               mSavePathValid = false;
               mView.SavePathErrorInfo = Strings.InvalidCharactersInFileName();
            }
         }
         else {
            //If string is empty then write to status bar
            mSavePathValid = false;
            mView.SavePathErrorInfo = Strings.FolderPathCannotBeEmptyString();
         }
      }

      /// <summary>
      /// A size change reloads the type list and re-evaluates which controls are enabled.
      /// </summary>
      public void OnQueueSizeChanged() {
         LoadTypeItems();
         SetEnabled();
      }

      public void OnModeChanged() {
         SetEnabled();
      }

      public void OnTypeChanged() {
         //No action required
      }

      public void OnDisplayActionChanged() {
         SetEnabled();
      }

      public void OnLedStyleChanged() {
         //No action required
      }

      public void OnPauseDelayChanged() {
         //No action required
      }

      public void OnClearOnlineChanged() {
         //No action required
      }

      public void OnWatchCellChanged() {
         SetEnabled();
      }

      public void OnCellConditionChanged() {
         //No action required
      }

      /// <summary>
      /// Remembers the starting location, builds a red reference range around it and starts an
      /// interactive edit on the display with EditCellReferencesCompleted as callback; Display must
      /// be set.
      /// </summary>
      public void OnSelectWatchCell(SolmetorCellLocation currentCellLocation) {
         mPreviousReferenceLocation = currentCellLocation;
         mReferenceCell = new SolmetorReferenceRange(
             new SolmetorCellRange(mPreviousReferenceLocation),
             Color.Red,
             false, true, true, true, true);

         this.Display.EditCellReferences(new SolmetorReferenceRange[] { mReferenceCell }, null, EditCellReferencesCompleted, SolmetorCellRange.Empty);
      }

      /// <summary>
      /// On cancel the remembered starting location is restored; on accept the location is taken
      /// from the reference range used in the edit.
      /// </summary>
      void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e) {
         if (!e.Accept) {
            RefreshReferenceValue(mPreviousReferenceLocation);
         }
         else {
            RefreshReferenceValue(mReferenceCell.Range.Location);
         }
      }

      /// <summary>
      /// An Invalid location leaves the view's watch cell text unchanged.
      /// </summary>
      private void RefreshReferenceValue(SolmetorCellLocation referenceLocation) {
         if (referenceLocation != SolmetorCellLocation.Invalid) {
            mView.WatchCell = referenceLocation.ToString();
         }
      }

      /// <summary>
      /// Applies changes only for OK with a queue present; it stops silently when display or sensor
      /// is missing, the sensor is disconnected, or status or settings are null. It reads status
      /// without requesting a refresh first.
      /// </summary>
      public void OnClosing(DialogResult dialogResult) {
         try {
            if (mRQ != null && dialogResult == DialogResult.OK) {
               if (this.Display == null || this.InSight == null || this.InSight.State == SolmetorInSightState.Disconnected) {
                  return;
               }

               SolmetorResultsQueueStatus status = mRQ.GetStatus();

               if (status == null) {
                  return;
               }
               SolmetorResultsQueueSettings settings = status.Settings;

               if (settings == null) {
                  return;
               }

               // clear queue in some cases
               if (settings.QueueSize != mView.QueueSize || (settings.Mode != QueueModeIndexToMode(mView.Mode)) || settings.Type != mView.Type) {
                  mRQ.ClearQueue();
               }

               settings.QueueSize = mView.QueueSize;
               settings.Mode = QueueModeIndexToMode(mView.Mode);
               settings.Type = mView.Type;

               settings.ClearOnline = mView.ClearOnline;

               settings.WatchCell = mView.WatchCell;

               if (mView.CellEqualsNeg) {
                  settings.CellIsNegative = SolmetorResultsQueueCondition.Enable;
                  settings.CellEqualsZero = SolmetorResultsQueueCondition.Enable;
               }
               else {
                  settings.CellIsNegative = SolmetorResultsQueueCondition.Disable;
                  settings.CellEqualsZero = SolmetorResultsQueueCondition.Disable;
               }

               if (mView.CellEqualsErr) {
                  settings.CellEqualsErr = SolmetorResultsQueueCondition.Enable;
               }
               else {
                  settings.CellEqualsErr = SolmetorResultsQueueCondition.Disable;
               }

               if (mView.CellEqualsPos) {
                  settings.CellIsPositive = SolmetorResultsQueueCondition.Enable;
               }
               else {
                  settings.CellIsPositive = SolmetorResultsQueueCondition.Disable;
               }

               // Freeze and Pause both become a Freeze reject action, while Nothing and any other
               // value become NoFreeze; the pause delay itself goes only into the film strip
               // options.
               switch (mView.DisplayAction) {
                  case SolmetorResultsQueueDisplayAction.Freeze:
                  case SolmetorResultsQueueDisplayAction.Pause:
                     settings.RejectAction = SolmetorResultsQueueRejectAction.Freeze;
                     break;
                  case SolmetorResultsQueueDisplayAction.Nothing:
                     settings.RejectAction = SolmetorResultsQueueRejectAction.NoFreeze;
                     break;
                  default:
                     settings.RejectAction = SolmetorResultsQueueRejectAction.NoFreeze;
                     break;
               }
               // mOptions must have been assigned through Options before closing with OK.
               mOptions.DisplayAction = mView.DisplayAction;
               mOptions.PauseDelay = mView.PauseDelay;
               mOptions.LedStyle = mView.LedStyle;
               if (mSavePathValid) {
                  mOptions.SavePath = mView.SavePath;
               }
               mRQ.SetSettings(status.Settings, true);
            }
         }
         catch (Exception ex) {
            // Any exception while applying, including communication failures, is reported in an
            // error message box rather than propagated to the caller.
            SolmetorMessageBox.Show(Strings.UnableToCompleteRequestedAction() + Strings.NL(": ") + ex.Message, Cognex.InSight.Explorer.Resources.GlobalResources.GetString("GeneralStringError"), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
         }
      }
   }
}
