/*
 * Connects a record/playback options view to a display recorder. Assigning Recorder copies the
 * recorder's playback, record and watch-cell settings into the view. The On... handlers then keep
 * image counts, the full-folder warning, the clear-button states and playback folder validation up
 * to date as the user edits. A watch cell is picked either through the display's cell-reference
 * editor or through a symbolic tag picker, and both paths end in RefreshReferenceValue, which
 * writes the chosen location into the view. OnOK copies the view's values back into the recorder
 * and replays from the first image when the playback folder changed. InSight must be set before
 * Recorder, because initialization reads the job's sheet context and the sensor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class RecordPlaybackOptionsController : BaseRecordOptionsController
    {
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;
        private readonly IRecordPlaybackOptionsView mView;
        private SolmetorInSightDisplayRecorder mRecorder;
        private string mSensorName;
        /// <summary>
        /// Range last handed to the display's reference editor; its location is read back when that
        /// edit is accepted.
        /// </summary>
        private SolmetorReferenceRange mReferenceCell;
        /// <summary>
        /// Location given to OnSelectWatchCell, restored if the reference edit is cancelled; while
        /// it is Invalid, nothing is written to the view.
        /// </summary>
        private SolmetorCellLocation mPreviousReferenceLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Holds the playback path being edited; Validate on it supplies both the view's error text
        /// and its valid flag.
        /// </summary>
        private readonly RecordPlaybackFolder mPlaybackFolder = new RecordPlaybackFolder(false);

        /// <summary>
        /// Static, so the tab is shared by every controller in the process: OnTabChanged stores it
        /// and each new controller applies it to its view.
        /// </summary>
        private static RecordPlaybackTabIndex sCurrentTab = RecordPlaybackTabIndex.PlaybackTabIndex;

        public RecordPlaybackOptionsController(IRecordPlaybackOptionsView iControl)
            : base(iControl)
        {
            mPlaybackFolder.FolderDoesNotExistError = RecordPlaybackErrors.PlaybackFolderDoesNotExistError;
            mView = iControl;
            // Reopens on the tab that was last selected in any earlier options view.
            mView.CurrentTab = sCurrentTab;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            set
            {
                mInSight = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        public SolmetorInSightDisplayRecorder Recorder
        {
            get { return mRecorder; }
            set
            {
                // The view is repopulated on every assignment; assigning null leaves the view as
                // it was.
                mRecorder = value;
                InitializeRecordPlaybackGUI();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SensorName
        {
            get { return mSensorName; }
            set { mSensorName = value; }
        }

        protected override bool IsImageResolutionSupported()
        {
            // Sensor is only read when a camera is attached; with no camera, resolution is
            // reported as unsupported.
            return mInSight != null && mInSight.Sensor.OnlineImageResolutionSupported;
        }

        protected override bool IsFullColorBitDepthSupported()
        {
            return RecordPlaybackHelper.IsFullColorBitDepthSupported(mInSight);
        }

        private void InitializeRecordPlaybackGUI()
        {
            if (mRecorder != null)
            {
                mView.PlaybackFolderList = mRecorder.RecentPlaybackFolders;
                mView.PlaybackFolder = mRecorder.PlaybackFolder;
                mView.UsePlaybackContinuousMode = mRecorder.PlaybackContinuous;
                mView.PlaybackTimeDelay = mRecorder.PlaybackDelay;

                // mInSight is dereferenced without a check here, so InSight has to be assigned
                // before Recorder.
                mView.IsMultiSheet = mInSight.JobInfo.SheetContext.IsMultiSheetContext;

                //Record image count
                ReadData(mRecorder, mInSight.Sensor.MaxImageResolutionReductionFactor);

                // Record Options
                mView.ShowOptionDialogBeforeRecordPlayback = mRecorder.AlwaysShowOptions;

                // Record Watch Cell Options
                mView.WatchCellValue = mRecorder.RecordWatchCell;

                // Watch cell widgets are enabled for every record mode except All, which records every image.
                UpdateGUIEnabledStates(mRecorder.RecordMode != SolmetorRecordMode.All);
                UpdateClearImageButtonsEnabledState(mRecorder.RecordFolder);
                // The stored playback folder is validated here as well, so the view's error text
                // and its valid state match the recorder when the view opens.
                mPlaybackFolder.FullPath = mRecorder.PlaybackFolder;
                ValidatePlaybackFolder();
            }
        }

        private void ValidatePlaybackFolder()
        {
            mView.PlaybackFolderErrorInfo = mPlaybackFolder.Validate();
            mView.SetIsPlaybackDataValid(mPlaybackFolder.IsValid);
        }

        private void UpdateImageCountWarningStatus(string path)
        {
            // Stays 0 when no recorder is attached, which clears the warning unless RecordMax is 0
            // or less.
            var count = 0;
            if (mRecorder != null)
            {
                // Counts only the images that match the record mode currently selected in the
                // view, not the mode saved in the recorder.
                count = mRecorder.GetImageCount(path, mView.CurrentRecordMode);
            }
            mView.RecordImageCount = count;

            UpdateClearImageButtonsEnabledState(path);

            // For example, with RecordMax 100, a count of 100 or more shows the full warning and a
            // count of 99 clears it.
            if (count >= mView.RecordMax)
            {
                mView.ImageCountWarningInfo = "";
                mView.ImageCountWarningInfo = RecordPlaybackErrors.ImageCountFullWarning;
            }
            else
            {
                mView.ImageCountWarningInfo = "";
            }
        }

        private void UpdatePlaybackImageCount(string path)
        {
            var count = 0;
            if (mRecorder != null)
            {
                // The playback count includes every image in the folder, whatever the record mode.
                count = mRecorder.GetImageCount(path, SolmetorRecordMode.All);
            }
            mView.PlaybackImageCount = count;
        }

        private void UpdateGUIEnabledStates(bool useWatchCell)
        {
            mView.EnableWatchCellGroupBoxWidgets = useWatchCell;
        }

        private void UpdateClearImageButtonsEnabledState(string path)
        {
            // Clear Record Folder is enabled when any image exists; Clear Good/Bad is enabled only
            // when images counted under Sort mode exist.
            var totalImageCount = mRecorder.GetImageCount(path, SolmetorRecordMode.All);
            mView.EnableClearRecordFolder = totalImageCount > 0;

            var goodBadImageCount = mRecorder.GetImageCount(path, SolmetorRecordMode.Sort);
            mView.EnableClearGoodBadFolders = goodBadImageCount > 0;
        }

        public void OnDontUseWatchCellOptionSelected()
        {
            UpdateGUIEnabledStates(false);
            UpdateImageCountWarningStatus(mView.RecordFolder);
        }

        public void OnUseWatchCellOptionSelected()
        {
            UpdateGUIEnabledStates(true);
            UpdateImageCountWarningStatus(mView.RecordFolder);
        }

        public void OnNumMaxImagesValueChanged()
        {
            UpdateImageCountWarningStatus(mView.RecordFolder);
        }

        public void OnSelectWatchCell(SolmetorCellLocation currentCellLocation)
        {
            // The location is stored before the editor opens so that EditCellReferencesCompleted
            // can restore it if the user cancels.
            mPreviousReferenceLocation = currentCellLocation;
            mReferenceCell = new SolmetorReferenceRange(new SolmetorCellRange(mPreviousReferenceLocation), Color.Red, false, true, true, true, true);
            // The edit finishes asynchronously through the EditCellReferencesCompleted callback
            // rather than as the result of this call.
            mDisplay.EditCellReferences(new SolmetorReferenceRange[] { mReferenceCell }, null, EditCellReferencesCompleted, SolmetorCellRange.Empty);
        }

        /// <summary>
        /// Used by EZBuilder to select symbolic format buffer name
        /// </summary>
        public void OnSelectWatchCell(EZBuilder.ISelectFormatBufferView formatView)
        {
            // The select button stays disabled while the tag picker is open and is turned back on
            // after the result is handled.
            mView.SelectCellEnabled = false;
            formatView.DisplayTitle = string.Format(InSightDisplay.SelectSymbolicTagFormat,
                                                    mInSight.Sensor.HostName);
            formatView.SelectionMode = FormatBufferSelectionMode.Single;
            var ispClient = mInSight.GetInternalIsp();
            var allTags = ispClient.EvMessageHandler.TagMapCollection.Cast<SolmetorSymbolicTag>();
            SolmetorInSightDisplay.SymbolicTagFilterHandler filter = mDisplay.SymbolicTagFilter;

            // The filter returns true for tags to hide, so those tags are dropped from the list.
            if (filter != null)
                allTags = allTags.Where(t => !filter(t));

            formatView.Setup(FormatElement.Converter(mDisplay, allTags));

            mDisplay.OpenDialog(formatView.Dialog, true, true);

            if (formatView.DialogResult == DialogResult.OK)
            {
                var tagSelection = formatView.SelectedFormatStrings;
                // Only a single selected tag updates the watch cell; no selection, or more than
                // one, leaves it unchanged.
                if (tagSelection.Count == 1)
                {
                    RefreshReferenceValue(tagSelection[0].CellLocation);
                }
            }
            mView.SelectCellEnabled = true;
        }

        public void OnRestoreDefaults()
        {
            var restoreDefaultsQuestion = InSightDisplay.RecordPlaybackRestoreDefaultsPromptMessage;
            var restoreDefaultsCaption = InSightDisplay.RecordPlaybackRestoreDefaultsPromptCaption;
            var dr = SolmetorMessageBox.Show(restoreDefaultsQuestion, restoreDefaultsCaption, SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question);
            if (dr == SolmetorDialogResult.OK)
            {
                if (mDisplay != null)
                {
                    // A new recorder for the same display and sensor supplies the default values;
                    // only the properties copied below are reset, so the recent playback folder
                    // list keeps its entries.
                    var defaultRecorder = new SolmetorInSightDisplayRecorder(mDisplay, mSensorName);

                    mRecorder.PlaybackContinuous = defaultRecorder.PlaybackContinuous;
                    mRecorder.PlaybackDelay = defaultRecorder.PlaybackDelay;
                    mRecorder.PlaybackFolder = defaultRecorder.PlaybackFolder;
                    mRecorder.RecordFilenameFormat = defaultRecorder.RecordFilenameFormat;
                    mRecorder.RecordFolder = defaultRecorder.RecordFolder;
                    mRecorder.RecordMax = defaultRecorder.RecordMax;
                    mRecorder.RecordMode = defaultRecorder.RecordMode;
                    mRecorder.RecordResolution = defaultRecorder.RecordResolution;
                    mRecorder.RecordWatchCell = defaultRecorder.RecordWatchCell;
                    mRecorder.AlwaysShowOptions = defaultRecorder.AlwaysShowOptions;

                    // Reinitializing reloads the view from the reset recorder; the next line then
                    // turns off the watch-cell widgets whatever the default record mode is.
                    InitializeRecordPlaybackGUI();
                    UpdateGUIEnabledStates(false);
                }
            }
        }

        private void RecordPlaybackDeleteDialog_Closed(object sender, EventArgs e)
        {
            var deleteDialog = (RecordPlaybackDeleteDialog)sender;
            // Unsubscribing makes the handler run once per dialog and releases the dialog's
            // reference to this controller.
            deleteDialog.Closed -= RecordPlaybackDeleteDialog_Closed;
            UpdateImageCountWarningStatus(mView.RecordFolder);
        }

        private bool FoldersIdentical(string path1, string path2)
        {
            // for path comparisons, these are considered the same folder: "c:\images\", "c:\images", " c:\images \"
            // (whitespace and slashes on the trailing edges are ignored)
            char[] trimChars = { '.', '\\', '/', ' ' };
            // For example, "C:\Images\." and "c:\images" compare equal, because trailing dots,
            // slashes and spaces are removed before the case-insensitive compare.
            var compareablePath1 = path1.TrimEnd(trimChars);
            // An empty array makes TrimStart remove leading whitespace, so " c:\images" also
            // matches.
            compareablePath1 = compareablePath1.TrimStart(new char[] { });
            var compareablePath2 = path2.TrimEnd(trimChars);
            compareablePath2 = compareablePath2.TrimStart(new char[] { });
            bool foldersIdentical = string.Compare(compareablePath1, compareablePath2, true) == 0;
            return foldersIdentical;
        }

        public void OnClearRecordFolder()
        {
            var recordFolderIsAlsoPlaybackFolder = FoldersIdentical(mView.RecordFolder, mView.PlaybackFolder);
            // The first two flags choose which folders the dialog clears: the record folder here,
            // the good/bad folders in OnClearGoodBadFolders.
            var deleteDialog = new RecordPlaybackDeleteDialog(true, false, recordFolderIsAlsoPlaybackFolder, mView.RecordFolder, Recorder);
            // The Closed handler refreshes counts and button states after deletion; it is attached
            // even when there is no display to open the dialog.
            deleteDialog.Closed += RecordPlaybackDeleteDialog_Closed;
            if (mDisplay != null)
            {
                mDisplay.OpenDialog(deleteDialog, true);
            }
        }

        public void OnClearGoodBadFolders()
        {
            var recordFolderIsAlsoPlaybackFolder = FoldersIdentical(mView.RecordFolder, mView.PlaybackFolder);
            var deleteDialog = new RecordPlaybackDeleteDialog(false, true, recordFolderIsAlsoPlaybackFolder, mView.RecordFolder, Recorder);
            deleteDialog.Closed += RecordPlaybackDeleteDialog_Closed;
            if (mDisplay != null)
            {
                mDisplay.OpenDialog(deleteDialog, true);
            }
        }

        /// <summary>
        /// Called by the base controller when the record folder changes, so the count and warning
        /// follow the new path.
        /// </summary>
        protected override void InternalRecordFolderChanged(string path)
        {
            UpdateImageCountWarningStatus(path);
        }

        public void OnTabChanged()
        {
            // Saved statically so the next options view opens on this tab.
            sCurrentTab = mView.CurrentTab;
            UpdatePlaybackImageCount(mView.PlaybackFolder);
        }

        public void OnPlaybackFolderTextChanged(string path)
        {
            mPlaybackFolder.FullPath = path;
            ValidatePlaybackFolder();
            UpdatePlaybackImageCount(path);
        }

        /// <summary>
        /// Always returns true; the dialog cancels its close only when this returns false.
        /// </summary>
        public bool OnOK()
        {
            // Writes the base controller's record settings before the playback settings below.
            WriteData(mRecorder);
            mRecorder.RecordWatchCell = mView.WatchCellValue;

            // Record Options
            mRecorder.AlwaysShowOptions = mView.ShowOptionDialogBeforeRecordPlayback;

            var playbackImageFolderWasChanged = false;

            // Null becomes empty and only leading whitespace is trimmed, so "  C:\x " is stored as
            // "C:\x ".
            var validPlaybackFolder = (mView.PlaybackFolder ?? string.Empty).TrimStart();
            // This is an ordinal, case-sensitive comparison, so a change in case alone counts as a
            // new folder and triggers replay.
            if (mRecorder.PlaybackFolder != validPlaybackFolder)
            {
                mRecorder.PlaybackFolder = validPlaybackFolder;
                playbackImageFolderWasChanged = true;
            }
            // The folder is added to the recent list even when it did not change.
            mRecorder.AddRecentPlaybackFolder(mRecorder.PlaybackFolder);
            mRecorder.PlaybackContinuous = mView.UsePlaybackContinuousMode;
            mRecorder.PlaybackDelay = mView.PlaybackTimeDelay;

            mRecorder.UpdateEditEnabled();

            if (playbackImageFolderWasChanged)
            {
                // Restarts playback only when the folder changed, so it starts from the first
                // image of the new folder.
                mRecorder.PlayFirst();
            }
            return true;
        }

        private void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
        {
            // A cancelled edit writes back the location held before the editor opened.
            if (e.Accept == false)
            {
                RefreshReferenceValue(mPreviousReferenceLocation);
            }
            else
            {
                RefreshReferenceValue(mReferenceCell.Range.Location);
            }
        }

        private void RefreshReferenceValue(SolmetorCellLocation referenceLocation)
        {
            // Invalid locations are skipped, so the view keeps its current watch-cell text.
            if (referenceLocation != SolmetorCellLocation.Invalid)
            {
                mView.WatchCellValue = referenceLocation.ToString();
            }
        }
    }
}
