namespace Cognex.InSight.Controls.Display
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Internal;

    /// <summary>
    /// The edit object's construction, its enable logic (Update) and the handlers of the actions
    /// from AcceptChanges to Redo; SolmetorAction.InitializeActionFields binds each action to its
    /// Do/Dont method by name.
    /// </summary>
    public sealed partial class SolmetorInSightDisplayEdit
    {
        private readonly DisplayUserAccess mUserAccess;
        private string mSelectedFontName;

        /// <summary>Largest image zoom the zoom actions reach.</summary>
        internal static readonly double MaxImageScale;

        /// <summary>Raised after the actions' enabled and checked states were recomputed.</summary>
        public event EventHandler EnablesUpdated;

        /// <summary>Raised when the selected cells' font name or size changed.</summary>
        public event EventHandler SelectedFontChanged;

        /// <summary>Raised when the repeating trigger starts or stops.</summary>
        public event EventHandler RepeatingTriggerChanged;

        /// <summary>True while the repeating trigger runs.</summary>
        public bool IsRepeatingTriggerActive => mRepeatingTriggerActive.Value;

        /// <summary>The shortcut keys of the actions (key to action), for menus that show and route them.</summary>
        public Hashtable ShortcutKeys => mShortcutKeys;

        [NotInDialogMode]
        public SolmetorAction EditDiscreteSettings
        {
            get { return _EditDiscreteSettings; }
        }

        [NotInDialogMode]
        public SolmetorAction EditJobServerSettings
        {
            get { return _EditJobServerSettings; }
        }

        /// <summary>Raised when the network settings of the sensor changed (its tree entry shows another name or address).</summary>
        internal event EventHandler NetworkTreeRefreshNeeded;

        static SolmetorInSightDisplayEdit()
        {
            sAvailableFonts = FontFamily.Families.Select(f => f.Name).ToArray();
            sFontSizes = new float[] { 6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
            mImageScales = new double[] { 0.0625, 0.125, 0.25, 0.5, 0.75, 1.0, 1.5, 2.0, 3.0, 4.0, 6.0, 8.0, 12.0, 16.0 };
            mGridScales = new double[] { 0.25, 0.5, 0.75, 1.0, 1.25, 1.5, 2.0, 3.0, 4.0 };
            MaxImageScale = mImageScales[mImageScales.Length - 1];
        }

        internal SolmetorInSightDisplayEdit(SolmetorInSightDisplay display, SolmetorInSightDisplayController controller,
            DisplayCurrentCell currentCell, DisplayImageScale imageScale, DisplayGridOpacity gridOpacity, DisplayImageZoomMode imageZoomMode,
            DisplayShowCustomView showCustomView, DisplayStateStack stateStack,
            DisplayParserResults parserResults,
            DisplayInSight inSight, DisplayConnected connected, DisplayOnLine onLine, DisplaySoftOnLine softOnLine,
            DisplayUserAccess userAccess, DisplayUndo undo,
            DisplayActiveRange activeRange, DisplayReferenceRanges referenceRanges,
            DisplayDialogRange dialogRange, DisplayLiveAcquisition liveAcquisition, DisplayShowGridNow showGridNow,
            DisplaySelectedRange selectedRange, DisplayJobProtection jobProtection, DisplaySelectionProtection selectionProtection, DisplaySelectedNonEmptyCell selectedNonEmptyCell,
            DisplayGridScale gridScale, DisplaySelectionTags selectionTags, DisplayCells cells, DisplayGraphics graphics,
            DisplayClipboardContentType clipboardContentType, DisplayPropertySheetOpen propertySheetOpen,
            DisplayEditGraphicInBounds displayEditGraphicInBounds,
            DisplayJobInfoRowColumnSizes jobInfoRowColumnSizes, DisplayJobInfo jobInfo, DisplaySheetInfo sheetInfo,
            DisplayShowCustomViewNow showCustomViewNow,
            DisplayDependencyDrawing dependencyDrawing, DisplayRecordActive recordActive, DisplayPlayActive playActive,
            DisplayCanPlayFirst canPlayFirst, DisplayCanPlayPrevious canPlayPrevious, DisplayCanPlay canPlay,
            DisplayCanPlayNext canPlayNext, DisplayCanPlayLast canPlayLast, DisplayJobLoadInProgress jobLoadInProgress,
            DisplayTestRunState testRunState, DisplayRepeatingTriggerActive repeatingTriggerActive)
            : base(currentCell, imageScale, gridOpacity, imageZoomMode, showCustomView, stateStack, parserResults, inSight, connected,
                   onLine, softOnLine, userAccess, undo, activeRange, referenceRanges, dialogRange, liveAcquisition, showGridNow,
                   selectedRange, jobProtection, selectionProtection, selectedNonEmptyCell, gridScale, selectionTags, cells, graphics,
                   clipboardContentType, propertySheetOpen, displayEditGraphicInBounds, jobInfoRowColumnSizes, jobInfo, sheetInfo,
                   showCustomViewNow, recordActive, playActive, canPlayFirst, canPlayPrevious, canPlay, canPlayNext, canPlayLast,
                   jobLoadInProgress, testRunState, repeatingTriggerActive)
        {
            mDisplay = display;
            mController = controller;
            mCurrentCell = currentCell;
            mImageScale = imageScale;
            mGridOpacity = gridOpacity;
            mImageZoomMode = imageZoomMode;
            mShowCustomView = showCustomView;
            mStateStack = stateStack;
            mParserResults = parserResults;
            mInSight = inSight;
            mConnected = connected;
            mOnLine = onLine;
            mSoftOnLine = softOnLine;
            mUserAccess = userAccess;
            mUndo = undo;
            mActiveRange = activeRange;
            mReferenceRanges = referenceRanges;
            mDialogRange = dialogRange;
            mLiveAcquisition = liveAcquisition;
            mShowGridNow = showGridNow;
            mSelectedRange = selectedRange;
            mJobProtection = jobProtection;
            mSelectionProtection = selectionProtection;
            mSelectedNonEmptyCell = selectedNonEmptyCell;
            mGridScale = gridScale;
            mSelectionTags = selectionTags;
            mCells = cells;
            mGraphics = graphics;
            mClipboardContentType = clipboardContentType;
            mPropertySheetOpen = propertySheetOpen;
            mDisplayEditGraphicInBounds = displayEditGraphicInBounds;
            mJobInfoRowColumnSizes = jobInfoRowColumnSizes;
            mJobInfo = jobInfo;
            mSheetInfo = sheetInfo;
            mShowCustomViewNow = showCustomViewNow;
            mDependencyDrawing = dependencyDrawing;
            mRecordActive = recordActive;
            mPlayActive = playActive;
            mCanPlayFirst = canPlayFirst;
            mCanPlayPrevious = canPlayPrevious;
            mCanPlay = canPlay;
            mCanPlayNext = canPlayNext;
            mCanPlayLast = canPlayLast;
            mJobLoadInProgress = jobLoadInProgress;
            mTestRunState = testRunState;
            mRepeatingTriggerActive = repeatingTriggerActive;
            mDialogMode = dialogRange.IsDialogMode;
            mSelectedFontSize = 8;

            // Every action property gets its action, bound to Do<Name> (and Dont<Name> for a
            // toggle); the table maps the properties' shortcut keys to their actions.
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);
            mRepeatingTriggerActive.Changed += (sender, e) => RepeatingTriggerChanged?.Invoke(this, EventArgs.Empty);
            Update();
        }

        #region Connection shorthands

        /// <summary>The connected In-Sight, or null.</summary>
        internal SolmetorInSight InSight => mInSight.Value;

        /// <summary>The connection's protocol client.</summary>
        internal SolmetorIspClient IspClient => InSight?.GetInternalIsp();

        private string CurrentHostNameString() => mController.CurrentHostNameString();

        private void FireNetworkTreeRefreshNeeded()
        {
            NetworkTreeRefreshNeeded?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Update (enable logic)

        /// <summary>
        /// Suspends the enable logic until the returned scope is disposed; nested suspensions are
        /// counted, and the last resume recomputes the enables.
        /// </summary>
        internal IDisposable SuspendUpdate()
        {
            mUpdateSuspended++;
            return new UpdateSuspender(this);
        }

        internal void ResumeUpdate()
        {
            if (mUpdateSuspended > 0 && --mUpdateSuspended == 0 && !mIsDisposed)
            {
                Validate();
            }
        }

        /// <summary>An input changed: the enables are recomputed at once unless updates are suspended.</summary>
        internal override void OnInvalidated()
        {
            base.OnInvalidated();
            if (mUpdateSuspended == 0 && !mIsDisposed)
            {
                Validate();
            }
        }

        public bool ProcessShortcutKey(Keys keyData)
        {
            return SolmetorAction.ProcessShortcutKey(keyData, mShortcutKeys);
        }

        /// <summary>Whether the action's property carries [NotInDialogMode].</summary>
        private static bool IsNotInDialogMode(string propertyName)
        {
            var property = typeof(SolmetorInSightDisplayEdit).GetProperty(propertyName);
            return property != null && property.IsDefined(typeof(NotInDialogModeAttribute), false);
        }

        private static void Enable(SolmetorAction action, bool enabled)
        {
            SolmetorAction.SetEnabled(action, enabled);
        }

        /// <summary>
        /// Recomputes which actions may run now: nothing runs while disconnected or loading a job;
        /// editing the job needs an offline sensor, the normal state and the edit permission;
        /// settings need the configure permission; in a dialog display the actions marked
        /// [NotInDialogMode] stay off.
        /// </summary>
        protected override void Update()
        {
            if (mIsDisposed || mActiveRange == null)
            {
                return;
            }

            DisableAllActions();

            bool connected = mConnected.Value && InSight != null;
            bool loading = mJobLoadInProgress.Value;
            bool testRunning = mTestRunState.Value.IsRunning();
            bool normal = mStateStack.Normal;
            bool editingExpression = mStateStack.EditingCellExpression;
            bool editingRefs = mStateStack.EditingReferenceRanges || mStateStack.DialogEditingReferenceRanges;
            bool editingGraphics = mStateStack.EditingGraphics;
            bool online = mOnLine.Value;
            bool live = mLiveAcquisition.Value;
            bool play = mPlayActive.Value;
            bool gridShown = mShowGridNow.Value;
            bool readOnly = mController.mReadOnly.Value;
            bool canEditJob = connected && !readOnly && mUserAccess.HasModifyPermission("IS.EDITJOB");
            bool canConfigJob = connected && !readOnly && mUserAccess.HasModifyPermission("IS.CFGJOB");
            bool canConfigSensor = connected && !readOnly && mUserAccess.HasModifyPermission("IS.CFGSENSOR");
            bool idle = connected && !loading && !testRunning;
            bool jobProtected = mJobProtection.IsProtected;
            bool selectionLocked = mSelectionProtection.IsLocked;
            bool editSheet = idle && normal && !online && !live && !play && gridShown && canEditJob && !jobProtected;
            bool editSelection = editSheet && !selectionLocked;
            bool selecting = idle && gridShown && (normal || editingRefs);
            bool hasCells = mSelectedNonEmptyCell.Value;
            bool settings = idle && normal && !online && !live && canConfigSensor;

            // Moving and selecting
            foreach (SolmetorAction a in new SolmetorAction[] { _MoveDown, _MoveLeft, _MovePageDown, _MovePageUp, _MoveRight, _MoveToFirstCell,
                _MoveToLastCell, _MoveToRowEnd, _MoveToRowStart, _MoveUp, _SelectColumn, _SelectDown, _SelectLeft, _SelectPageDown, _SelectPageUp,
                _SelectRight, _SelectRow, _SelectToRowEnd, _SelectToRowStart, _SelectUp })
            {
                Enable(a, selecting);
            }
            Enable(_GoTo, selecting && normal);
            Enable(_Find, idle && normal && gridShown);
            Enable(_GoToFirstError, idle && normal && gridShown);

            // Edit states
            Enable(_AcceptChanges, connected && (editingExpression || editingRefs || editingGraphics || mStateStack.EditingCellValue));
            Enable(_CancelChanges, connected && !normal && !mStateStack.Connecting);
            Enable(_InsertAbsoluteReference, editingExpression || editingRefs);
            Enable(_InsertRelativeReference, editingExpression || editingRefs);

            // Editing the sheet
            Enable(_EditCellExpression, editSelection);
            Enable(_EditCellExpressionInPlace, editSelection);
            Enable(_EditCellGraphic, idle && normal && !live && hasCells && (canEditJob || canConfigJob));
            Enable(_EditCellState, editSelection && hasCells);
            Enable(_InsertFunction, editSelection);
            Enable(_InsertComment, editSheet);
            Enable(_InsertEasyTag, editSheet);
            Enable(_ConvertToEasyTags, editSheet && hasCells);
            Enable(_InsertOpcTag, editSheet);
            Enable(_Cut, editSelection && hasCells);
            Enable(_Copy, idle && normal && gridShown);
            Enable(_CopyBitmap, connected && normal);
            Enable(_Paste, editSelection && mClipboardContentType.AnySupported);
            foreach (SolmetorAction a in new SolmetorAction[] { _ClearAll, _ClearContents, _ClearComments, _ClearEasyTags, _ClearFormats, _ClearOpcTags, _ClearPermissions })
            {
                Enable(a, editSelection);
            }
            foreach (SolmetorAction a in new SolmetorAction[] { _InsertCells, _InsertCellsOrRowsOrColumns, _InsertColumns, _InsertRows, _DeleteCellsOrRowsOrColumns,
                _HideColumns, _HideRows, _HideRowsOrColumns, _UnhideColumns, _UnhideRows, _UnhideRowsOrColumns, _AutoFitColumns, _AutoFitRows,
                _SetColumnWidth, _SetRowHeight, _ImportCells, _ExportCells, _ImportSnippet, _ExportSnippet })
            {
                Enable(a, editSheet);
            }
            Enable(_ExportCells, idle && normal && gridShown && hasCells);
            Enable(_ExportSnippet, idle && normal && gridShown && hasCells);

            // Formatting
            foreach (SolmetorAction a in new SolmetorAction[] { _FormatBold, _FormatCenter, _FormatDecreaseDecimal, _FormatDecreaseFont, _FormatIncreaseDecimal,
                _FormatIncreaseFont, _FormatItalic, _FormatLeft, _FormatRight, _OpenCellFormatDialog })
            {
                Enable(a, editSelection);
            }
            UpdateFormatToggles();

            // Undo
            Enable(_Undo, editSheet && mUndo.UndoEnabled);
            Enable(_Redo, editSheet && mUndo.RedoEnabled);
            if (editSheet && mUndo.UndoEnabled)
            {
                SolmetorAction.SetDynamicText(_Undo, mUndo.UndoText);
            }
            if (editSheet && mUndo.RedoEnabled)
            {
                SolmetorAction.SetDynamicText(_Redo, mUndo.RedoText);
            }

            // Job
            Enable(_NewJob, idle && normal && !online && canConfigJob);
            Enable(_OpenJob, idle && normal && !online && canConfigJob);
            Enable(_SaveJob, idle && normal && canConfigJob);
            Enable(_SaveJobAs, idle && normal && canConfigJob);
            Enable(_ProtectJob, idle && normal && !online && canConfigJob);
            Enable(_ProfileJob, idle && normal && !online);
            Enable(_OpenOverallPassFailDialog, editSheet);
            Enable(_OpenOverallPassFailDialogWithCurrentCell, editSheet);
            if (jobProtected)
            {
                SolmetorAction.SetDynamicText(_ProtectJob, InSightDisplay.MenuUnprotectJob);
            }

            // Image
            Enable(_OpenImage, idle && normal && !online && ImageNavigationAllowed);
            Enable(_SaveImageAs, connected && normal);
            Enable(_ManualAcquire, idle && (normal || editingGraphics) && !live && InSight.ConnectedUser.HasModifyPermission("IS.TRIGGER") && (!mSoftOnLine.Value || OnlineManualTrigger));
            Enable(_LiveAcquire, idle && (normal || editingGraphics) && !online && !play && !mRepeatingTriggerActive.Value);
            Enable(_RepeatingTrigger, idle && normal && !online && !live && !play);
            Enable(_SynchronizedInspectionParameters, settings);
            Enable(_NextImageOrientation, connected && normal);
            Enable(_MaximizeCellRegion, idle && normal && mController.CanMaximizeGraphic(null));
            Enable(_CycleGraphicColor, connected && editingGraphics);
            SetToggle(_LiveAcquire, live);
            SetToggle(_RepeatingTrigger, mRepeatingTriggerActive.Value);

            // Playback and recording
            bool playback = ImagePlaybackAllowed;
            Enable(_Play, playback && mCanPlay.Value || play);
            Enable(_PlayFirst, playback && !play && mCanPlayFirst.Value);
            Enable(_PlayPrevious, playback && !play && mCanPlayPrevious.Value);
            Enable(_PlayNext, playback && !play && mCanPlayNext.Value);
            Enable(_PlayLast, playback && !play && mCanPlayLast.Value);
            Enable(_Record, ImageRecordingAllowed || mRecordActive.Value);
            Enable(_RecordPlaybackOptions, connected && normal);
            Enable(_EasyBuilderPlaybackOptions, connected && normal);
            Enable(_EasyBuilderRecordOptions, connected && normal);
            SetToggle(_Play, play);
            SetToggle(_Record, mRecordActive.Value);

            // Sensor
            Enable(_SoftOnline, idle && (normal || editingGraphics) && !live && InSight.ConnectedUser.HasModifyPermission("IS.ONLINE"));
            SetToggle(_SoftOnline, mSoftOnLine.Value);
            Enable(_ResetSensor, idle && normal && !online && canConfigSensor);
            Enable(_SetRamDiskSize, settings);
            foreach (SolmetorAction a in new SolmetorAction[] { _EditCcLinkSettings, _EditCustomViewSettings, _EditDateTimeSettings, _EditDiscreteSettings,
                _EditDiscreteInputSettings, _EditDiscreteOutputSettings, _EditEasyViewSettings, _EditLightSettings, _EditFtpSettings, _EditHostTableSettings,
                _EditImageSettings, _EditImageBuffers, _EditLicensing, _EditLineScanSettings, _EditHmiSettings, _EditNetworkSettings, _EditSalesModelSettings,
                _EditSerialPort0Settings, _EditSerialPort1Settings, _EditActiveCellsLimit, _EditAuditMessageSettings, _EditJobServerSettings,
                _EditStartupSettings, _EditUserAccessSettings, _CreateNewCustomPrivilege, _EditCustomPrivileges, _EditVisionViewViewSelection })
            {
                Enable(a, settings);
            }
            Enable(_EditCustomViewSettings, idle && normal && canConfigJob);

            // View
            Enable(_ShowCustomView, connected && (normal || editingGraphics));
            Enable(_ShowEntireSheet, connected && normal && mShowCustomViewNow.Value == false);
            Enable(_ShowGraphics, connected);
            Enable(_ShowGrid, connected);
            Enable(_ShowImageSaturation, connected);
            Enable(_ShowDependencyErrorsOnly, connected && normal && gridShown);
            Enable(_ShowDependencyLevelsDecrease, connected && normal && gridShown);
            Enable(_ShowDependencyLevelsIncrease, connected && normal && gridShown);
            Enable(_ShowDependencyLevelsReset, connected && normal && gridShown);
            SetToggle(_ShowCustomView, mShowCustomView.Value);
            SetToggle(_ShowEntireSheet, mController.mShowEntireSheet.Value);
            SetToggle(_ShowGraphics, mController.ShowGraphics);
            SetToggle(_ShowGrid, mController.ShowGrid);
            SetToggle(_ShowImageSaturation, mController.ShowImageSaturation);
            SetToggle(_ShowDependencyErrorsOnly, mController.mDependencyDrawing.ShowDependencyErrorsOnly);
            foreach (SolmetorAction a in new SolmetorAction[] { _ZoomGrid1To1, _ZoomGridIn, _ZoomGridOut, _SetGridScale })
            {
                Enable(a, connected && gridShown);
            }
            foreach (SolmetorAction a in new SolmetorAction[] { _ZoomImage1To1, _ZoomImageIn, _ZoomImageOut, _ZoomImageToFill, _ZoomImageToFit, _ZoomImageToMax })
            {
                Enable(a, connected);
            }
            SetToggle(_ZoomImageToFill, mImageZoomMode.Value == SolmetorDisplayZoom.Fill);
            SetToggle(_ZoomImageToFit, mImageZoomMode.Value == SolmetorDisplayZoom.Fit);
            Enable(_IncreaseGridOpacity, connected);
            Enable(_DecreaseGridOpacity, connected);
            Enable(_SetGridOpacity, connected);
            Enable(_SetTextScaleMode, connected);
            Enable(_DialogUndoOnCancel, idle && normal);
            SetToggle(_DialogUndoOnCancel, mController.DialogUndoOnCancelEnabled);

            // Printing
            Enable(_OpenPageSetupDialog, connected);
            Enable(_OpenPrintDialog, connected);
            Enable(_OpenPrintPreviewDialog, connected);
            Enable(_PrintNow, connected);

            // A dialog display runs only the actions its dialog may use.
            if (mDialogRange.IsDialogMode)
            {
                foreach (SolmetorAction action in SolmetorAction.GetAllActions(this).ToArray())
                {
                    var name = GetActionName(action);
                    if (name != null && IsNotInDialogMode(name))
                    {
                        Enable(action, false);
                    }
                }
            }

            EnablesUpdated?.Invoke(this, EventArgs.Empty);
        }

        private string GetActionName(SolmetorAction action)
        {
            foreach (var field in typeof(SolmetorInSightDisplayEdit).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
            {
                if (field.Name.StartsWith("_") && ReferenceEquals(field.GetValue(this), action))
                {
                    return field.Name.Substring(1);
                }
            }
            return null;
        }

        /// <summary>Shows a toggle's state without running its handlers.</summary>
        private static void SetToggle(SolmetorActionToggle toggle, bool activated)
        {
            // Activated runs the toggle's handlers only while it is enabled: disabled for the
            // assignment, the state is shown without acting, and the enable is put back.
            bool enabled = toggle.Enabled;
            if (toggle.Activated != activated)
            {
                SolmetorAction.SetEnabled(toggle, false);
                typeof(SolmetorActionToggle).GetField("mActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(toggle, activated);
                SolmetorAction.SetEnabled(toggle, enabled);
            }
        }

        /// <summary>The bold/italic/alignment toggles show the current cell's format.</summary>
        private void UpdateFormatToggles()
        {
            SolmetorCellFormat format = CurrentCellFormat();
            bool bold = format != null && (format.FontStyle & FontStyle.Bold) != 0;
            bool italic = format != null && (format.FontStyle & FontStyle.Italic) != 0;
            StringAlignment alignment = format != null ? format.HorizontalAlignment : SolmetorCellFormat.StringAlignmentUnspecified;
            SetToggle(_FormatBold, bold);
            SetToggle(_FormatItalic, italic);
            SetToggle(_FormatLeft, alignment == StringAlignment.Near);
            SetToggle(_FormatCenter, alignment == StringAlignment.Center);
            SetToggle(_FormatRight, alignment == StringAlignment.Far);
            string fontName = format != null ? format.FontName : null;
            float fontSize = format != null ? format.FontSize : mSelectedFontSize;
            if (fontName != mSelectedFontName || fontSize != mSelectedFontSize)
            {
                mSelectedFontName = fontName;
                mSelectedFontSize = fontSize;
                SelectedFontChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private SolmetorCellFormat CurrentCellFormat()
        {
            foreach (SolmetorCellTag tag in mSelectionTags.Value)
            {
                if (tag.CellRange.Contains(mCurrentCell.Value))
                {
                    return SolmetorCellFormat.FromTag(tag);
                }
            }
            return null;
        }

        #endregion

        #region Edit states

        private void DoAcceptChanges()
        {
            mController.EndCurrentDisplayState(true, false);
        }

        private void DoCancelChanges()
        {
            mController.EndCurrentDisplayState(false, false);
        }

        private void DoInsertAbsoluteReference()
        {
            InsertReference(true);
        }

        private void DoInsertRelativeReference()
        {
            InsertReference(false);
        }

        /// <summary>Puts the selected range, absolute ($A$1) or relative (A1), into the expression being edited.</summary>
        private void InsertReference(bool absolute)
        {
            SolmetorCellRange range = mController.InteractiveSelectedRange;
            mController.InsertReference(range, absolute);
        }

        #endregion

        #region Editing cells

        private SolmetorCellRange Selection => mSelectedRange.Value;

        private void DoEditCellExpression()
        {
            mController.ClearCutCopy();
            mController.EditCurrentCellExpression(mController.CurrentCellExpression, false, true, null, null);
        }

        private void DoEditCellExpressionInPlace()
        {
            mController.ClearCutCopy();
            mController.EditCurrentCellExpression(mController.CurrentCellExpression, false, false, null, null);
        }

        private void DoEditCellGraphic()
        {
            mController.ClearCutCopy();
            mController.EditCellGraphic(mController.CurrentCell, null, null);
        }

        /// <summary>Toggles the cell state (enabled/disabled) of the selected cells.</summary>
        private void DoEditCellState()
        {
            mController.ClearCutCopy();
            // "0" disables the cells, "1" enables them again; a disabled current cell shows that
            // the selection is to be enabled.
            SolmetorCell cell = mCells.Value[mController.CurrentCell];
            string state = cell != null && !cell.Enabled ? "1" : "0";
            IspClient.UndoHandler.DoCellState(Selection, state);
        }

        private void DoInsertFunction()
        {
            mController.ClearCutCopy();
            mController.OpenDialog(new InsertFunctionDialog(mDisplay), true);
        }

        private void DoInsertComment()
        {
            mController.ClearCutCopy();
            SolmetorCellTagCollection tags = mSelectionTags.Value;
            SolmetorCellTag current = tags[mController.CurrentCell];
            SolmetorComment existing = current != null ? SolmetorComment.FromTag(current) : null;
            string text = TextPrompt.Ask(mDisplay, InsertComment.HintText ?? "Comment", existing != null ? existing.Text : string.Empty);
            if (text == null)
            {
                return;
            }
            foreach (SolmetorCellTag tag in tags)
            {
                SolmetorComment comment = new SolmetorComment();
                comment.Text = text.Length == 0 ? null : text;
                SolmetorComment.ToTag(tag, comment);
            }
            IspClient.UndoHandler.DoInsertComment(tags);
        }

        private void DoInsertEasyTag()
        {
            mController.ClearCutCopy();
            SolmetorCellTagCollection tags = mSelectionTags.Value;
            SolmetorCellTag current = tags[mController.CurrentCell];
            SolmetorEasyTag existing = current != null ? SolmetorEasyTag.FromTag(current) : null;
            string name = TextPrompt.Ask(mDisplay, InsertEasyTag.HintText ?? "EasyBuilder Tag", existing != null ? existing.Text : mController.CurrentCell.ToString());
            if (string.IsNullOrEmpty(name) || current == null)
            {
                return;
            }
            SolmetorEasyTag.ToTag(current, new SolmetorEasyTag { Text = name });
            IspClient.UndoHandler.DoInsertEasyTag(tags);
        }

        /// <summary>Gives every selected non-empty cell without an easy tag one named after its cell.</summary>
        private void DoConvertToEasyTags()
        {
            mController.ClearCutCopy();
            SolmetorCellTagCollection tags = mSelectionTags.Value;
            foreach (SolmetorCell cell in mCells.Value)
            {
                if (Selection.Contains(cell.Location))
                {
                    SolmetorCellTag tag = tags[cell.Location];
                    if (tag != null && SolmetorEasyTag.FromTag(tag) == null)
                    {
                        SolmetorEasyTag.ToTag(tag, new SolmetorEasyTag { Text = cell.Location.ToString() });
                    }
                }
            }
            IspClient.UndoHandler.DoInsertEasyTag(tags);
        }

        private void DoInsertOpcTag()
        {
            mController.ClearCutCopy();
            SymbolicTagEditorDialog dialog = new SymbolicTagEditorDialog();
            dialog.InSight = InSight;
            dialog.CurrentCell = mController.CurrentCell;
            mController.OpenDialog(dialog, true);
        }

        private void DoCut()
        {
            SolmetorCellRange range = Selection;
            Clipboard.SetDataObject(new DataObject(typeof(SolmetorCellCuttable).FullName, new SolmetorCellCuttable(InSight.RemoteIPAddressString, range)), false);
            mController.mCutCopyRange.Select(range, true);
        }

        private void DoCopy()
        {
            SolmetorCellRange range = Selection;
            IspClient.UndoHandler.DoCopy(range);
            mController.mCutCopyRange.Select(range, false);
        }

        /// <summary>Copies what the display shows (image, graphics and grid) to the clipboard as a bitmap.</summary>
        private void DoCopyBitmap()
        {
            using (Bitmap bitmap = new Bitmap(mDisplay.ClientSize.Width, mDisplay.ClientSize.Height))
            {
                mDisplay.DrawToBitmap(bitmap, new Rectangle(Point.Empty, mDisplay.ClientSize));
                Clipboard.SetImage(bitmap);
            }
        }

        /// <summary>
        /// Pastes the clipboard at the current cell: cells cut from this sensor move, copied cells
        /// are written through the undo list, text becomes the current cell's expression.
        /// </summary>
        private void DoPaste()
        {
            SolmetorCellLocation target = mController.CurrentCell;
            if (mController.mCutCopyRange.IsCut)
            {
                SolmetorCellRange cut = mController.mCutCopyRange.Range;
                IspClient.UndoHandler.DoCutAndPaste(cut, new SolmetorCellRange(target.Row, target.Column, cut.Rows, cut.Columns));
                mController.ClearCutCopy();
            }
            else if (mClipboardContentType.CellData)
            {
                SolmetorCellRange copied = mClipboardContentType.CellRange;
                IspClient.UndoHandler.DoPaste(new SolmetorCellRange(target.Row, target.Column, copied.Rows, copied.Columns), SolmetorCellTransferable.GetClipboard());
            }
            else if (mClipboardContentType.Text)
            {
                string text = Clipboard.GetText(TextDataFormat.UnicodeText);
                IspClient.UndoHandler.DoExpressionChange(target, text);
            }
        }

        private void DoClearAll()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoClearAll(Selection);
        }

        private void DoClearContents()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoClearContents(Selection);
        }

        private void DoClearComments()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoClearComments(Selection);
        }

        private void DoClearEasyTags()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoClearEasyTags(Selection);
        }

        private void DoClearFormats()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoClearFormats(Selection);
        }

        private void DoClearOpcTags()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoClearOpcTags(Selection);
        }

        private void DoClearPermissions()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoClearPermissions(Selection);
        }

        #endregion

        #region Rows, columns and cells

        private bool SelectionIsEntireRows => Selection.Column == mActiveRange.Value.Column && Selection.Columns == mActiveRange.Value.Columns;

        private bool SelectionIsEntireColumns => Selection.Row == mActiveRange.Value.Row && Selection.Rows == mActiveRange.Value.Rows;

        private void DoInsertRows()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoInsert(Selection, ShiftCells.EntireRow);
        }

        private void DoInsertColumns()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoInsert(Selection, ShiftCells.EntireColumn);
        }

        /// <summary>Asks how to shift the cells, then inserts.</summary>
        private void DoInsertCells()
        {
            mController.ClearCutCopy();
            ShiftCellsDialog dialog = new ShiftCellsDialog(ShiftCellsMode.Insert, ShiftCells.Vertically, Selection, CurrentHostNameString());
            dialog.Closed += (sender, e) =>
            {
                if (dialog.DialogResult == DialogResult.OK)
                {
                    IspClient.UndoHandler.DoInsert(Selection, dialog.ShiftCells);
                }
            };
            mController.OpenDialog(dialog, true);
        }

        /// <summary>Whole rows or columns selected insert rows or columns; otherwise cells.</summary>
        private void DoInsertCellsOrRowsOrColumns()
        {
            if (SelectionIsEntireRows)
            {
                DoInsertRows();
            }
            else if (SelectionIsEntireColumns)
            {
                DoInsertColumns();
            }
            else
            {
                DoInsertCells();
            }
        }

        private void DoDeleteCellsOrRowsOrColumns()
        {
            mController.ClearCutCopy();
            if (SelectionIsEntireRows)
            {
                IspClient.UndoHandler.DoDelete(Selection, ShiftCells.EntireRow);
            }
            else if (SelectionIsEntireColumns)
            {
                IspClient.UndoHandler.DoDelete(Selection, ShiftCells.EntireColumn);
            }
            else
            {
                ShiftCellsDialog dialog = new ShiftCellsDialog(ShiftCellsMode.Delete, ShiftCells.Horizontally, Selection, CurrentHostNameString());
                dialog.Closed += (sender, e) =>
                {
                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        IspClient.UndoHandler.DoDelete(Selection, dialog.ShiftCells);
                    }
                };
                mController.OpenDialog(dialog, true);
            }
        }

        private void DoHideRows()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoHideRows(mActiveRange.Value, Selection.Row, Selection.LastRow);
        }

        private void DoHideColumns()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.DoHideColumns(mActiveRange.Value, Selection.Column, Selection.LastColumn);
        }

        private void DoHideRowsOrColumns()
        {
            if (SelectionIsEntireColumns && !SelectionIsEntireRows)
            {
                DoHideColumns();
            }
            else
            {
                DoHideRows();
            }
        }

        /// <summary>Fits the selected columns to the widest text they show.</summary>
        private void DoAutoFitColumns()
        {
            mController.ClearCutCopy();
            mController.AutoFitRowsAndColumns(Selection, false, true, false);
        }

        /// <summary>Fits the selected rows to the tallest text they show.</summary>
        private void DoAutoFitRows()
        {
            mController.ClearCutCopy();
            mController.AutoFitRowsAndColumns(Selection, true, false, false);
        }

        #endregion

        #region Formatting

        /// <summary>Applies a change to the format of every selected cell in one undo step.</summary>
        private void ChangeSelectedFormats(Action<SolmetorCellFormat> change)
        {
            mController.ClearCutCopy();
            foreach (SolmetorCellTag tag in mSelectionTags.Value)
            {
                SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                if (format != null)
                {
                    change(format);
                }
            }
            IspClient.UndoHandler.DoFormatCells(mSelectionTags.Value);
        }

        private void DoFormatBold()
        {
            ChangeSelectedFormats(f => f.FontStyle |= FontStyle.Bold);
        }

        private void DontFormatBold()
        {
            ChangeSelectedFormats(f => f.FontStyle &= ~FontStyle.Bold);
        }

        private void DoFormatItalic()
        {
            ChangeSelectedFormats(f => f.FontStyle |= FontStyle.Italic);
        }

        private void DontFormatItalic()
        {
            ChangeSelectedFormats(f => f.FontStyle &= ~FontStyle.Italic);
        }

        private void DoFormatLeft()
        {
            ChangeSelectedFormats(f => f.HorizontalAlignment = StringAlignment.Near);
        }

        private void DontFormatLeft()
        {
            DoFormatDefaultAlignment();
        }

        private void DoFormatCenter()
        {
            ChangeSelectedFormats(f => f.HorizontalAlignment = StringAlignment.Center);
        }

        private void DontFormatCenter()
        {
            DoFormatDefaultAlignment();
        }

        private void DoFormatRight()
        {
            ChangeSelectedFormats(f => f.HorizontalAlignment = StringAlignment.Far);
        }

        private void DontFormatRight()
        {
            DoFormatDefaultAlignment();
        }

        /// <summary>Turning an alignment off leaves the alignment to the cell's data type (the sheet's default).</summary>
        private void DoFormatDefaultAlignment()
        {
            ChangeSelectedFormats(f => f.HorizontalAlignment = SolmetorCellFormat.StringAlignmentUnspecified);
        }

        private void DoFormatIncreaseDecimal()
        {
            ChangeSelectedFormats(f => f.DecimalPlaces = Math.Min(f.DecimalPlaces + 1, 15));
        }

        private void DoFormatDecreaseDecimal()
        {
            ChangeSelectedFormats(f => f.DecimalPlaces = Math.Max(f.DecimalPlaces - 1, 0));
        }

        /// <summary>The next larger size of the font size list.</summary>
        private void DoFormatIncreaseFont()
        {
            ChangeSelectedFormats(f => f.FontSize = sFontSizes.FirstOrDefault(s => s > f.FontSize) is float larger && larger > 0 ? larger : f.FontSize);
        }

        /// <summary>The next smaller size of the font size list.</summary>
        private void DoFormatDecreaseFont()
        {
            ChangeSelectedFormats(f => f.FontSize = sFontSizes.LastOrDefault(s => s < f.FontSize) is float smaller && smaller > 0 ? smaller : f.FontSize);
        }

        private void DoOpenCellFormatDialog()
        {
            mController.ClearCutCopy();
            FormatCellsDialog dialog = new FormatCellsDialog(CurrentHostNameString());
            dialog.Display = mDisplay;
            mController.OpenDialog(dialog, true);
        }

        #endregion

        #region Navigation

        private void MoveTo(int row, int column)
        {
            SolmetorCellLocation location = new SolmetorCellLocation(row, column);
            if (mStateStack.EditingReferenceRanges || mStateStack.DialogEditingReferenceRanges)
            {
                mController.SelectCell(location, false, true);
            }
            else
            {
                mController.CurrentCell = location;
                mController.EnsureCellIsVisible(location);
            }
        }

        private int NonHiddenRowIndex => mController.mSheet.CellToNonHiddenRow(mController.InteractiveCurrentCell.Row);

        private int NonHiddenColumnIndex => mController.mSheet.CellToNonHiddenColumn(mController.InteractiveCurrentCell.Column);

        private int RowAt(int nonHiddenIndex) =>
            mController.mSheet.NonHiddenToCellRow(Math.Max(0, Math.Min(nonHiddenIndex, mController.NonHiddenRows.Length - 1)));

        private int ColumnAt(int nonHiddenIndex) =>
            mController.mSheet.NonHiddenToCellColumn(Math.Max(0, Math.Min(nonHiddenIndex, mController.NonHiddenColumns.Length - 1)));

        private void DoMoveUp()
        {
            MoveTo(RowAt(NonHiddenRowIndex - 1), mController.InteractiveCurrentCell.Column);
        }

        private void DoMoveDown()
        {
            MoveTo(RowAt(NonHiddenRowIndex + 1), mController.InteractiveCurrentCell.Column);
        }

        private void DoMoveLeft()
        {
            MoveTo(mController.InteractiveCurrentCell.Row, ColumnAt(NonHiddenColumnIndex - 1));
        }

        private void DoMoveRight()
        {
            MoveTo(mController.InteractiveCurrentCell.Row, ColumnAt(NonHiddenColumnIndex + 1));
        }

        private void DoMovePageUp()
        {
            MoveTo(RowAt(NonHiddenRowIndex - mController.VisibleRangeNonHidden.Rows), mController.InteractiveCurrentCell.Column);
        }

        private void DoMovePageDown()
        {
            MoveTo(RowAt(NonHiddenRowIndex + mController.VisibleRangeNonHidden.Rows), mController.InteractiveCurrentCell.Column);
        }

        private void DoMoveToRowStart()
        {
            MoveTo(mController.InteractiveCurrentCell.Row, ColumnAt(0));
        }

        private void DoMoveToRowEnd()
        {
            MoveTo(mController.InteractiveCurrentCell.Row, ColumnAt(mController.NonHiddenColumns.Length - 1));
        }

        private void DoMoveToFirstCell()
        {
            MoveTo(RowAt(0), ColumnAt(0));
        }

        /// <summary>The last cell that holds anything.</summary>
        private void DoMoveToLastCell()
        {
            SolmetorCellRange used = mController.GetNonEmptyRange();
            MoveTo(used.LastRow, used.LastColumn);
        }

        private void DoGoTo()
        {
            GoToDialog dialog = new GoToDialog(CurrentHostNameString(), mController.SheetContext);
            dialog.Closed += (sender, e) =>
            {
                if (dialog.DialogResult == DialogResult.OK)
                {
                    SolmetorCellRange range = dialog.Reference;
                    mController.CurrentCell = range.Location;
                    mSelectedRange.Value = range;
                    mController.EnsureCellIsVisible(range.Location);
                }
            };
            mController.OpenDialog(dialog, true);
        }

        /// <summary>Makes the first cell in error (row by row) current.</summary>
        private void DoGoToFirstError()
        {
            SolmetorCell first = null;
            foreach (SolmetorCell cell in mCells.Value)
            {
                if (cell.Error && mActiveRange.Value.Contains(cell.Location) &&
                    (first == null || cell.Location.Row < first.Location.Row ||
                     (cell.Location.Row == first.Location.Row && cell.Location.Column < first.Location.Column)))
                {
                    first = cell;
                }
            }
            if (first != null)
            {
                MoveTo(first.Location.Row, first.Location.Column);
            }
        }

        private void DoFind()
        {
            FindDialog dialog = new FindDialog(new FindDisplay(mController));
            dialog.InSight = InSight;
            mController.OpenDialog(dialog, false);
        }

        #endregion

        #region Job and files

        /// <summary>Clears the sensor's job after asking to save a changed one.</summary>
        private void DoNewJob()
        {
            mController.ClearCutCopy();
            if (!ConfirmJobChangesSaved())
            {
                return;
            }
            InSight.File.CreateNewJob();
        }

        private void DoOpenJob()
        {
            mController.ClearCutCopy();
            if (!ConfirmJobChangesSaved())
            {
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Job files (*.job)|*.job|All files (*.*)|*.*";
                if (dialog.ShowDialog(mDisplay) == DialogResult.OK)
                {
                    InSight.File.LoadJobFileLocally(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Loads a file of this computer into the sensor: a job file as the job, any other file as the
        /// current image. The sensor raises LoadCompleted when it is loaded.
        /// </summary>
        public void OpenJobFromFile(string fileName)
        {
            if (fileName.EndsWith(".job", StringComparison.OrdinalIgnoreCase))
            {
                InSight.File.LoadJobFileLocally(fileName);
            }
            else
            {
                InSight.File.SendImageToInSight(fileName);
            }
        }

        /// <summary>True when the job may be replaced: unchanged, saved now, or its changes dropped.</summary>
        private bool ConfirmJobChangesSaved()
        {
            if (!mUndo.UndoEnabled)
            {
                return true;
            }
            SolmetorDialogResult result = SolmetorMessageBox.Show(InSightDisplay.SaveChangesPrompt, CurrentHostNameString(),
                SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Question);
            if (result == SolmetorDialogResult.Yes)
            {
                SaveJobExecute(false);
                return true;
            }
            return result == SolmetorDialogResult.No;
        }

        /// <summary>Protects the job with a password, or removes the protection.</summary>
        private void DoProtectJob()
        {
            mController.ClearCutCopy();
            // Unprotecting asks for the password; protecting asks for it twice.
            string password = string.Empty;
            if (mJobProtection.IsProtected)
            {
                if (EnterPasswordForm.OpenDialog(mDisplay, InSightDisplay.InSightDisplayUnprotectJobTitle, InSightDisplay.DisplayEditPasswordToUnprotectJob, ref password) != DialogResult.OK)
                {
                    return;
                }
                if (password != mJobProtection.Password)
                {
                    SolmetorMessageBox.Show(InSightDisplay.InSightDisplayIncorrectPassword, CurrentHostNameString(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                    return;
                }
                mJobProtection.Password = null;
                return;
            }
            if (EnterPasswordForm.OpenDialog(mDisplay, InSightDisplay.DisplayEditProtectJobTitle, InSightDisplay.DisplayEditProtectJobTitle, ref password) != DialogResult.OK)
            {
                return;
            }
            string confirmation = string.Empty;
            if (EnterPasswordForm.OpenDialog(mDisplay, InSightDisplay.DisplayEditConfirmPasswordTitle, InSightDisplay.DisplayEditReenterPasswordToConfirm, ref confirmation) != DialogResult.OK)
            {
                return;
            }
            if (confirmation != password)
            {
                SolmetorMessageBox.Show(InSightDisplay.DisplayEditConfirmationPasswordError, CurrentHostNameString(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                return;
            }
            mJobProtection.Password = password;
        }

        private void DoProfileJob()
        {
            mController.OpenDialog(new ProfilerDialog(mDisplay), false);
        }

        private void DoOpenOverallPassFailDialog()
        {
            mController.ClearCutCopy();
            OverallPassFailDialog dialog = new OverallPassFailDialog(CurrentHostNameString());
            dialog.Display = mDisplay;
            dialog.InSight = InSight;
            mController.OpenDialog(dialog, true);
        }

        private void DoOpenOverallPassFailDialogWithCurrentCell()
        {
            mController.ClearCutCopy();
            OverallPassFailDialog dialog = new OverallPassFailDialog(CurrentHostNameString());
            dialog.Display = mDisplay;
            dialog.InSight = InSight;
            dialog.DisplayCurrentCellLocation = mController.CurrentCell;
            mController.OpenDialog(dialog, true);
        }

        /// <summary>Writes the selected cells to a cell file.</summary>
        private void DoExportCells()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Cell files (*.cxd)|*.cxd";
                if (dialog.ShowDialog(mDisplay) == DialogResult.OK)
                {
                    File.WriteAllBytes(dialog.FileName, IspClient.UndoHandler.SendCopy(Selection));
                }
            }
        }

        /// <summary>Reads a cell file into the sheet at the current cell.</summary>
        private void DoImportCells()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Cell files (*.cxd)|*.cxd";
                if (dialog.ShowDialog(mDisplay) == DialogResult.OK)
                {
                    SolmetorCellLocation at = mController.CurrentCell;
                    IspClient.UndoHandler.DoPaste(new SolmetorCellRange(at.Row, at.Column, 1, 1), File.ReadAllBytes(dialog.FileName));
                }
            }
        }

        /// <summary>Writes the selected cells as a snippet.</summary>
        private void DoExportSnippet()
        {
            DoExportCells();
        }

        /// <summary>Inserts a snippet file at the current cell.</summary>
        private void DoImportSnippet()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Snippets (*.cxd)|*.cxd";
                if (dialog.ShowDialog(mDisplay) == DialogResult.OK)
                {
                    mController.InsertSnippet(mController.CurrentCell, dialog.FileName);
                }
            }
        }

        #endregion

        #region Image

        /// <summary>Loads an image file from disk as the current image.</summary>
        private void DoOpenImage()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images (*.bmp;*.jpg;*.jpeg)|*.bmp;*.jpg;*.jpeg";
                if (dialog.ShowDialog(mDisplay) == DialogResult.OK)
                {
                    string remote = Path.GetFileName(dialog.FileName);
                    InSight.File.SendFileToInSight(dialog.FileName, remote);
                    IspClient.UndoHandler.DoExpressionChange(new SolmetorCellLocation(0, 0), string.Format("LoadImage(\"{0}\")", remote));
                }
            }
        }

        private void DoManualAcquire()
        {
            InSight.ManualAcquire();
        }

        private void DoLiveAcquire()
        {
            mController.ClearCutCopy();
            InSight.LiveAcquisition = true;
        }

        private void DontLiveAcquire()
        {
            InSight.LiveAcquisition = false;
        }

        /// <summary>Triggers again as soon as each acquisition completes, until turned off.</summary>
        private void DoRepeatingTrigger()
        {
            if (mRepeatingTrigger == null)
            {
                mRepeatingTrigger = new SolmetorRepeatingTrigger(mDisplay, mRepeatingTriggerActive);
            }
            mRepeatingTrigger.Active = true;
        }

        private void DontRepeatingTrigger()
        {
            if (mRepeatingTrigger != null)
            {
                mRepeatingTrigger.Active = false;
            }
        }

        private void DoSynchronizedInspectionParameters()
        {
            mController.OpenDialog(new SynchronizedInspectionParametersDialog(InSight.Sensor), true);
        }

        /// <summary>Turns the shown image a quarter turn further.</summary>
        private void DoNextImageOrientation()
        {
            SolmetorImageOrientation[] order = { SolmetorImageOrientation.Normal, SolmetorImageOrientation.RotateClockwise90,
                SolmetorImageOrientation.Rotate180, SolmetorImageOrientation.RotateCounterclockwise90 };
            int index = Array.IndexOf(order, mController.ImageOrientation);
            mController.ImageOrientation = order[(index + 1) % order.Length];
        }

        /// <summary>Sets the current cell's region graphic to the whole image.</summary>
        private void DoMaximizeCellRegion()
        {
            mController.MaximizeCellGraphic(mController.CurrentCell);
        }

        /// <summary>The edited graphic takes the next color of the palette.</summary>
        private void DoCycleGraphicColor()
        {
            mController.CycleEditedGraphicColor();
        }

        #endregion

        #region Playback and recording

        private void DoPlay()
        {
            mController.ClearCutCopy();
            mController.PlayActive = true;
        }

        private void DontPlay()
        {
            mController.PlayActive = false;
        }

        private void DoPlayFirst()
        {
            mDisplay.Recorder.PlayFirst();
        }

        private void DoPlayPrevious()
        {
            mDisplay.Recorder.PlayPrevious();
        }

        private void DoPlayNext()
        {
            mDisplay.Recorder.PlayNext();
        }

        private void DoPlayLast()
        {
            mDisplay.Recorder.PlayLast();
        }

        private void DoRecord()
        {
            mController.RecordActive = true;
        }

        private void DontRecord()
        {
            mController.RecordActive = false;
        }

        private void DoRecordPlaybackOptions()
        {
            mController.OpenDialog(new RecordPlaybackOptionsDialog(CurrentHostNameString(), InSight, mDisplay, null), true);
        }

        private void DoEasyBuilderPlaybackOptions()
        {
            DoRecordPlaybackOptions();
        }

        private void DoEasyBuilderRecordOptions()
        {
            DoRecordPlaybackOptions();
        }

        #endregion

        #region Undo and sensor

        private void DoRedo()
        {
            mController.ClearCutCopy();
            IspClient.UndoHandler.Redo();
        }

        private void DoResetSensor()
        {
            SolmetorDialogResult result = SolmetorMessageBox.Show(InSightDisplay.ResetSensorMessage, InSightDisplay.ResetSensorCaption,
                SolmetorMessageBoxButtons.OKCancel, SolmetorMessageBoxIcons.Question);
            if (result == SolmetorDialogResult.OK)
            {
                InSight.ResetSystem(false);
            }
        }

        #endregion

        #region Settings dialogs

        /// <summary>Opens a settings dialog of the sensor; OK writes the settings back.</summary>
        private void OpenSettingsDialog<TDialog>(TDialog dialog) where TDialog : Form
        {
            mController.ClearCutCopy();
            mController.OpenDialog(dialog, true);
        }

        /// <summary>The sensor's settings, read fresh.</summary>
        private Cognex.InSight.Sensor.SolmetorSettings ReadSettings()
        {
            IspClient.UpdateSystemConfigSettings();
            return InSight.Sensor.GetSettings();
        }

        /// <summary>Writes the settings back when the dialog closed with OK.</summary>
        private void WriteSettingsOnOk(Form dialog, Func<Cognex.InSight.Sensor.SolmetorSettings> settings)
        {
            dialog.Closed += (sender, e) =>
            {
                if (dialog.DialogResult == DialogResult.OK)
                {
                    try
                    {
                        InSight.Sensor.SetSettings(settings());
                    }
                    catch (SolmetorException exception)
                    {
                        SolmetorMessageBox.Show(exception.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                    }
                }
            };
        }

        private void DoEditCcLinkSettings()
        {
            CcLinkSettingsDialog dialog = new CcLinkSettingsDialog();
            dialog.InSight = InSight;
            dialog.Settings = ReadSettings();
            WriteSettingsOnOk(dialog, () => dialog.Settings);
            OpenSettingsDialog(dialog);
        }

        private void DoEditCustomViewSettings()
        {
            CustomViewSettingsDialog dialog = new CustomViewSettingsDialog();
            dialog.Display = mDisplay;
            OpenSettingsDialog(dialog);
        }

        private void DoEditDateTimeSettings()
        {
            DateTimeSettingsDialog dialog = new DateTimeSettingsDialog();
            dialog.InSight = InSight;
            dialog.Subject = ReadSettings();
            WriteSettingsOnOk(dialog, () => dialog.Subject);
            OpenSettingsDialog(dialog);
        }

        private void DoEditDiscreteSettings()
        {
            DiscreteSettingsDialog dialog = new DiscreteSettingsDialog();
            dialog.InSight = InSight;
            dialog.Settings = ReadSettings();
            WriteSettingsOnOk(dialog, () => dialog.Settings);
            OpenSettingsDialog(dialog);
        }

        private void DoEditDiscreteInputSettings()
        {
            DiscreteInputDialog dialog = new DiscreteInputDialog();
            dialog.InSight = InSight;
            IspClient.UpdateSystemConfigSettings();
            dialog.Subject = InSight.Sensor.GetSettings();
            dialog.Closed += (sender, e) =>
            {
                if (dialog.DialogResult == DialogResult.OK)
                {
                    InSight.Sensor.SetSettings(dialog.Subject);
                }
            };
            OpenSettingsDialog(dialog);
        }

        private void DoEditAuditMessageSettings()
        {
            AuditMessageSettingsDialog dialog = new AuditMessageSettingsDialog();
            dialog.InSight = InSight;
            dialog.Settings = ReadSettings();
            WriteSettingsOnOk(dialog, () => dialog.Settings);
            OpenSettingsDialog(dialog);
        }

        private void DoEditJobServerSettings()
        {
            FtpSettingsDialog dialog = new FtpSettingsDialog();
            dialog.InSight = InSight;
            dialog.Subject = ReadSettings();
            WriteSettingsOnOk(dialog, () => dialog.Subject);
            OpenSettingsDialog(dialog);
        }

        private void DoEditSerialPort1Settings()
        {
            SerialSettingsDialog dialog = new SerialSettingsDialog();
            IspClient.UpdateSystemConfigSettings();
            Cognex.InSight.Sensor.SolmetorSettings settings = InSight.Sensor.GetSettings();
            dialog.InSight = InSight;
            dialog.Settings = settings;
            dialog.Subject = settings != null ? settings.SerialPort1Settings : null;
            dialog.Closed += new EventHandler(SerialPortSettingsDialog_Closed);
            mController.OpenDialog(dialog);
        }

        /// <summary>OK writes the serial port settings back to the sensor.</summary>
        private void SerialPortSettingsDialog_Closed(object sender, EventArgs e)
        {
            SerialSettingsDialog dialog = (SerialSettingsDialog)sender;
            dialog.Closed -= new EventHandler(SerialPortSettingsDialog_Closed);
            if (dialog.DialogResult == DialogResult.OK && dialog.Settings != null)
            {
                try
                {
                    InSight.Sensor.SetSettings(dialog.Settings);
                }
                catch (SolmetorException exception)
                {
                    SolmetorMessageBox.Show(exception.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
            }
        }

        private void DoEditStartupSettings()
        {
            StartupDialog dialog = new StartupDialog();
            dialog.InSight = InSight;
            WriteSettingsOnOk(dialog, () => dialog.Settings);
            OpenSettingsDialog(dialog);
        }

        private void DoEditUserAccessSettings()
        {
            UserListDialog dialog = new UserListDialog();
            dialog.InSight = InSight;
            dialog.Display = mDisplay;
            dialog.Subject = ReadSettings();
            WriteSettingsOnOk(dialog, () => dialog.Subject);
            OpenSettingsDialog(dialog);
        }

        private void DoCreateNewCustomPrivilege()
        {
            OpenSettingsDialog(new Cognex.InSight.Controls.Display.UserAccessSettings.AddEditCustomPrivilegeDialog());
        }

        private void DoEditCustomPrivileges()
        {
            DoEditUserAccessSettings();
        }

        private void DoEditVisionViewViewSelection()
        {
            OpenSettingsDialog(new VisionViewViewSelectionDialog(InSight));
        }

        #endregion

        #region Grid opacity and printing

        private static readonly double[] sGridOpacities = { 0.0, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0 };

        private void DoIncreaseGridOpacity()
        {
            mGridOpacity.Value = FindHigherValue(sGridOpacities, mGridOpacity.Value);
        }

        private void DoDecreaseGridOpacity()
        {
            mGridOpacity.Value = FindLowerValue(sGridOpacities, mGridOpacity.Value);
        }

        /// <summary>A document that prints what the display shows, scaled to the page.</summary>
        private PrintDocument CreatePrintDocument()
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = CurrentHostNameString();
            document.PrintPage += (sender, e) =>
            {
                using (Bitmap bitmap = new Bitmap(Math.Max(1, mDisplay.ClientSize.Width), Math.Max(1, mDisplay.ClientSize.Height)))
                {
                    mDisplay.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    Rectangle margins = e.MarginBounds;
                    float scale = Math.Min(margins.Width / (float)bitmap.Width, margins.Height / (float)bitmap.Height);
                    e.Graphics.DrawImage(bitmap, margins.X, margins.Y, bitmap.Width * scale, bitmap.Height * scale);
                }
                e.HasMorePages = false;
            };
            return document;
        }

        private void DoOpenPageSetupDialog()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = CreatePrintDocument();
                dialog.ShowDialog(mDisplay);
            }
        }

        private void DoOpenPrintDialog()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                PrintDocument document = CreatePrintDocument();
                dialog.Document = document;
                if (dialog.ShowDialog(mDisplay) == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        private void DoOpenPrintPreviewDialog()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = CreatePrintDocument();
                dialog.ShowDialog(mDisplay);
            }
        }

        private void DoPrintNow()
        {
            CreatePrintDocument().Print();
        }

        #endregion

        /// <summary>What the find dialog reads and moves: the controller's sheet.</summary>
        private sealed class FindDisplay : IFindDisplay
        {
            private readonly SolmetorInSightDisplayController mController;

            internal FindDisplay(SolmetorInSightDisplayController controller)
            {
                mController = controller;
            }

            public SolmetorSheetContext SheetContext => mController.SheetContext;

            public SolmetorCellLocation CurrentCell
            {
                get { return mController.CurrentCell; }
                set
                {
                    mController.CurrentCell = value;
                    mController.EnsureCellIsVisible(value);
                }
            }

            public SolmetorCellRange ActiveRange => mController.mActiveRange.Value;

            public SolmetorCellTag GetCellTag(SolmetorCellLocation location) => mController.mActiveCellTags.GetCellTag(location);

            public SolmetorCellRange GetSheetRange(int sheetIndex) => mController.GetSheetRange(sheetIndex);

            public SolmetorCell GetCell(SolmetorCellLocation location) => mController.mCells.Value?[location];
        }

        /// <summary>A one-line text prompt (comments and easy tag names).</summary>
        private static class TextPrompt
        {
            /// <summary>The text entered, or null when cancelled.</summary>
            internal static string Ask(IWin32Window owner, string caption, string text)
            {
                using (Form form = new Form())
                using (TextBox box = new TextBox())
                using (Button ok = new Button())
                using (Button cancel = new Button())
                {
                    form.Text = caption;
                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.MinimizeBox = form.MaximizeBox = false;
                    form.ClientSize = new Size(320, 70);
                    box.SetBounds(10, 10, 300, 20);
                    box.Text = text ?? string.Empty;
                    ok.Text = "OK";
                    ok.DialogResult = DialogResult.OK;
                    ok.SetBounds(154, 40, 75, 23);
                    cancel.Text = "Cancel";
                    cancel.DialogResult = DialogResult.Cancel;
                    cancel.SetBounds(235, 40, 75, 23);
                    form.Controls.AddRange(new Control[] { box, ok, cancel });
                    form.AcceptButton = ok;
                    form.CancelButton = cancel;
                    return form.ShowDialog(owner) == DialogResult.OK ? box.Text : null;
                }
            }
        }
    }
}
